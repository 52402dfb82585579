/*
 * Paints a grid text cell as a drop-down: the formatted text sits to the left of a combo-style
 * button, and left clicks made while editing go to a multi-select editing control. The text area
 * is the cell narrowed by the button width plus 3 pixels, and the editing control is placed in
 * that same area, so the button stays visible while editing. Formatting is done by a static
 * delegate shared by every cell if one is set, then by the owning column's translator, and
 * otherwise by the base text-box formatting. The button is drawn with visual styles when
 * supported, as a plain combo button under Mono, and otherwise by rendering an off-screen ComboBox
 * into a bitmap.
 */
namespace ListItemEditor.UI
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Windows.Forms.VisualStyles;

    public class DataGridViewMultiSelectCell : DataGridViewTextBoxCell
    {
        /// <summary>
        /// Matches the GetFormattedValue signature, so a handler assigned to
        /// GlobalGetFormattedValue replaces formatting for every cell of this type.
        /// </summary>
        public delegate object GetFormattedValueImpl(object value, int rowIndex, ref DataGridViewCellStyle cellStyle,
                                                     TypeConverter valueTypeConverter,
                                                     TypeConverter formattedValueTypeConverter,
                                                     DataGridViewDataErrorContexts context);

        /// <summary>
        /// Scratch bitmap for the ComboBox rendering path; it is created at 30 by 30 and only ever
        /// replaced by a larger one.
        /// </summary>
        [ThreadStatic]
        private static Bitmap _renderingBitmap;
        [ThreadStatic]
        private static ComboBox _paintComboBox = new ComboBox();

        public static GetFormattedValueImpl GlobalGetFormattedValue { get; set; }

        public override Type EditType
        {
            get { return typeof (DataGridViewMultiSelectEditingControl); }
        }

        protected override void OnMouseClick(DataGridViewCellMouseEventArgs e)
        {
            base.OnMouseClick(e);

            // Row index -1 is a shared row, which has no editing control to receive the click.
            if (e.Button != MouseButtons.Left) return;
            if (DataGridView == null || OwningRow.Index < 0) return;
            if (!IsInEditMode) return;

            var editingControl = DataGridView.EditingControl as DataGridViewMultiSelectEditingControl;

            if (editingControl == null) return;

            // MousePosition is in screen coordinates. Subtracting e.X moves the point to the
            // cell's left edge, and adding Height - e.Y moves it to the bottom edge. For example,
            // a click at (10, 5) in a 22-pixel cell at screen (300, 200) gives (290, 217).
            var point = Control.MousePosition;
            point.Offset(-e.X, Size.Height - e.Y);

            editingControl.OnCellMouseClick(this, point);
        }

        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            // Mono's text box cell puts its own text box in place of the EditType control here.
            if (Type.GetType("Mono.Runtime") == null)
                base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
        }

        protected override Rectangle GetContentBounds(Graphics graphics, DataGridViewCellStyle cellStyle, int rowIndex)
        {
            return base.GetContentBounds(graphics, cellStyle, rowIndex);
        }

        public override void PositionEditingControl(bool setLocation, bool setSize, Rectangle cellBounds,
                                                    Rectangle cellClip, DataGridViewCellStyle cellStyle,
                                                    bool singleVerticalBorderAdded,
                                                    bool singleHorizontalBorderAdded, bool isFirstDisplayedColumn,
                                                    bool isFirstDisplayedRow)
        {
            // Uses the text area rather than the full cell, so the editing control does not cover
            // the button.
            var newRect = GetCorrectedTextBoundRect(cellBounds);


            base.PositionEditingControl(setLocation, setSize, newRect, cellClip, cellStyle, singleVerticalBorderAdded,
                                        singleHorizontalBorderAdded, isFirstDisplayedColumn, isFirstDisplayedRow);
        }

        protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle,
                                                    TypeConverter valueTypeConverter,
                                                    TypeConverter formattedValueTypeConverter,
                                                    DataGridViewDataErrorContexts context)
        {
            // The shared delegate takes precedence over the column's translator.
            if (GlobalGetFormattedValue != null) return GlobalGetFormattedValue(value, rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context);

            if (OwningColumn is DataGridViewMultiSelectColumn)
            {
                var column = OwningColumn as DataGridViewMultiSelectColumn;

                if (column.SelectedValuesTranslator != null)
                    return column.SelectedValuesTranslator.FormatDisplayValue(value);
            }

            return base.GetFormattedValue(value, rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context);
        }

        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex,
                                      DataGridViewElementStates cellState, object value, object formattedValue,
                                      string errorText, DataGridViewCellStyle cellStyle,
                                      DataGridViewAdvancedBorderStyle advancedBorderStyle,
                                      DataGridViewPaintParts paintParts)
        {
            // The first pass paints the background and borders with an empty formatted value, so
            // no text is drawn under the button.
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, "", errorText, cellStyle,
                       advancedBorderStyle, paintParts);

            var arrowBounds = GetDropDownButtonRect(cellBounds);
            var textBounds = GetCorrectedTextBoundRect(cellBounds);
            // The second pass paints only the foreground text, clipped to the narrowed text area.
            base.Paint(graphics, clipBounds, textBounds, rowIndex, cellState, value, formattedValue, errorText,
                       cellStyle, advancedBorderStyle, DataGridViewPaintParts.ContentForeground);

            PaintDropDownButton(graphics, arrowBounds);
        }

        private Rectangle GetCorrectedTextBoundRect(Rectangle cellBounds)
        {
            var arrowBounds = GetDropDownButtonRect(cellBounds);

            // For a cell 100 pixels wide with a 17-pixel button, the text width is 100 - 17 - 3 =
            // 80.
            return new Rectangle(cellBounds.Location,
                                 new Size(cellBounds.Width - arrowBounds.Width - 3, cellBounds.Height));
        }

        private Rectangle GetDropDownButtonRect(Rectangle cellBounds)
        {
            // Height is the cell height minus 5, capped at 17 and floored at 0. A 22-pixel cell
            // gives 17, a 10-pixel cell gives 5, and a 4-pixel cell gives 0, which makes
            // PaintDropDownButton draw nothing.
            var buttonHeight = Math.Max(Math.Min(cellBounds.Height - 5, 17), 0);
            var buttonWidth = Math.Max(Math.Min(SystemInformation.HorizontalScrollBarThumbWidth, cellBounds.Width - 5), 0);

            // The button sits 3 pixels in from the cell's right edge and 2 pixels below its top.
            var arrowBounds = new Rectangle(cellBounds.Right - buttonWidth - 3, cellBounds.Top + 2, buttonWidth,
                                            buttonHeight);

            return arrowBounds;
        }

        private void PaintDropDownButton(Graphics graphics, Rectangle rect)
        {
            if (rect.Width <= 0 || rect.Height <= 0) return;

            if (VisualStyleRenderer.IsSupported)
            {
                ComboBoxRenderer.DrawDropDownButton(graphics, rect,
                                                    ComboBoxState.Normal);
            }
            // Under Mono parenting the combo box below rebinds the grid, which ends the edit and repaints.
            else if (Type.GetType("Mono.Runtime") != null)
                ControlPaint.DrawComboButton(graphics, rect, ButtonState.Normal);
            else
            {
                if (_renderingBitmap == null)
                {
                    _renderingBitmap = new Bitmap(30, 30);
                }

                // The combo box is rendered 4 pixels larger than the target; the 2-pixel margin on
                // each side is cropped at 165, which leaves out its outer border.
                var renderWidth = rect.Width + 4;
                var renderHeight = rect.Height + 4;
                _paintComboBox.Location = new Point(-100, -100);
                _paintComboBox.Width = renderWidth;
                _paintComboBox.Height = renderHeight;
                // DrawToBitmap needs the control to have a parent, so it is attached to the grid
                // at an off-screen location for the capture and detached again at 162.
                if (_paintComboBox.Parent == null || !_paintComboBox.Parent.Visible)
                {
                    _paintComboBox.Parent = DataGridView;
                }
                var renderRect = new Rectangle(0, 0, renderWidth, renderHeight);
                // The bitmap only grows, so after a large cell has been painted, smaller cells
                // reuse the larger buffer.
                if (_renderingBitmap.Width < renderWidth ||
                    _renderingBitmap.Height < renderHeight)
                {
                    _renderingBitmap.Dispose();
                    _renderingBitmap = new Bitmap(renderWidth, renderHeight);
                }
                _paintComboBox.DrawToBitmap(_renderingBitmap, renderRect);
                _paintComboBox.Parent = null;
                if (renderRect.Width > 4 && renderRect.Height > 4)
                {
                    graphics.DrawImage(_renderingBitmap, rect,
                        new Rectangle(2, 2, renderRect.Width - 4, renderRect.Height - 4),
                        GraphicsUnit.Pixel);
                }
            }
        }
    }
}
