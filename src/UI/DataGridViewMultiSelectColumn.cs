/*
 * Grid text-box column whose cells use DataGridViewMultiSelectCell. It holds the choice source,
 * the display and value member names, and a translator for selected values. The column only stores
 * these settings and does not read them itself.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace ListItemEditor.UI
{
    public class DataGridViewMultiSelectColumn : DataGridViewTextBoxColumn
    {
        /// <summary>
        /// ParseSelectedValues turns a stored cell value into a list of selected IDs.
        /// FormatSelectedValues turns such a list back into a storable value, and
        /// FormatDisplayValue yields the text to show.
        /// </summary>
        public interface ITranslateSelectedValues
        {
            List<object> ParseSelectedValues(object value);
            object FormatSelectedValues(List<object> selectedIDs);
            object FormatDisplayValue(object value);
        }

        /// <summary>
        /// Typed as object, so any choice source can be assigned without a check.
        /// </summary>
        private object choices;
        private string displayMember;
        private string valueMember;
        private ITranslateSelectedValues valueTranslator;

        public DataGridViewMultiSelectColumn() : base()
        {
            DataGridViewMultiSelectCell cell = new DataGridViewMultiSelectCell();
            this.CellTemplate = cell;
        }

        public object Choices
        {
            get
            {
                return this.choices;
            }
            set
            {
                this.choices = value;
            }
        }

        public string DisplayMember
        {
            get
            {
                return this.displayMember;
            }
            set
            {
                this.displayMember = value;
            }
        }

        public string ValueMember
        {
            get
            {
                return this.valueMember;
            }
            set
            {
                this.valueMember = value;
            }
        }

        public ITranslateSelectedValues SelectedValuesTranslator
        {
            get
            {
                return this.valueTranslator;
            }
            set
            {
                this.valueTranslator = value;
            }
        }
    }
}
