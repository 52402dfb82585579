/*
 * Reads items from a SharePoint list into a DataTable through WscHelper.Current and writes grid
 * edits back as CAML Batch XML sent with SaveListItemData. GetData works out the view, fills in
 * missing ViewFields and Query from it, and then loads the rows. ApplyDataChanges and Moderate
 * both go through UpdateItems. UpdateItems splits the rows into chunks, builds one Batch per
 * chunk, merges the Result nodes and maps each result back to its row by method ID.
 * CheckOutInFiles calls a file operation for each row and then reloads those rows by ID. Settings
 * must be set before any call, and GetData writes ViewName, ViewFields and Query back into it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using System.Data;

namespace ListItemEditor
{
    public class GridViewDataSourceWebSvc : IGridViewDataSource
    {
        // How many items to include in each batched SaveListItemData
        private const int NUMBER_BATCH_ITEMS = 200;

        /// <summary>
        /// Shared by every operation; GetData changes it, so later updates and resyncs use the
        /// resolved view and field list.
        /// </summary>
        private GridViewDataSourceSettings settings;
        public GridViewDataSourceSettings Settings
        {
            get { return settings; }
            set { settings = value; }
        }

        public DataTable GetData()
        {
            ListData.ViewData viewData = null;

            ListData listData = WscHelper.Current.GetListData(Settings);
            if (listData == null || listData.DefaultView == null)
                return null;
            // The view name must match exactly. If no name is set or no view matches, the default
            // view is used.
            if (!string.IsNullOrEmpty(Settings.ViewName))
                viewData = listData.Views.Where(v => Settings.ViewName.Equals(v.Name)).FirstOrDefault();
            if (viewData == null)
                viewData = listData.DefaultView;

            // Stores the name of the view actually used, so later calls do not resolve it again.
            Settings.ViewName = viewData.Name;

            ViewData view = WscHelper.Current.GetViewData(Settings, viewData.ID);
            if (view == null)
                return null;
            // Fields and query come from the view only when the caller supplied none. An empty but
            // non-null Query is kept as it is.
            if (Settings.ViewFields == null || Settings.ViewFields.Count == 0)
                Settings.ViewFields = view.ViewFields;
            if (Settings.Query == null)
                Settings.Query = view.Query;

            // Filters out unsupported fields in view field list, expands computed fields
            Settings.ViewFields = FixViewFieldSchema(listData, Settings.ViewFields);

            DataTable table = WscHelper.Current.GetListItemData(Settings, listData, Guid.Empty, true);
            // Marks every loaded row Unchanged, so ApplyDataChanges later sees only the edits made
            // after loading.
            table.AcceptChanges();
            return table;
        }

        /// <summary>
        /// Applies data changes from <paramref name="table"/> to SharePoint data source 
        /// </summary>
        public void ApplyDataChanges(DataTable table)
        {
            // Deleted rows are selected too, so that they become Delete methods. Unchanged rows
            // are left out, and with no changes nothing is sent to the server.
            DataRow[] changedRows = table.Select(null, null,
                DataViewRowState.Added | DataViewRowState.Deleted | DataViewRowState.ModifiedCurrent);
            if (changedRows.Length == 0)
                return;

            UpdateItems(table, changedRows, false);
        }

        public void CheckOutInFiles(List<DataRow> selectedRows, CheckOutAction checkOutAction)
        {
            if (selectedRows == null || selectedRows.Count == 0)
                return;

            ListData listData = WscHelper.Current.GetListData(Settings);

            List<DataRow> resyncRows = new List<DataRow>();
            string webUrl = new Uri(Settings.WebUrl).GetComponents(UriComponents.SchemeAndServer, UriFormat.Unescaped).TrimEnd('/');

            foreach (DataRow row in selectedRows)
            {
                try
                {
                    string errorResult = null;
                    // Leading slashes are trimmed so that exactly one separator joins the host and
                    // the path.
                    string fileUrl = webUrl + "/" + Utility.ParseLookupValue(row["FileRef"].ToString()).TrimStart('/');
                    switch (checkOutAction)
                    {
                        case CheckOutAction.CheckOut:
                            if (!WscHelper.Current.CheckoutFile(Settings, fileUrl)) errorResult = "Checkout failed.";
                            break;
                        case CheckOutAction.UndoCheckOut:
                            if (!WscHelper.Current.UndoCheckoutFile(Settings, fileUrl)) errorResult = "Undo checkout failed.";
                            break;
                        case CheckOutAction.CheckInMinor:
                        case CheckOutAction.CheckInMajor:
                        case CheckOutAction.CheckInOverwrite:
                            if (!WscHelper.Current.CheckinFile(Settings, fileUrl, checkOutAction)) errorResult = "Checkin failed.";
                            break;
                    }
                    // A false result is recorded as a row error, but the row is still queued for
                    // reloading.
                    if (errorResult == null)
                        row.ClearErrors();
                    else
                        row.RowError = errorResult;
                    resyncRows.Add(row);
                }
                catch (Exception e)
                {
                    // The inner exception's message is used when there is one. A row whose call
                    // threw is not reloaded.
                    row.RowError = e.InnerException != null ? e.InnerException.Message : e.Message;
                }
            }
            ApplyResyncChanges(listData, resyncRows);
        }

        /// <summary>
        /// Setting _ModerationStatus marks each row Modified, and moderate=true turns each
        /// non-deleted row into a Moderate method. The column list is taken from the first row's
        /// table, so all rows should share that table.
        /// </summary>
        public void Moderate(List<DataRow> selectedRows, ModerationStatus moderationStatus)
        {
            if (selectedRows == null || selectedRows.Count == 0)
                return;

            foreach (DataRow row in selectedRows)
                row["_ModerationStatus"] = (int)moderationStatus;

            UpdateItems(selectedRows[0].Table, selectedRows.ToArray(), true);
        }

        private void UpdateItems(DataTable table, DataRow[] selectedRows, bool moderate)
        {
            ListData listData = WscHelper.Current.GetListData(Settings);
            // rowMap and methodID live across all chunks, so method IDs stay unique in the merged
            // result. For example, 450 rows are sent as M0–M199, M200–M399 and M400–M449.
            var rowMap = new Dictionary<string, DataRow>();
            var methodID = 0;
            var resultXMLs = new List<string>();

            foreach (DataRow[] rowGroup in Utility.SplitInChunks(selectedRows, NUMBER_BATCH_ITEMS))
            {
                string caml = GenerateCAML(table, rowGroup, listData, rowMap, moderate, ref methodID);
                XmlElement resultXML = WscHelper.Current.SaveListItemData(Settings, caml);
                resultXMLs.Add(resultXML.OuterXml);
            }
            ResyncAfterUpdate(MergeResultXMLs(resultXMLs.ToArray()), listData, rowMap);
        }

        /// <summary>
        /// Merges an array of XML containing Result nodes into one;
        /// </summary>
        /// <param name="results"></param>
        /// <returns></returns>
        private string MergeResultXMLs(string[] results)
        {
            if (results.Length == 0)
                return string.Empty;
            if (results.Length == 1)
                return results[0];

            // The first response stays as the root. Only the Result children of the later
            // responses are appended, and their other children are dropped.
            XElement result = XElement.Parse(results[0]);
            result.Add(results.Skip(1).SelectMany(r => XElement.Parse(r).Elements().Where(e => e.Name.LocalName == "Result")));
            return result.ToString();
        }

        private string GenerateCAML(DataTable table, DataRow[] changedRows, ListData list, Dictionary<string, DataRow> rowMap, bool moderate, ref int nextMethodID)
        {
            Dictionary<string, FieldData> fieldMap = list.Fields.ToDictionary(f => f.Name);
            StringBuilder sb = new StringBuilder();
            string rootFolderClause = string.IsNullOrEmpty(Settings.RootFolder) ? string.Empty : " RootFolder=\"" + Utility.EscapeForXml(Settings.RootFolder) + "\"";
            // OnError="Continue" lets the server go on with later methods after one fails. Each
            // method then reports its own Result.
            sb.Append("<Batch OnError=\"Continue\"" + rootFolderClause + ">");

            // UI read-only columns and SpecialFields are left out of the generic field list.
            // SpecialFields are written explicitly below where they apply.
            var writableFields =
                Enumerable.Cast<DataColumn>(table.Columns).
                    Where(c => !Utility.UIReadonlyFields.Contains(c.ColumnName) && !SpecialFields.Contains(c.ColumnName)).
                    Select(c => c.ColumnName).
                    ToList();

            bool isLibrary = list.IsDocLib;
            bool hasFileLeafRef = table.Columns.Contains("FileLeafRef");
            bool hasTitle = table.Columns.Contains("Title");

            string rootFolder = list.RootFolder;
            string settingsRootFolder = Settings.RootFolder;
            // Settings.RootFolder takes precedence over the list root. A trailing slash is added
            // in either case, so both "/x/Docs" and "/x/Docs/" become "/x/Docs/".
            string folderUrl = string.IsNullOrEmpty(settingsRootFolder) ? rootFolder : settingsRootFolder;
            folderUrl = folderUrl.TrimEnd('/') + "/";

            foreach (DataRow row in changedRows)
            {
                // A deleted row's current version cannot be read, so its ID is taken from the
                // original version when one exists.
                string itemID = row.HasVersion(DataRowVersion.Original) ? row["ID", DataRowVersion.Original].ToString() : row["ID"].ToString();
                string methodID = "M" + nextMethodID;
                // The order decides the command: deletion wins over moderation, and moderation
                // wins over New or Update.
                string cmd =
                    (row.RowState == DataRowState.Deleted) ? "Delete" :
                    (moderate) ? "Moderate" :
                    (row.RowState == DataRowState.Added) ? "New" :
                    "Update";
                rowMap[methodID] = row;
                if (string.IsNullOrEmpty(itemID))
                    itemID = "New"; // for SaveListItemData
                sb.AppendFormat("<Method ID=\"{0}\" Cmd=\"{1}\">", methodID, cmd);
                AddFieldElement(sb, "ID", itemID);

                // For a new row every writable field is sent, except those in
                // Utility.RequiredFields.
                if (row.RowState == DataRowState.Added)
                {
                    foreach (string fieldName in writableFields)
                    {
                        if (Utility.RequiredFields.Contains(fieldName))
                        {
                            // continue
                        }
                        else
                        {
                            string fieldValue = GetColumnValue(row, fieldName, fieldMap);
                            AddFieldElement(sb, fieldName, fieldValue);
                        }
                    }
                    string fsObjType = Utility.ParseLookupValue(row["FSObjType"].ToString());
                    // A new folder also needs FileRef. Its name comes from FileLeafRef, or from
                    // Title when that is empty. For example, "/x/Docs/" and the title Reports give
                    // "/x/Docs/Reports".
                    if ("1".Equals(fsObjType))
                    { // folder
                        AddFieldElement(sb, "FSObjType", "1");
                        string baseName = string.Empty;
                        if (hasFileLeafRef)
                            baseName = Utility.ParseLookupValue(row["FileLeafRef"].ToString());
                        if (string.IsNullOrEmpty(baseName) && hasTitle)
                            baseName = row["Title"].ToString();
                        AddFieldElement(sb, "FileRef", folderUrl + baseName);
                    }
                }
                else
                {
                    // This branch handles Modified and Deleted rows. Only for a modified row does
                    // the original FSObjType tell whether the item was a folder.
                    bool oldIsFolder = false;
                    if (row.RowState == DataRowState.Modified)
                    {
                        string fsObjType = Utility.ParseLookupValue(row["FSObjType", DataRowVersion.Original].ToString());
                        oldIsFolder = "1".Equals(fsObjType);
                    }
                    if (isLibrary || oldIsFolder)
                    {
                        // The original FileRef identifies the file or folder even when the current
                        // row renames it.
                        string filePath = Utility.ParseLookupValue(row["FileRef", DataRowVersion.Original].ToString());
                        if (!filePath.StartsWith("/"))
                            filePath = "/" + filePath;
                        AddFieldElement(sb, "FileRef", filePath);
                    }
                    if (row.RowState == DataRowState.Modified)
                    {
                        if ((isLibrary || oldIsFolder) && hasFileLeafRef)
                        {
                            // A changed FileLeafRef is sent as BaseName with the extension
                            // removed, which renames the item.
                            if (!row["FileLeafRef", DataRowVersion.Original].Equals(row["FileLeafRef"]))
                            {
                                AddFieldElement(sb, "BaseName", Utility.GetFileNameWOExt(Utility.ParseLookupValue(row["FileLeafRef"].ToString())));
                                if (oldIsFolder)
                                    AddFieldElement(sb, "FSObjType", "1");
                            }
                        }
                        if (!DBNull.Value.Equals(row["_ModerationStatus"]))
                            AddFieldElement(sb, "_ModerationStatus", row["_ModerationStatus"].ToString());
                        if (!DBNull.Value.Equals(row["_Level"]))
                            AddFieldElement(sb, "_Level", row["_Level"].ToString());
                        // owshiddenversion is always sent with an update, unlike the two optional
                        // fields above.
                        AddFieldElement(sb, "owshiddenversion", row["owshiddenversion"].ToString());
                        // Only fields whose formatted current value differs from the formatted
                        // original are sent. Because both sides go through GetColumnValue, the
                        // comparison is of text and not of the stored objects.
                        foreach (string fieldName in writableFields)
                        {
                            string fieldValue = GetColumnValue(row, fieldName, fieldMap);
                            if (!fieldValue.Equals(GetColumnValue(row, fieldName, fieldMap, DataRowVersion.Original)))
                                AddFieldElement(sb, fieldName, fieldValue);
                        }
                    }
                }
                sb.Append("</Method>");
                // The counter is passed by ref, so the next chunk continues the numbering.
                nextMethodID++;
            }
            sb.Append("</Batch>");

            return sb.ToString();
        }

        /// <summary>
        /// Resync result from server
        /// </summary>
        /// <param name="rowMap"></param>
        private void ResyncAfterUpdate(string result, ListData list, Dictionary<string, DataRow> rowMap)
        {
            XDocument docResult = XDocument.Parse(result);
            bool resyncAfterUpdate = Settings.ResyncAfterUpdate;
            var resyncRowElements = new List<XElement>();
            var itemIDResyncRowMap = new Dictionary<string, DataRow>();

            foreach (XElement resultNode in docResult.Root.Elements().Where(e => e.Name.LocalName == "Result"))
            {
                // Only the part before the first comma of the Result ID is used. For example,
                // "M3,New" gives "M3", which is the key written into rowMap.
                string id = resultNode.Attribute("ID").Value.Split(',')[0];
                // ErrorCode is read as hex after an optional "0x" prefix, so "0x00000000" counts
                // as success. Results whose code cannot be parsed, or whose method ID is unknown,
                // leave their row untouched.
                string errorCode = resultNode.Elements().Where(e => e.Name.LocalName == "ErrorCode").First().Value;
                if (errorCode.StartsWith("0x"))
                    errorCode = errorCode.Substring(2);
                long errorCodeVal;
                if (!long.TryParse(errorCode, System.Globalization.NumberStyles.HexNumber, CultureInfo.InvariantCulture, out errorCodeVal))
                    continue;
                if (!rowMap.ContainsKey(id))
                    continue;
                DataRow row = rowMap[id];
                if (errorCodeVal == 0L)
                { // success
                    if (row.RowState == DataRowState.Added || resyncAfterUpdate)
                    {
                        XElement newRowElement = resultNode.Elements().Where(e => e.Name.LocalName == "row").FirstOrDefault();
                        if (newRowElement != null && newRowElement.Attribute("ows_ID") != null)
                        {
                            // A new row takes the server-assigned ID from ows_ID before it is used
                            // as the resync key.
                            if (row.RowState == DataRowState.Added)
                                row["ID"] = newRowElement.Attribute("ows_ID").Value;
                            if (resyncAfterUpdate)
                            {
                                itemIDResyncRowMap[row["ID"].ToString()] = row;
                                resyncRowElements.Add(newRowElement);
                            }
                        }
                    }
                    row.ClearErrors();
                    // For a deleted row, AcceptChanges removes it from the table for good.
                    row.AcceptChanges();
                }
                else
                {
                    if (row.RowState == DataRowState.Deleted)
                        row.RejectChanges();
                    row.RowError = resultNode.Value;
                }
            }

            if (!resyncAfterUpdate) return;

            // Builds rows from the returned row elements, using the view fields plus the required
            // fields. Each built row is then copied by column position into the local row with the
            // same ID.
            DataTable resyncTable = WscHelper.Current.GetTableFromRowElements(list, resyncRowElements, Utility.GetViewFieldWithRequired(Settings.ViewFields, list.IsDocLib));
            foreach (DataRow resyncRow in resyncTable.Rows)
            {
                string resyncID = resyncRow["ID"].ToString();
                if (!itemIDResyncRowMap.ContainsKey(resyncID))
                    continue;
                DataRow row = itemIDResyncRowMap[resyncID];
                row.ItemArray = resyncRow.ItemArray;
                row.AcceptChanges();
            }
        }

        /// <summary>
        /// Reloads the given rows by ID in chunks of NUMBER_BATCH_ITEMS. Each chunk is fetched with
        /// a cloned Settings, so the shared query and scope stay the same.
        /// </summary>
        protected void ApplyResyncChanges(ListData list, List<DataRow> resyncRows)
        {
            foreach (DataRow[] rowGroup in Utility.SplitInChunks(resyncRows.ToArray(), NUMBER_BATCH_ITEMS))
            {
                string query = Utility.GetQueryByIDs(rowGroup.Select(r => r["ID"].ToString()).ToList());
                GridViewDataSourceSettings newSettings = Settings.Clone();
                newSettings.Query = query;
                // RecursiveAll makes items in subfolders match the ID query as well.
                newSettings.ViewScope = ViewScope.RecursiveAll; // so that all items would be found
                newSettings.RootFolder = null; // we must supress root folder, as we are granted view to files with desired IDs, but possibly not their parent folder 
                DataTable resyncTable = WscHelper.Current.GetListItemData(newSettings, list, Guid.Empty, true);
                // Indexes the fetched rows by ID. ToDictionary throws if the same ID comes back
                // twice.
                var itemIDRowMap = Enumerable.Cast<DataRow>(resyncTable.Rows).ToDictionary(dr => dr["ID"].ToString());
                foreach (DataRow row in rowGroup)
                {
                    string itemID = row["ID"].ToString();
                    if (itemIDRowMap.ContainsKey(itemID))
                    {
                        row.ItemArray = itemIDRowMap[itemID].ItemArray;
                    }
                    // Rows that were not returned are still accepted, so they keep their local
                    // values with no pending changes.
                    row.AcceptChanges();
                }
            }
        }

        /// <summary>
        /// Escapes both the field name and the value before putting them into the Batch XML.
        /// </summary>
        private void AddFieldElement(StringBuilder sb, string name, string value)
        {
            sb.AppendFormat("<Field Name=\"{0}\">{1}</Field>",
                Utility.EscapeForXml(name), Utility.EscapeForXml(value));
        }

        private string GetColumnValue(DataRow row, string columnName, Dictionary<string, FieldData> fieldMap)
        {
            return GetColumnValue(row, columnName, fieldMap, DataRowVersion.Current);
        }

        /// <summary>
        /// Formats a value the way the batch expects. Date fields and datetime columns use the
        /// pattern yyyy-MM-ddTHH:mm:ssZ. Strings are parsed with the invariant culture first, and
        /// strings that fail to parse are returned unchanged. Doubles and ints use the invariant
        /// culture, so 2.5 is always written as "2.5". DBNull becomes an empty string.
        /// </summary>
        private string GetColumnValue(DataRow row, string columnName, Dictionary<string, FieldData> fieldMap, DataRowVersion version)
        {
            DateTime dt;
            object val = row[columnName, version];
            string str = val.ToString();
            // Every column passed in must be a list field, because the indexer throws for an
            // unknown name.
            var field = fieldMap[columnName];
            if (field.FieldType == FieldType.DateTime ||
                (field.ColName != null && field.ColName.StartsWith("datetime")))
            {
                if (val is DateTime)
                    dt = (DateTime)val;
                else if (val is string)
                {
                    if (DateTime.TryParse(str, CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out dt))
                    {
                        // continue
                    }
                    else
                    {
                        return str;
                    }
                }
                else
                {
                    return str;
                }
                return dt.ToString("yyyy-MM-ddTHH:mm:ssZ", CultureInfo.InvariantCulture);
            }
            else if (val is double) return ((double)val).ToString(CultureInfo.InvariantCulture);
            else if (val is int) return ((int)val).ToString(CultureInfo.InvariantCulture);
            return str;
        }

        /// <summary>
        /// Filter out unsupported fields, expands computed fields
        /// </summary>
        /// <param name="viewFields"></param>
        /// <returns></returns>
        private List<string> FixViewFieldSchema(ListData listData, List<string> viewFields)
        {
            if (viewFields == null)
                viewFields = new List<string>();

            var fieldMap = listData.Fields.ToDictionary(f => f.Name);

            // We need a set to avoid duplicate fields, such as FileRef and FileRef.Name which would result in a page error
            List<string> newViewFields = new List<string>(); 
            var newViewFieldSet = new HashSet<string>();
            foreach (var viewField in viewFields)
            {
                string lookupField = viewField;
                // The loop also stops when the resolved name is already in the set, which keeps
                // duplicates out.
                while (!newViewFieldSet.Contains(lookupField))
                {
                    FieldData field = fieldMap.ContainsKey(lookupField) ? fieldMap[lookupField] : null;
                    if (field == null) break;
                    if (!(field.FieldType == FieldType.Computed))
                    {
                        if (IsFieldTypeNotAllowed(field))
                        {
                            // do not add
                        }
                        else
                        {
                            newViewFields.Add(lookupField);
                            newViewFieldSet.Add(lookupField);
                        }
                        break;
                    }
                    else if (field.FieldRefs != null && field.FieldRefs.Count > 0)
                    {
                        // For example, a computed field whose first FieldRef is Title adds Title.
                        lookupField = field.FieldRefs[0];
                        continue;
                    }
                    else break;
                }
            }
            return newViewFields;
        }

        /// <summary>
        /// Some fields are already created, or cannot be used in SaveListItemData
        /// </summary>
        protected static readonly HashSet<string> SpecialFields = new HashSet<string>() { "FileLeafRef", "BaseName", "_ModerationStatus", "_Level", "owshiddenversion" };

        /// <summary>
        /// Only Calculated fields are rejected. Computed fields never reach this check because they
        /// are expanded first.
        /// </summary>
        private bool IsFieldTypeNotAllowed(FieldData fieldData)
        {
            return (fieldData.FieldType == FieldType.Calculated);
        }
    }
}
