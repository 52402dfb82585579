using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using ListItemEditor.UI;

namespace ListItemEditor
{
	/// <summary>
	/// Static helper that moves grid cells to and from the clipboard as tab-separated text, quoting
	/// values that hold tabs or line breaks.
	/// </summary>
	public class ClipboardHelper
	{
		#region now you have to plug the value explicitly
		
		/// <summary>
		/// Plugged into the custom cells during a copy so their raw value, not the display text,
		/// goes to the clipboard; null becomes an empty string.
		/// </summary>
		private static object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle, TypeConverter valueTypeConverter, TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
		{
			return value == null? string.Empty: value.ToString();
		}
		#endregion

		#region clipboard handlers
		/// <summary>
		/// Copy the content of the grid to the clipboard
		/// </summary>
		public static void CopyClipboard(DataGridView grid)
		{
			// The hooks are static and shared by every grid, so they must be cleared again in the
			// finally block or later painting would keep using raw values.
			DataGridViewComboBoxCellEx.GlobalGetFormattedValue = GetFormattedValue;
			DataGridViewMultiSelectCell.GlobalGetFormattedValue = GetFormattedValue;

			try
			{
				DataObject o = grid.GetClipboardContent();
				if (o.ContainsText())
				{
					string text = o.GetText();
					var lines = ParseCSV(text, '\t', true);
					// A row with more values than the grid has columns carries the hidden leading
					// column; dropping index 0 turns "3\ta\tb" into "a\tb".
					if (lines.Count > 0 && grid.ColumnCount > 0 && lines[0].Count > grid.ColumnCount)
					{
						//remove the first column that is invisible to user
						var newLines = lines.Select(l => l.GetRange(1, l.Count - 1)).ToList();
						text = FormatCSV(newLines, '\t');
						// Only the text format is rewritten; other formats in the data object keep
						// the hidden column.
						o.SetText(text);
					}
				}
				Clipboard.SetDataObject(o);
			}
			catch (Exception ex)
			{
				// Any failure is shown to the user rather than thrown, and the clipboard is left
				// unchanged.
				MessageBox.Show(grid.Parent, ex.ToString());
			}
			finally
			{
				DataGridViewComboBoxCellEx.GlobalGetFormattedValue = null;
				DataGridViewMultiSelectCell.GlobalGetFormattedValue = null;
			}
		}

		/// <summary>
		/// Paste the clipboard and populate the grid
		/// </summary>
		public static void PasteClipboard(DataGridView grid)
		{
			try
			{
				// Pasting needs a bound source and an anchor cell; without either the paste does
				// nothing.
				if (grid.DataSource == null || grid.CurrentCell == null)
					return;

				string text = Clipboard.GetText();
				if (string.IsNullOrEmpty(text)) return;
				var lines = ParseCSV(text, '\t', false);

				int r = grid.CurrentCell.RowIndex;
				int c = grid.CurrentCell.ColumnIndex;

				// Rows are added and committed through the currency manager so each one reaches
				// the bound list rather than staying only in the grid.
				CurrencyManager m = (CurrencyManager)grid.BindingContext[grid.DataSource, grid.DataMember];
				DataView view = m.List as DataView;
				// With a client sort, a committed row can move, so later lines could land on other
				// rows than the ones the user saw.
				if (view != null && !string.IsNullOrEmpty(view.Sort))
				{
                    if (MessageBox.Show(grid.Parent, "You have client sorting in the grid. When rows are changed they will be automatically reordered " +
                        "and the paste operation can overwrite random rows leading to unpredictable results. Do you want to continue?", "Waring", 
                        MessageBoxButtons.YesNo) == DialogResult.No)
                        return;
				}

                foreach (var l in lines)
                {
                    // Lines beyond the last grid row, including the new-row placeholder, are
                    // dropped silently.
                    if (r >= grid.RowCount)
                        break;

                    bool isNewRow = grid.Rows[r].IsNewRow;
                    if (isNewRow)
                    {
                        // The new-row placeholder at the anchor is already in edit; any later new
                        // row must first be created with AddNew.
                        if (r != grid.CurrentCell.RowIndex)
                            m.AddNew();
                    }
                    for (int i = 0; i < l.Count; i++)
                    {
                        // Values to the right of the last column are ignored, and read-only cells
                        // keep their value while the rest of the line still shifts by one per
                        // value.
                        if (c + i >= grid.ColumnCount)
                            break;

                        DataGridViewCell cell = grid[c + i, r];
                        if (cell.ReadOnly)
                            continue;

                        string s = l[i];
                        // The comparison is against the string, so it only skips a write when the
                        // cell already holds that exact string.
                        if (!s.Equals(cell.Value))    //no need to reassign trivial values
                        {
                            //update cell value. try to convert the type if possible
                            if (string.IsNullOrEmpty(s) && cell.ValueType != typeof(string))
                                cell.Value = DBNull.Value;
                            else
                                cell.Value = Convert.ChangeType(s, cell.ValueType);
                        }
                    }
                    if (isNewRow)
                    {
                        //force commit each row into Sharepoint so that if the grid need to sync adding row will be accepted
                        if (r == grid.CurrentCell.RowIndex)
                            m.EndCurrentEdit();
                        // Mono's DataView reports the committed row as added once more, which gives
                        // the grid a row without data; a refresh rebuilds the rows from the list.
                        if (grid.RowCount - (grid.AllowUserToAddRows ? 1 : 0) > m.Count)
                            m.Refresh();
                    }

                    r++;
                }

                
                // Ends the grid edit and commits the last row so the final pasted values are
                // stored.
                grid.EndEdit();
                m.EndCurrentEdit();
                grid.Invalidate();
			}
			catch (FormatException)
			{
				// Raised by ChangeType when text does not fit the cell type; rows already written
				// stay changed.
				MessageBox.Show(grid.Parent, "The data you pasted is in the wrong format for the cell");
			}
			catch (Exception ex)
			{
                MessageBox.Show(grid.Parent, ex.ToString());
			}
		}

