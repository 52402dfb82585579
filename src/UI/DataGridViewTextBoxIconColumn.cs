/*
 * Defines a grid text column that carries an icon provider and a list of bitmaps for its cells to
 * use. The constructor installs DataGridViewTextBoxIconCell as the cell template, so cells the
 * grid creates for this column come from that type. The provider interface declares a per-row icon
 * index lookup and a click callback. Clone passes both references on to the copy.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ListItemEditor.UI
{
    /// <summary>
    /// Text column whose cells show, per row, the bitmap at the index the IconProvider gives.
    /// </summary>
    public class DataGridViewTextBoxIconColumn : DataGridViewTextBoxColumn
    {
        /// <summary>
        /// A caller implements this: GetIconIndex picks an icon for the given row, and
        /// OnIconMouseClick is the hook for a click on that icon.
        /// </summary>
        public interface IIconProvider
        {
            int GetIconIndex(DataGridViewCell cell, int rowIndex);
            void OnIconMouseClick(DataGridViewCell cell, int rowIndex);
        }

        private IIconProvider iconProvider;
        private List<Bitmap> bitmaps = new List<Bitmap>();

        public DataGridViewTextBoxIconColumn() : base()
        {
            this.CellTemplate = new DataGridViewTextBoxIconCell();
        }

        public IIconProvider IconProvider
        {
            get
            {
                return this.iconProvider;
            }
            set
            {
                this.iconProvider = value;
            }
        }

        public List<Bitmap> Bitmaps
        {
            get
            {
                return this.bitmaps;
            }
            set
            {
                this.bitmaps = value;
            }
        }

        public override object Clone()
        {
            DataGridViewTextBoxIconColumn column = (DataGridViewTextBoxIconColumn)base.Clone();
            column.IconProvider = this.iconProvider;
            // Only the reference is assigned, so the clone and the original share one List, and a
            // bitmap added through either is seen by both.
            column.Bitmaps = this.bitmaps;
            return column;
        }
    }
}
