/*
 * Serves as a read-only, caret-less text box that the grid hosts while a multi-select cell is
 * edited, so typing never changes the value. The grid passes the cell value in through
 * PrepareEditingControlForEdit. A mouse click on the cell opens MultiSelectForm, prefilled from
 * that value. On OK the new value is stored in data, the text shows its display form, and the grid
 * is told the cell is dirty, so it later reads data back through GetEditingControlFormattedValue.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace ListItemEditor.UI
{
    public class DataGridViewMultiSelectEditingControl : TextBox, IDataGridViewEditingControl
    {
        [DllImport("user32")]
		private static extern bool HideCaret(IntPtr hWnd);	//hide the ugly caret

        #region local variables
        /// <summary>
        /// Set by the grid through EditingControlDataGridView. PrepareEditingControlForEdit,
        /// OnCellMouseClick and the transparent-color branch of ApplyCellStyleToEditingControl all
        /// use it.
        /// </summary>
        private DataGridView dataGridView = null;
        private int rowIndex = 0;
        private bool valueChanged = false;
        /// <summary>
        /// Holds the cell's raw value rather than the displayed text, and this is what the grid
        /// gets back as the formatted value.
        /// </summary>
        private object data = null;
        #endregion

        public DataGridViewMultiSelectEditingControl()
        {
            TabStop = false;
            ReadOnly = true;
        }

		protected override void OnGotFocus(System.EventArgs e)
		{
			base.OnGotFocus(e);
			HideCaret(this.Handle);
			Select(0, 0);	//make sure no text is selected on entering control
		}

		#region IDataGridViewEditingControl
		public DataGridView EditingControlDataGridView
        {
            get { return dataGridView; }
            set { dataGridView = value; }
        }

        public object EditingControlFormattedValue
        {
            get { return data; }  
            set { data = value;}  
        }

        public int EditingControlRowIndex
        {
            get { return rowIndex; }             
            set { rowIndex = value;}            
        }

        public bool EditingControlValueChanged
        {
            get { return valueChanged; }    
            set { valueChanged = value;}
        }

        public Cursor EditingPanelCursor
        {
            get { return Cursors.Arrow; }
        }

        public bool RepositionEditingControlOnValueChange
        {
            get { return false; }                    
        }

        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
        {
            this.Font = dataGridViewCellStyle.Font;
            // For example, alpha 128 with RGB 200,0,0 becomes 255,200,0,0. The grid's editing
            // panel behind the control is painted the same opaque color.
            if (dataGridViewCellStyle.BackColor.A < 255)
            {
                // The DataGridViewCell's coloring is transparent.
                // The TextBox doesn't support transparency, so we
                // render the TextBox background color with the
                // nearest color that is fully opaque.
                System.Drawing.Color opaqueColor =
                    System.Drawing.Color.FromArgb(255, dataGridViewCellStyle.BackColor);
                this.BackColor = opaqueColor;
                dataGridView.EditingPanel.BackColor = opaqueColor;
            }
            else
            {
                this.BackColor = dataGridViewCellStyle.BackColor;
            }

            this.ForeColor = dataGridViewCellStyle.ForeColor;
        }

        public bool EditingControlWantsInputKey(Keys keyData, bool dataGridViewWantsInputKey)
        {
            // Returning false leaves every key to the grid, so keyboard input never edits the
            // value.
            return false;
        }

        public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
        {
            return data;
        }

        public void PrepareEditingControlForEdit(bool selectAll)
        {
            data = dataGridView.CurrentCell.Value;
            if (dataGridView.CurrentCell.FormattedValue == null)
                Text = string.Empty;
            else
                Text = dataGridView.CurrentCell.FormattedValue.ToString();
        }
        #endregion

        internal void OnCellMouseClick(DataGridViewMultiSelectCell cell, System.Drawing.Point location)
        {
            DataGridViewMultiSelectColumn col = cell.OwningColumn as DataGridViewMultiSelectColumn;
            if (col == null)
                return;

            Form parentForm = dataGridView.FindForm();
            if (parentForm == null)
                return;

            System.Drawing.Size formSize = new System.Drawing.Size(400, 300);

            //retrieve original selections
            List<object> values;
            // With a translator, parsing and formatting the stored value are left to it. Otherwise
            // the value is a comma-separated string: "a,b" gives two entries, and a null or empty
            // value gives none.
            if (col.SelectedValuesTranslator != null)
                values = col.SelectedValuesTranslator.ParseSelectedValues(cell.Value);
            else
            {
                string s = cell.Value == null ? string.Empty : cell.Value.ToString();
                values = string.IsNullOrEmpty(s) ? new List<object>() : s.Split(',').Cast<object>().ToList();
            }
            
            //show it and listen to any changes
            DialogResult res = MultiSelectForm.ShowMultiSelect(parentForm, 
                null, col.Choices, col.DisplayMember, col.ValueMember, ref values, 
                location, formSize, FormStartPosition.Manual);
            // Cancelling leaves data, Text and the changed flag untouched.
            if (res != DialogResult.OK)
                return;

            //construct new selections
            if (col.SelectedValuesTranslator != null)
            {
                data = col.SelectedValuesTranslator.FormatSelectedValues(values);
                object o = col.SelectedValuesTranslator.FormatDisplayValue(data);
                Text = o == null? string.Empty: o.ToString();
            }
            else
            {
                // Without a translator, every selected value must be a string for Cast<string> to
                // succeed. The selections are joined back with commas and no spaces.
                data = string.Join(",", values.Cast<string>().ToArray());
                Text = data.ToString();
            }

            //the data changed now
            NotifyDataGridViewOfValueChange();
        }

        #region local helpers 
        private void NotifyDataGridViewOfValueChange()
        {
            // Both steps are needed: the flag answers EditingControlValueChanged, and
            // NotifyCurrentCellDirty makes the grid treat the cell as edited so that it commits
            // data.
            valueChanged = true;
            dataGridView.NotifyCurrentCellDirty(true);
        }
        #endregion
    }
}
