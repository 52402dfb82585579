/*
 * Builds a DataTable from a SharePoint item collection whose columns carry typed values rather
 * than only strings. GetDataTableFromItems asks GetFieldDatas for one FieldData per effective view
 * field found in the list. Each FieldData gets a column type from the field's SharePoint type, or
 * from its value type when that first choice is string. It also gets a converter from the static
 * map keyed by that column type. Each item then becomes one row by running every converter in
 * column order, turning null into DBNull and anything else into the column type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Security.Policy;
using Microsoft.SharePoint;

namespace ListItemEditor
{
    public class GridViewDataSourceSPQueryCustom : GridViewDataSourceSPQuery
    {

        delegate object GetListItemValue(SPListItem item, SPField field);

        /// <summary>
        /// The keys are exactly the five types that the two type-choosing methods can return
        /// (typeof(Double) and typeof(String) are the same as double and string), so the indexer
        /// lookup in GetFieldDatas always finds an entry; a new return type there needs an entry
        /// here too.
        /// </summary>
        private static Dictionary<Type, GetListItemValue> _getListItemValueMap = new Dictionary<Type, GetListItemValue>() {
            { typeof(bool), GetFieldValueBoolean },
            { typeof(int), GetFieldValueInt },
            { typeof(double), GetFieldValueDouble},
            { typeof(DateTime), GetFieldValueDateTime},
            { typeof(string), GetFieldValueString}
        };

        /// <summary>
        /// Plan for one column: its name and type, the converter that fills it, and the field the
        /// converter reads.
        /// </summary>
        class FieldData
        {
            public string FieldName { get; set; }
            public Type ColumnType { get; set; }
            public GetListItemValue GetListItemValue { get; set; }
            public SPField Field { get; set; }
        }

        /// <summary>
        /// Transform a data set SPListItemCollection into DataTable with the DataColumn pretransformed.
        /// </summary>
        /// <param name="items">Data set with origin data filled</param>
        /// <returns>The hacked DataTable with DataColumn types be correct</returns>
        protected override DataTable GetDataTableFromItems(SPListItemCollection items)
        {
            var tFieldDatas = GetFieldDatas(items.List);

            var dataTable = new DataTable();
            dataTable.TableName = items.List.Title;
            // Columns are added in tFieldDatas order, and ItemArray below is filled in that same
            // order, so the two must stay aligned.
            dataTable.Columns.AddRange(tFieldDatas.Select(d => new DataColumn(d.FieldName, d.ColumnType)).ToArray());

            foreach (SPListItem item in items)
            {
                var dataRow = dataTable.NewRow();
                // An empty field becomes DBNull.Value, so typed columns accept missing values as
                // null cells.
                dataRow.ItemArray = tFieldDatas.Select(d => d.GetListItemValue(item, d.Field)).ToArray();
                dataTable.Rows.Add(dataRow);
            }

            return dataTable;
        }

        private List<FieldData> GetFieldDatas(SPList list)
        {
            List<FieldData> tResultDatas = new List<FieldData>();
            foreach (var tFieldInternalNameTmp in GetEffectiveViewFields(list is SPDocumentLibrary))
            {
                // View fields that the list does not contain are skipped, so the table can have
                // fewer columns than the view names.
                if (!list.Fields.ContainsField(tFieldInternalNameTmp))
                    continue;
                var tField = list.Fields.GetFieldByInternalName(tFieldInternalNameTmp);
                Type tColumnType = GetColumnTypeFromFieldType(tField);
                // Only a string result gets a second look. For example, a field of a type not in
                // the switch whose FieldValueType is DateTime becomes a DateTime column. Any other
                // value type keeps the column as string.
                if (tColumnType == typeof(string))
                    tColumnType = GetColumnTypeFromFieldValueType(tField);
                // Columns are named by the field's internal name, not its display title.
                FieldData tFieldData = new FieldData() { ColumnType = tColumnType, Field = tField, FieldName = tField.InternalName, GetListItemValue = _getListItemValueMap[tColumnType] };
                tResultDatas.Add(tFieldData);
            }
            return tResultDatas;
        }

        private Type GetColumnTypeFromFieldValueType(SPField field)
        {
            var valueType = field.FieldValueType;
            if (valueType == typeof(bool) || 
                valueType == typeof(int) || 
                valueType == typeof(double) || 
                valueType == typeof(DateTime))
            {
                return valueType;
            }
            else
            {
                return typeof(String);
            }
        }

        /// <summary>
        /// The Attachments, Recurrence and CrossProjectLink flags become bool columns. The named
        /// string cases fall through to default and give the same result as it.
        /// </summary>
        private Type GetColumnTypeFromFieldType(SPField field)
        {
            switch (field.Type)
            {
                case SPFieldType.Integer:
                case SPFieldType.Counter:
                    return typeof(int);
                case SPFieldType.Boolean:
                case SPFieldType.Attachments:
                case SPFieldType.Recurrence:
                case SPFieldType.CrossProjectLink:
                    return typeof(bool);
                case SPFieldType.DateTime:
                    return typeof(DateTime);
                case SPFieldType.Number:
                case SPFieldType.Currency:
                    return typeof(Double);
                case SPFieldType.Text:
                case SPFieldType.Note:
                case SPFieldType.Choice:
                case SPFieldType.Lookup:
                case SPFieldType.User:
                default:
                    return typeof(String);
            }
        }

        #region GetFieldValue
        private static object GetFieldValueString(SPListItem item, SPField field)
        {
            // Values are read by field Id, not by name.
            object value = item[field.Id];
            if (value == null)
                return DBNull.Value;
            else if (value is string)
                return value;
            // Any non-string value is stored as its ToString text.
            return value.ToString();
        }

        private static object GetFieldValueDouble(SPListItem item, SPField field)
        {
            object value = item[field.Id];
            return value == null ? DBNull.Value : (object)Convert.ToDouble(value);
        }

        private static object GetFieldValueInt(SPListItem item, SPField field)
        {
            object value = item[field.Id];
            return value == null ? DBNull.Value : (object)Convert.ToInt32(value);
        }

        private static object GetFieldValueBoolean(SPListItem item, SPField field)
        {
            object value = item[field.Id];
            return value == null ? DBNull.Value : (object)Convert.ToBoolean(value);
        }

        private static object GetFieldValueDateTime(SPListItem item, SPField field)
        {
            object value = item[field.Id];
            return value == null ? DBNull.Value : (object)Convert.ToDateTime(value);
        }
        #endregion
    }
}
