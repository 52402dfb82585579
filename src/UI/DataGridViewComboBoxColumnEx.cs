/*
 * Combo box column whose new cells are built from DataGridViewComboBoxCellEx instead of the
 * standard cell.
 */
using System.Windows.Forms;

namespace ListItemEditor.UI
{
    public class DataGridViewComboBoxColumnEx : DataGridViewComboBoxColumn
    {
        public DataGridViewComboBoxColumnEx()
        {
            CellTemplate = new DataGridViewComboBoxCellEx();
        }       
    }
}
