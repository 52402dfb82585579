/*
 * Groups a DataTable with a field's internal name, display name and FieldDisplayType, and has no
 * logic of its own.
 */
using System.Data;
using Microsoft.SharePoint;

namespace ListItemEditor
{
    public class SpecialFieldData
    {
        public DataTable DataTable { get; set; }
        public string FieldName { get; set; }
        public string DisplayFieldName { get; set; }
        public FieldDisplayType FieldDisplayType { get; set; }
    }
}
