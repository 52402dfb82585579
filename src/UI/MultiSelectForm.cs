/*
 * Shows a modal checklist dialog built in code and reports the user's picks through the ref values
 * list. The choices are turned into a plain enumerable first. The current values become a set of
 * strings. GetMember reads each item's display text and value, and the values are kept in a list
 * parallel to the list box rows. On OK, the checked row positions are mapped back through that
 * list to the real values.
 */
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ListItemEditor.UI
{
    /// <summary>
    /// A dialog checking some of a list of choices, built in code.
    /// </summary>
    public static class MultiSelectForm
    {
        /// <summary>
        /// Lists the choices (a list or a list source such as a DataTable) by displayMember, checks
        /// those whose valueMember is among values (compared as text), and on OK replaces values
        /// with the checked ones.
        /// </summary>
        public static DialogResult ShowMultiSelect(IWin32Window owner, string title, object choices, string displayMember, string valueMember,
            ref List<object> values, Point location, Size size, FormStartPosition startPosition)
        {
            IListSource listSource = choices as IListSource;
            // A list source such as a DataTable gives its list here, while null or non-enumerable
            // choices give an empty dialog.
            IEnumerable items = listSource != null ? listSource.GetList() : (choices as IEnumerable ?? new object[0]);
            // Matching is by text, so an int value 5 checks an item whose value is "5". A null
            // entry matches an empty value, and a null values list checks nothing.
            HashSet<string> current = new HashSet<string>((values ?? new List<object>()).Select(v => v == null ? string.Empty : v.ToString()));

            using (Form form = new Form())
            {
                form.Text = title;
                form.StartPosition = startPosition;
                form.Location = location;
                form.Size = size;
                form.MinimizeBox = false;
                form.MaximizeBox = false;
                form.ShowInTaskbar = false;

                CheckedListBox list = new CheckedListBox() { Dock = DockStyle.Fill, CheckOnClick = true, IntegralHeight = false };
                // Needed because the list box holds only display strings. The mapping on OK relies
                // on index i here matching row i there.
                List<object> itemValues = new List<object>();
                foreach (object item in items)
                {
                    object value = GetMember(item, valueMember);
                    itemValues.Add(value);
                    // Prefixing string.Empty turns a null member into "" instead of throwing,
                    // consistent with how values were converted above.
                    list.Items.Add(string.Empty + GetMember(item, displayMember), current.Contains(string.Empty + value));
                }

                FlowLayoutPanel buttons = new FlowLayoutPanel() { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 35 };
                Button cancel = new Button() { Text = "Cancel", DialogResult = DialogResult.Cancel };
                Button ok = new Button() { Text = "OK", DialogResult = DialogResult.OK };
                buttons.Controls.Add(cancel);
                buttons.Controls.Add(ok);
                // Adding the Fill list before the Bottom panel lets the panel take its strip
                // first, so the list does not run under the buttons.
                form.Controls.Add(list);
                form.Controls.Add(buttons);
                form.AcceptButton = ok;
                form.CancelButton = cancel;

                DialogResult result = form.ShowDialog(owner);
                if (result == DialogResult.OK)
                    values = list.CheckedIndices.Cast<int>().Select(i => itemValues[i]).ToList();
                return result;
            }
        }

        /// <summary>
        /// Uses TypeDescriptor, so DataRowView columns are found too, and Find ignores case. An
        /// empty member, or no match, yields the item itself, so for a list of strings each string
        /// serves as both text and value.
        /// </summary>
        private static object GetMember(object item, string member)
        {
            if (string.IsNullOrEmpty(member))
                return item;
            PropertyDescriptor property = TypeDescriptor.GetProperties(item).Find(member, true);
            return property == null ? item : property.GetValue(item);
        }
    }
}
