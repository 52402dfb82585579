/*
 * Converts between a stored multi-lookup cell value and the selected-ID list or display text that
 * a multi-select grid column uses. Parsing and formatting are delegated to Utility.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ListItemEditor.UI;

namespace ListItemEditor
{
    public class CustomMultiSelectTranslator : DataGridViewMultiSelectColumn.ITranslateSelectedValues
    {
       private static CustomMultiSelectTranslator _instance;

       private CustomMultiSelectTranslator()
        {
           
        }

       /// <summary>
       /// Created lazily on first read and then reused by every caller.
       /// </summary>
       public static CustomMultiSelectTranslator Instance
       {
           get
           {
               if (_instance == null)
               {
                   _instance = new CustomMultiSelectTranslator();
               }
               return _instance;
           }
       }

        #region ITranslateSelectedValues Members

        public List<object> ParseSelectedValues(object value)
        {
            string ids = (value == null) ? string.Empty : value.ToString();
            // A null value is parsed as an empty string. Each parsed entry becomes its string
            // form, boxed as object.
            return Utility.ParseMultiLookupValue(ids).Select((it) =>  it.ToString()).Cast<object>().ToList();
        }

        public object FormatSelectedValues(List<object> selectedIDs)
        {
            // Each selected item's string form is wrapped in an SPFieldLookupValue before
            // formatting.
            return Utility.FormatMultiLookupValues(
                selectedIDs.Select(o => new SPFieldLookupValue(o.ToString())).ToList());
        }

        public object FormatDisplayValue(object value)
        {
            string display = (value == null) ? string.Empty : value.ToString();
            return string.Join(", ", Utility.ParseMultiLookupValue(display).Select(it => it.LookupValue).ToArray());
        }

        #endregion
    }
}
