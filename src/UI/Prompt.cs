/*
 * Shows a modal dialog with one label and text box per entry and copies the edited texts back into
 * the caller's values list on OK. Rows are stacked at a fixed step, and the client size is
 * computed from the bottom button. Labels must have at least as many entries as values. The
 * passwords list may be null or shorter than values.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace ListItemEditor.UI
{
    /// <summary>
    /// A dialog of labelled text boxes built in code.
    /// </summary>
    public static class Prompt
    {
        /// <summary>
        /// One text box per value, labelled by labels[i] and masked when passwords[i]; on OK the
        /// edited texts are written back into values.
        /// </summary>
        public static DialogResult ShowMultiplePrompt(IWin32Window owner, string title, List<string> values, List<string> labels, List<bool> passwords)
        {
            using (Form form = new Form())
            {
                form.Text = title;
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                form.StartPosition = FormStartPosition.CenterParent;
                form.MinimizeBox = false;
                form.MaximizeBox = false;
                form.ShowInTaskbar = false;

                List<TextBox> boxes = new List<TextBox>();
                // Each row adds 28, so with three values the boxes sit at 12, 40 and 68, and top
                // ends at 96.
                int top = 12;
                for (int i = 0; i < values.Count; i++)
                {
                    // The 3-pixel offset aligns the label text with the box. If labels is shorter
                    // than values, this throws.
                    form.Controls.Add(new Label() { Text = labels[i], Left = 12, Top = top + 3, Width = 100 });
                    TextBox box = new TextBox() { Text = values[i], Left = 116, Top = top, Width = 260 };
                    // A null or short passwords list leaves the extra boxes unmasked.
                    box.UseSystemPasswordChar = passwords != null && i < passwords.Count && passwords[i];
                    form.Controls.Add(box);
                    boxes.Add(box);
                    top += 28;
                }

                Button ok = new Button() { Text = "OK", DialogResult = DialogResult.OK, Left = 220, Top = top + 8 };
                Button cancel = new Button() { Text = "Cancel", DialogResult = DialogResult.Cancel, Left = 301, Top = top + 8 };
                form.Controls.Add(ok);
                form.Controls.Add(cancel);
                form.AcceptButton = ok;
                form.CancelButton = cancel;
                // The width of 388 covers the box right edge (116 + 260 = 376) plus a 12-pixel
                // margin. The height follows the buttons, so with three rows it is 104 + button
                // height + 12.
                form.ClientSize = new System.Drawing.Size(388, ok.Bottom + 12);

                DialogResult result = form.ShowDialog(owner);
                if (result == DialogResult.OK)
                {
                    for (int i = 0; i < boxes.Count; i++)
                        values[i] = boxes[i].Text;
                }
                return result;
            }
        }
    }
}
