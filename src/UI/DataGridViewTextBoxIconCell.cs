/*
 * A DataGridView text box cell that can show an icon at its right edge. The icon comes from the
 * owning DataGridViewTextBoxIconColumn's Bitmaps list, at the index its IconProvider returns for
 * the row. GetBitmapRect places the icon, and GetCorrectedTextBoundRect narrows the text area by
 * the icon width plus a gap. Paint, PositionEditingControl and the mouse handlers all use these
 * two methods, so the text, the editing box and the click area line up. In edit mode a left click
 * on the icon goes to the provider's OnIconMouseClick, and hovering over the icon shows a hand
 * cursor.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Resources;


namespace ListItemEditor.UI
{
    public class DataGridViewTextBoxIconCell : System.Windows.Forms.DataGridViewTextBoxCell
    {
        /// <summary>
        /// This is null unless the owning column is a DataGridViewTextBoxIconColumn, and every
        /// member below that reads it expects that column type.
        /// </summary>
        private DataGridViewTextBoxIconColumn ParentColumn
        {
            get
            {
                return this.OwningColumn as DataGridViewTextBoxIconColumn;
            }
        }

        protected override void OnMouseClick(DataGridViewCellMouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (e.Button != MouseButtons.Left)
                return;
            // An index below zero marks a shared row, which has no row of its own to ask for an
            // icon.
            if (this.DataGridView == null || this.OwningRow.Index < 0)
                return;
            // Icon clicks count only while the cell is being edited.
            if (!this.IsInEditMode)
                return;
            if (ParentColumn.IconProvider == null)
                return;
            // The mouse location is relative to the cell, so the icon rectangle is computed from a
            // cell-sized rectangle at the origin rather than from the cell's grid bounds.
            Rectangle tRectBitmap = this.GetBitmapRect(new Rectangle(0, 0, this.Size.Width, this.Size.Height), e.RowIndex);
            if(tRectBitmap.Contains(e.Location))
                ParentColumn.IconProvider.OnIconMouseClick(this, e.RowIndex);
        }

        protected override void OnMouseMove(DataGridViewCellMouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (this.DataGridView == null)
                return;
            if (ParentColumn.IconProvider == null)
                return;
            if (this.OwningRow.Index < 0)
                return;
            Rectangle tRectBitmap = this.GetBitmapRect(new Rectangle(0, 0, this.Size.Width, this.Size.Height), e.RowIndex);
            // The cursor is set on every move, so it goes back to an arrow once the pointer leaves
            // the icon.
            if(tRectBitmap.Contains(e.Location))
                System.Windows.Forms.Cursor.Current = Cursors.Hand;
            else
                System.Windows.Forms.Cursor.Current = Cursors.Arrow;
        }

        protected override Rectangle GetContentBounds(Graphics graphics, DataGridViewCellStyle cellStyle, int rowIndex)
        {
            return base.GetContentBounds(graphics, cellStyle, rowIndex);
        }

        public override void PositionEditingControl(bool setLocation, bool setSize, Rectangle cellBounds, Rectangle cellClip, DataGridViewCellStyle cellStyle, bool singleVerticalBorderAdded, bool singleHorizontalBorderAdded, bool isFirstDisplayedColumn, bool isFirstDisplayedRow)
        {
            // The editing cell's own row decides whether the editing box is narrowed.
            Rectangle tRectText = GetCorrectedTextBoundRect(cellBounds, this.RowIndex);
            // Giving the base the narrowed rectangle as the cell bounds keeps the editing box from
            // covering the icon that is clicked.
            base.PositionEditingControl(setLocation, setSize, tRectText, cellClip, cellStyle, singleVerticalBorderAdded, singleHorizontalBorderAdded, isFirstDisplayedColumn, isFirstDisplayedRow);
        }

        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates cellState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            Rectangle tRectBitmap = GetBitmapRect(cellBounds, rowIndex);
            // Without an icon the cell paints exactly like a plain text box cell.
            if (tRectBitmap.Width == 0 || tRectBitmap.Height == 0)
            {
                base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);
            }
            else
            {
                // The first pass paints background and borders with empty text, then the text is
                // painted alone into the narrowed rectangle.
                base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, "", errorText, cellStyle, advancedBorderStyle, paintParts);
                // The text now ends 3 pixels to the left of the icon.
                Rectangle tRectText = GetCorrectedTextBoundRect(cellBounds, rowIndex);
                base.Paint(graphics, clipBounds, tRectText, rowIndex, cellState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, DataGridViewPaintParts.ContentForeground);
                Bitmap tBitmap = GetBitmap(rowIndex);
                // The bitmap is drawn at its own size and clipped to the rectangle, never scaled,
                // so an icon taller than the cell is cut off.
                if (tBitmap != null && tRectBitmap.Width > 0 && tRectBitmap.Height > 0)
                    graphics.DrawImageUnscaledAndClipped(tBitmap, tRectBitmap);
            }
        }

        /// <summary>
        /// Returns null when there is no provider or bitmap list, or when the index is out of
        /// range; a negative index such as -1 gives no icon for that row.
        /// </summary>
        private Bitmap GetBitmap(int rowIndex)
        {
            if (ParentColumn.IconProvider == null)
                return null;
            int tIconIndex = ParentColumn.IconProvider.GetIconIndex(this, rowIndex);
            if (ParentColumn.Bitmaps == null || tIconIndex < 0 || tIconIndex >= ParentColumn.Bitmaps.Count)
                return null;
            return ParentColumn.Bitmaps[tIconIndex];
        }

        private Rectangle GetCorrectedTextBoundRect(Rectangle cellBounds, int rowIndex)
        {
            Rectangle tRectBitmap = GetBitmapRect(cellBounds, rowIndex);
            if (tRectBitmap.Width <= 0 || tRectBitmap.Height <= 0)
                return cellBounds;
            // Only the width shrinks. In a cell 100 wide with a 16-pixel-wide icon, the text area
            // keeps its left edge and is 100 - 16 - 3 = 81 wide.
            return new Rectangle(cellBounds.Location, new Size(cellBounds.Width - tRectBitmap.Width - 3, cellBounds.Height));
        }

        private Rectangle GetBitmapRect(Rectangle cellBounds, int rowIndex)
        {
            Bitmap tBitmap = GetBitmap(rowIndex);
            if (tBitmap == null)
                return Rectangle.Empty;
            int tHeight = Math.Max(Math.Min(cellBounds.Height - 4, tBitmap.Height), 0);
            int tWidth = Math.Max(Math.Min(tBitmap.Width, cellBounds.Width - 4), 0);
            // For a cell at (0,0) sized 100x20 and a 16x16 bitmap, the height is min(16,16) = 16
            // and the width is min(16,96) = 16. The rectangle is then at x = 100 - 16 - 3 = 81, y
            // = 2, so the icon sits 3 pixels from the right edge and 2 from the top. A cell 10
            // high would cut the height to 6, and neither size goes below zero.
            Rectangle tRectBitmap = new Rectangle(cellBounds.Right - tWidth - 3, cellBounds.Top + 2, tWidth, tHeight);
            return tRectBitmap;
        }
    }
}
