/*
 * Lets one static delegate take over formatted-value generation for every cell of this type. When
 * no delegate is set, the base combo box cell formats as usual. Paint only forwards to the base
 * class.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ListItemEditor.UI
{
    public class DataGridViewComboBoxCellEx : DataGridViewComboBoxCell
    {
        /// <summary>
        /// Mirrors the parameters of GetFormattedValue, including the by-ref cell style, so a
        /// handler can change the style as well as the returned value.
        /// </summary>
        public delegate object GetFormattedValueImpl(object value, int rowIndex, ref DataGridViewCellStyle cellStyle, TypeConverter valueTypeConverter, TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context);

        /// <summary>
        /// Shared by all instances; assigning it affects every such cell the next time it is
        /// formatted.
        /// </summary>
        private static GetFormattedValueImpl _GlobalGetFormattedValue;

        protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle, TypeConverter valueTypeConverter, TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
        {
            // The delegate fully replaces base formatting and does not call the base
            // implementation itself.
            if (_GlobalGetFormattedValue != null) return _GlobalGetFormattedValue(value, rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context);
            else return base.GetFormattedValue(value, rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context);
        }

        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds,
          int rowIndex, DataGridViewElementStates cellState, object value, object formattedValue,
          string errorText, DataGridViewCellStyle cellStyle,
          DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, formattedValue,
                    errorText, cellStyle, advancedBorderStyle, paintParts);
        }

        public static GetFormattedValueImpl GlobalGetFormattedValue
        {
            get { return _GlobalGetFormattedValue; }
            set { _GlobalGetFormattedValue = value; }
        }
    }
}