		#endregion

		#region CSV parser
		/// <summary>
		/// Format a list of collections of strings into CSV style.
		/// Values containing reserved chars are surrounded by " and
		/// any existing " marks are doubled up to escape them.
		/// </summary>
		private static string FormatCSV(List<List<string>> lines, char separator)
		{
			string sep = separator.ToString();
			// Rows are joined with CRLF; a value holding a separator or line break is quoted with
			// inner quotes doubled, e.g. a"b<TAB>c becomes "a""b<TAB>c".
			string s = string.Join("\r\n", lines.Select(l => string.Join(sep, l.Select(v =>
				(v.Contains('\r') || v.Contains('\n') || v.Contains(separator))? "\"" + v.Replace("\"", "\"\"") + "\"": v
								).ToArray())).ToArray());
			return s;
		}

		/// <summary>
		/// Parses a .csv(comma separated values) returning the values as 
		/// collection of collection of strings i.e. 2 dimension array 
		/// </summary> 
		/// <param name="contents">.csv text</param> 
		/// <returns>collection of lines, which itself is a collection of string</returns> 
		private static List<List<string>> ParseCSV(string contents, char separator, bool ignoreQuotes)
		{
			List<List<string>> lines = new List<List<string>>();

			//make sure the text end with eol for easier parsing
			if (!contents.EndsWith("\n")) contents += "\r\n";
			int pos = 0;
			while (true)
			{
				// GetLineValues returns null only when pos has passed the end of the text.
				List<string> l = GetLineValues(contents, separator, ref pos, ignoreQuotes);
				if (l == null)
					break;
				lines.Add(l);
			}

			return lines;
		}

		/// <summary> 
		/// Retrieves each value in the line as a collection of strings. 
		/// </summary> 
		/// <param name="contents">csv text</param> 
		/// <returns>a collection of strings where each item represents a 
		/// value</returns> 

		private static List<string> GetLineValues(string contents, char separator, ref int pos, bool ignoreQuotes)
		{
			int length = contents.Length;
			if (pos >= length)
				return null;

			List<string> items = new List<string>();
			bool inQuotes = false;
			StringBuilder field = new StringBuilder();

			while (pos < length)
			{
				char ch = contents[pos];
				if (inQuotes)
				{
					if (ch == '"')
					{
						// check for "" escape sequence
						if (pos + 1 < length && contents[pos + 1] == '"') //escape quote
						{
							field.Append(ch);
							pos++;
						}
						else
						{
							inQuotes = false;
						}
					}
					else
					{
						field.Append(ch);
					}
				}
				else
				{
					if (ch == '"' && !ignoreQuotes && field.Length == 0)
					{
						inQuotes = true;
					}
					else if (ch == separator || ch == '\n' || ch == '\r' || pos + 1 >= length)
					{
						// append field item
						items.Add(field.ToString());
						if (ch == separator)
						{
							field = new StringBuilder();
						}
						else
						{
							// start a new line
							if (ch == '\r' && pos + 1 < length && contents[pos + 1] == '\n')
								pos++;

							pos++;
							break;
						}
					}
					else
					{
						field.Append(ch);
					}
				}
				pos++;
			}
			return items;
		}
		#endregion
	}
}
