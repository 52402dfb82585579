/*
 * Loads one SharePoint list into a DataTable through a site data query and writes edits,
 * deletions, moderation and check-in or check-out actions back to it. Every operation runs inside
 * OpenUseList, which supplies the web and the list. Edits follow GetData, then user changes, then
 * ApplyDataChanges and UpdateItems. UpdateItems turns the changed rows into CAML batch methods,
 * sends them in chunks through ProcessBatchData, merges the XML replies and passes them to
 * ResyncAfterUpdate. That step marks each row saved or failed, and can re-read the saved rows from
 * the server. Settings is shared state: GetData fills in its view, fields, query and root folder,
 * and later queries read them back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Reflection;
using Microsoft.SharePoint;
using System.Xml.Linq;

namespace ListItemEditor
{
    #region GridViewDataSourceSiteData

    public class GridViewDataSourceSiteData : IGridViewDataSource
    {
        /// <summary>
        /// Rows per ProcessBatchData call in UpdateItems; 2,500 changed rows go as three batches of
        /// 1000, 1000 and 500.
        /// </summary>
        protected const int NUMBER_BATCH_ITEMS_UPDATE = 1000;
        /// <summary>
        /// Rows per re-query in ApplyResyncChanges; each chunk becomes one query whose filter lists
        /// every ID in it, so 450 rows need three queries of 200, 200 and 50.
        /// </summary>
        protected const int NUMBER_BATCH_ITEMS_RESYNC = 200;

        /// <summary>
        /// Caches each list field's value type by internal name, so GetColumnValue can tell date
        /// columns from the rest without looking up fields for every row.
        /// </summary>
        protected class ListContext
        {
            private Dictionary<string, Type> _fieldValueTypeMap = new Dictionary<string, Type>();

            public ListContext(SPList list)
            {
                // A later field with the same internal name overwrites the earlier entry instead
                // of throwing.
                foreach (SPField field in list.Fields)
                    _fieldValueTypeMap[field.InternalName] = field.FieldValueType;
            }

            /// <summary>
            /// Returns null for names the list does not have, and GetColumnValue then treats the
            /// value as non-date.
            /// </summary>
            public Type GetFieldValueType(string fieldName)
            {
                if (_fieldValueTypeMap.ContainsKey(fieldName))
                    return _fieldValueTypeMap[fieldName];
                else
                    return null;
            }
        }

        /// <summary>
        /// Lazily filled cache for the reflected property returned by EventFiringDisabled.
        /// </summary>
        protected static PropertyInfo _eventFiringDisabled;
        /// <summary>
        /// Columns that GenerateCAMLMethods leaves out of its generic per-field loop, because it
        /// writes file name, moderation status, level and version through their own dedicated
        /// SetVar names.
        /// </summary>
        protected static readonly HashSet<string> SpecialFields =
            new HashSet<string>()
            { 
                "FileLeafRef", "owsnewfileref", "owshiddenmodstatus", "owsitemlevel",
                "owshiddenversion"
            };

        protected static PropertyInfo EventFiringDisabled
        {
            get
            {
                if (_eventFiringDisabled == null)
                {
                    // Reads a static non-public property of SPEventManager by reflection;
                    // DisableEventFiring sets it to true before a batch update, and
                    // EnableEventFiring sets it back.
                    _eventFiringDisabled = Assembly.GetAssembly(typeof(SPWeb)).GetType("Microsoft.SharePoint.SPEventManager").GetProperty("EventFiringDisabled", BindingFlags.Static | BindingFlags.NonPublic);
                }
                return _eventFiringDisabled;
            }
        }

        public GridViewDataSourceSettings Settings
        {
            get;
            set;
        }

        #region Extracting rows

        /// <summary>
        /// Picks the named view, or the default view, whose title is then saved into Settings. It
        /// fills empty ViewFields and a null Query from that view, cleans the field list and
        /// resolves the root folder before querying. Because these results are written back into
        /// Settings, a second call reuses them instead of the view's values.
        /// </summary>
        public virtual DataTable GetData()
        {
            DataTable table = null;
            OpenUseList(delegate(SPWeb web, SPList list)
            {
                SPView view = null;
                if (!string.IsNullOrEmpty(Settings.ViewName))
                    view = list.Views[Settings.ViewName];
                else
                {
                    view = list.DefaultView;
                    Settings.ViewName = view.Title; // We can store default view's name
                }

                if(Settings.ViewFields == null || Settings.ViewFields.Count == 0)
                    Settings.ViewFields = GetViewFieldsFromView(view);

                if (Settings.Query == null)
                    Settings.Query = view.Query;
                // Runs even when ViewFields already came from Settings, so unknown, computed and
                // disallowed fields chosen elsewhere are also replaced or dropped.
                Settings.ViewFields = FixViewFieldSchema(list, Settings.ViewFields);

                Settings.RootFolder = GetEffectiveRootFolder(Settings);

                table = InternalGetDataTable(web, list);
            });

            // Marks every loaded row Unchanged, so ApplyDataChanges later sees only the edits made
            // after loading.
            table.AcceptChanges();
            return table;
        }
        
        #endregion

        #region Applying changes

        public virtual void ApplyDataChanges(DataTable table)
        {
            // Unchanged and detached rows are skipped; when nothing remains, no list is opened.
            DataRow[] changedRows = table.Select(null, null, DataViewRowState.Added | DataViewRowState.Deleted | DataViewRowState.ModifiedCurrent);
            if (changedRows.Length == 0) return;

            UpdateItems(table, changedRows, false);
        }

        /// <summary>
        /// Applies one check-out or check-in action to the file behind each row. A failing row gets
        /// the exception message as its RowError and the loop moves on. Rows that succeeded are
        /// re-read from the list so their values are refreshed.
        /// </summary>
        public virtual void CheckOutInFiles(List<DataRow> selectedRows, CheckOutAction checkOutAction)
        {
            if (selectedRows == null || selectedRows.Count == 0) return;

            OpenUseList(delegate(SPWeb web, SPList list)
            {
                List<DataRow> resyncRows = new List<DataRow>();
                foreach (DataRow row in selectedRows)
                {
                    try
                    {
                        // The path is taken from FileRef through Utility.ParseLookupValue and
                        // given a leading slash before GetFile resolves it.
                        string fileUrl = Utility.ParseLookupValue(row["FileRef"].ToString());
                        if (!fileUrl.StartsWith("/")) fileUrl = "/" + fileUrl;
                        SPFile file = web.GetFile(fileUrl);

                        switch (checkOutAction)
                        {
                            case CheckOutAction.CheckOut:
                                file.CheckOut();
                                break;
                            case CheckOutAction.UndoCheckOut:
                                file.UndoCheckOut();
                                break;
                            case CheckOutAction.CheckInMinor:
                                // Every check-in passes an empty comment.
                                file.CheckIn(string.Empty, SPCheckinType.MinorCheckIn);
                                break;
                            case CheckOutAction.CheckInMajor:
                                file.CheckIn(string.Empty, SPCheckinType.MajorCheckIn);
                                break;
                            case CheckOutAction.CheckInOverwrite:
                                file.CheckIn(string.Empty, SPCheckinType.OverwriteCheckIn);
                                break;
                        }

                        row.ClearErrors();
                        resyncRows.Add(row);
                    }
                    catch (Exception exc)
                    {
                        row.RowError = exc.Message;
                    }
                }

                // Unlike ResyncAfterUpdate, this refresh does not depend on
                // Settings.ResyncAfterUpdate.
                ApplyResyncChanges(web, list, resyncRows);
            });
        }

        /// <summary>
        /// Sets the requested status on every selected row and sends the rows through UpdateItems
        /// in moderate mode, so each method's command becomes Moderate unless the row is deleted.
        /// The batch takes its DataTable from the first row, so all rows are expected to share one
        /// table.
        /// </summary>
        public void Moderate(List<DataRow> selectedRows, ModerationStatus moderationStatus)
        {
            if (selectedRows == null || selectedRows.Count == 0) return;

            foreach (DataRow r in selectedRows)
                r["_ModerationStatus"] = (int)moderationStatus;
            UpdateItems(selectedRows[0].Table, selectedRows.ToArray(), true);
        }

        /// <summary>
        /// Subclasses can return a server-relative folder URL. Null means new folders are placed
        /// under the list's own root folder and no RootFolder variable is sent.
        /// </summary>
        protected virtual string GetEffectiveRootFolder(GridViewDataSourceSettings settings)
        {
            return null;
        }

        /// <summary>
        /// Builds a site data query limited to this one list by its GUID in braces. An empty Query
        /// and a RowLimit of 0 leave the query's defaults in place. View fields are merged with the
        /// required ones for the list kind, and WebId and ListId columns are removed when present.
        /// </summary>
        protected virtual DataTable InternalGetDataTable(SPWeb web, SPList list)
        {
            SPSiteDataQuery siteDataQuery = new SPSiteDataQuery();
            if (!string.IsNullOrEmpty(Settings.Query))
                siteDataQuery.Query = Settings.Query;
            if (Settings.RowLimit != 0)
                siteDataQuery.RowLimit = Settings.RowLimit;

            List<string> viewFields = GetEffectiveViewFields(list is SPDocumentLibrary);
            if (viewFields != null && viewFields.Count > 0) siteDataQuery.ViewFields = FormatViewFields(viewFields);

            siteDataQuery.Lists = string.Format("<Lists><List ID=\"{0}\" /></Lists>", list.ID.ToString("B"));

            DataTable table = web.GetSiteData(siteDataQuery);
            if (table.Columns.Contains("WebId")) table.Columns.Remove("WebId");
            if (table.Columns.Contains("ListId")) table.Columns.Remove("ListId");

            return table;
        }

        /// <summary>
        /// Calculated fields and lookups that allow several values are dropped by
        /// FixViewFieldSchema; overriding this changes which columns can be loaded.
        /// </summary>
        protected virtual bool IsFieldTypeNotAllowed(SPField field)
        {
            return field is SPFieldCalculated ||
                (field is SPFieldLookup && ((SPFieldLookup)field).AllowMultipleValues);
        }

        #endregion

        #region Update methods

        #region UpdateItems

        /// <summary>
        /// Sends the rows in chunks of NUMBER_BATCH_ITEMS_UPDATE. nextMethodID is passed by ref, so
        /// method IDs keep counting across chunks. With 2,500 rows the second chunk starts at
        /// M1000, which lets rowMap match every merged result to its row. If events are suppressed,
        /// firing is switched back on in finally even when a batch throws.
        /// </summary>
        protected void UpdateItems(DataTable table, DataRow[] selectedRows, bool moderate)
        {
            OpenUseList(delegate(SPWeb web, SPList list)
            {
                try
                {
                    if (Settings.SuppressEvents)
                        DisableEventFiring();

                    Dictionary<string, DataRow> rowMap = new Dictionary<string, DataRow>();
                    int nextMethodID = 0;
                    List<string> results = new List<string>();
                    DataRow[][] params_chunk = Utility.SplitInChunks(selectedRows, NUMBER_BATCH_ITEMS_UPDATE);
                    for (int i = 0; i < params_chunk.Length; ++i)
                    {
                        DataRow[] rows = params_chunk[i];

                        string caml = GenerateCAML(list, table, rows, rowMap, moderate, ref nextMethodID);
                        string result = web.ProcessBatchData(caml);
                        results.Add(result);
                    }

                    ResyncAfterUpdate(web, list, MergeResultXMLs(results.ToArray()), rowMap);
                }
                finally
                {
                    if (Settings.SuppressEvents)
                        EnableEventFiring();
                }
            });
        }

        /// <summary>
        /// The param_chunk queries have no common aggregation node. We need to put them together
        /// in a common parent tag.
        /// Also if any param_chunk query returned no results, it will contain no children too.
        /// In this case we need to make sure we do not append empty documents to the final merged XML.
        /// </summary>
        protected string MergeResultXMLs(string[] results)
        {
            if (results.Length == 0) return string.Empty;
            else if (results.Length == 1) return results[0];

            // With several replies, the first reply's root is kept and only the Result children of
            // the others are appended to it, so a reply without Result elements adds nothing.
            XElement responseDoc = XElement.Parse(results[0]);
            responseDoc.Add(results.Skip(1).SelectMany(r => XElement.Parse(r).Elements("Result")));
            return responseDoc.ToString();
        }

        /// <summary>
        /// Matches each Result element to its row through the method ID in its ID attribute; IDs
        /// missing from rowMap are ignored. On Code "0" the row is accepted, which removes a
        /// deleted row from the table. Any other code puts the Result text into RowError.
        /// </summary>
        protected void ResyncAfterUpdate(SPWeb web, SPList list, string result, Dictionary<string, DataRow> rowMap)
        {
            XDocument doc = XDocument.Parse(result);
            List<DataRow> resyncRows = new List<DataRow>();
            foreach (XElement el in doc.Root.Elements().Where(e => e.Name == "Result"))
            {
                string rowID = el.Attribute("ID").Value;
                string resultCode = el.Attribute("Code").Value;
                if (!rowMap.ContainsKey(rowID)) continue;

                DataRow row = rowMap[rowID];

                if (resultCode == "0")
                {
                    if (row.RowState == DataRowState.Added)
                    {
                        // A new row takes its list item ID from the Result's ID child. Only rows
                        // that received one are queued for re-reading.
                        XElement id = el.Elements().Where(e => e.Name == "ID").FirstOrDefault();
                        if (id != null)
                        {
                            int value = int.Parse(id.Value);
                            row["ID"] = value;
                            resyncRows.Add(row);
                        }
                        // A new item is assumed to start at version 1, whether or not an ID child
                        // came back.
                        row["owshiddenversion"] = 1;
                    }
                    else if (row.RowState == DataRowState.Modified)
                    {
                        resyncRows.Add(row);
                        string hiddenVersionValue = row["owshiddenversion"].ToString();
                        int hidden_version = 0;
                        if (int.TryParse(hiddenVersionValue, out hidden_version))
                        {
                            // The local version follows the server after a save, e.g. 3 becomes 4;
                            // a non-numeric value is left as it is.
                            row["owshiddenversion"] = hidden_version + 1;
                        }
                    }
                    row.ClearErrors();
                    row.AcceptChanges();
                }
                else
                {
                    // RejectChanges brings a failed deleted row back so it shows with its error.
                    // Failed added and edited rows keep their values.
                    if (row.RowState == DataRowState.Deleted) row.RejectChanges();
                    row.RowError = el.Value;
                }
            }

            // With ResyncAfterUpdate off, saved rows keep the values typed locally rather than
            // values re-read from the server.
            if (!Settings.ResyncAfterUpdate || resyncRows.Count == 0) return;

            ApplyResyncChanges(web, list, resyncRows);
        }

        /// <summary>
        /// Re-reads rows by ID in chunks of NUMBER_BATCH_ITEMS_RESYNC and copies the server values
        /// over each local row. InternalGetDataTable reads the Settings property, so a clone with
        /// an ID query, recursive scope and no root folder is swapped in for the call. The original
        /// settings are restored in finally. Rows whose ID is missing from the reply keep their
        /// values, and every row in the chunk is accepted either way.
        /// </summary>
        protected void ApplyResyncChanges(SPWeb web, SPList list, List<DataRow> resyncRows)
        {
            DataRow[][] rows_chunks = Utility.SplitInChunks(resyncRows.ToArray(), NUMBER_BATCH_ITEMS_RESYNC);
            for (int i = 0; i < rows_chunks.Length; ++i )
            {
                var rows_chunk = rows_chunks[i];
                string query = Utility.GetQueryByIDs((from r in rows_chunk
                                                      select r["ID"].ToString()).ToList());

                // Create effective settings for the resync query
                // These might differ from the effective settings for the view source
                GridViewDataSourceSettings settings = Settings;
                GridViewDataSourceSettings effectiveSettings = Settings.Clone();
                effectiveSettings.Query = query;
                effectiveSettings.ViewScope = ViewScope.RecursiveAll;
                effectiveSettings.RootFolder = null;

                DataTable resyncTable;
                try
                {
                    Settings = effectiveSettings;
                    resyncTable = InternalGetDataTable(web, list);
                }
                finally
                {
                    Settings = settings;
                }

                // Keys are the ID strings; ToDictionary throws if the reply holds the same ID
                // twice.
                Dictionary<string, DataRow> pkMap = resyncTable.Rows.Cast<DataRow>().ToDictionary(r => r["ID"].ToString());
                foreach (DataRow oldRow in rows_chunk)
                {
                    string pk = oldRow["ID"].ToString();
                    if (pkMap.ContainsKey(pk))
                    {
                        // ItemArray copies all columns by position, so the resync table's columns
                        // must line up with the grid table's. Both come from InternalGetDataTable
                        // with the same view fields.
                        oldRow.ItemArray = pkMap[pk].ItemArray;
                    }
                    oldRow.AcceptChanges();
                }
            }
        }

        #endregion

        #region CAML generation

        /// <summary>
        /// Generate the batch query for insert/update/delete items.        
        /// </summary>
        /// <param name="rowMap">Will contain the map of method IDs and query rows</param>
        protected string GenerateCAML(SPList list, DataTable table, DataRow[] changedRows, 
            Dictionary<string, DataRow> rowMap, bool moderate, ref int nextMethodID)
        {
            // OnError="Continue" lets the batch keep running after a failing method, and that
            // method gets an error Result. A new ListContext is built for each batch.
            StringBuilder sb = new StringBuilder();
            sb.Append("<?xml version=\"1.0\" encoding=\"UTF-8\"?>\r\n");
            sb.Append("<ows:Batch OnError=\"Continue\">");

            ListContext listContext = new ListContext(list);
            foreach (string method in GenerateCAMLMethods(list, listContext, table, 
                changedRows, rowMap, moderate, ref nextMethodID))
                sb.Append(method);

            sb.Append("</ows:Batch>");

            return sb.ToString();
        }

        /// <summary>
        /// Builds one Method element per row, records its method ID in rowMap and advances
        /// nextMethodID once per row. Column values go through AddSetVarField, skipping
        /// UI-read-only and special columns. File path, rename, moderation, level and version
        /// travel as plain SetVars.
        /// </summary>
        protected List<string> GenerateCAMLMethods(SPList list, ListContext listContext, DataTable table, 
            DataRow[] changedRows, Dictionary<string, DataRow> rowMap, bool moderate, ref int nextMethodID)
        {
            string listID = list.ID.ToString();

            List<string> result = new List<string>();

            List<string> viewFields = table.Columns.Cast<DataColumn>()
                .Where(c => !Utility.UIReadonlyFields.Contains(c.ColumnName) && !SpecialFields.Contains(c.ColumnName))
                .Select(c => c.ColumnName)
                .ToList();

            bool isLibrary = list is SPDocumentLibrary;
            bool hasFileNameColumn = table.Columns.Contains("FileLeafRef");
            bool hasTitleColumn = table.Columns.Contains("Title");

            string webAppRelativeUrl = list.ParentWeb.ServerRelativeUrl;
            // For example, web "/sites/a/" and root folder "Lists/Tasks" give
            // "/sites/a/Lists/Tasks". A subclass root folder replaces this, and the trailing slash
            // is ensured for building folder paths.
            string listRootFolder = webAppRelativeUrl.TrimEnd('/') + '/' + list.RootFolder.Url.Trim('/');
            string settingsRootFolder = GetEffectiveRootFolder(Settings);
            string absoluteRootFolderUrl = string.IsNullOrEmpty(settingsRootFolder) ? listRootFolder : settingsRootFolder;
            string absoluteRootFolderUrlWithSlash = absoluteRootFolderUrl.TrimEnd('/') + '/';
            
            foreach (DataRow row in changedRows)
            {
                StringBuilder methodSB = new StringBuilder();

                // A deleted row has no current version, so the original ID is read whenever one
                // exists. Added rows have only a current version, and their empty ID becomes
                // "New".
                string id = row.HasVersion(DataRowVersion.Original) ? row["ID", DataRowVersion.Original].ToString() : row["ID"].ToString();
                string methodID = "M" + nextMethodID;
                rowMap[methodID] = row;

                // Delete takes precedence; otherwise moderate mode sends Moderate and ordinary
                // edits send Save.
                string command = row.RowState == DataRowState.Deleted ? "Delete" : moderate ? "Moderate" : "Save";
                if (string.IsNullOrEmpty(id)) id = "New";

                methodSB.Append("<Method ID=\"" + methodID + "\"><SetList>" + listID + "</SetList>");
                AddSetVar(methodSB, "Cmd", command);
                AddSetVar(methodSB, "ID", id);

                #region Insert-specific changes

                if (row.RowState == DataRowState.Added)
                {
                    // New rows send every editable column, empty ones included, except those in
                    // Utility.RequiredFields.
                    foreach (string fieldName in viewFields)
                    {
                        if(Utility.RequiredFields.Contains(fieldName)) continue; // Do not add required fields that are not UI visible
                        string changedValue = GetColumnValue(row, fieldName, listContext);
                        AddSetVarField(methodSB, fieldName, changedValue);
                    }

                    if (!string.IsNullOrEmpty(settingsRootFolder))
                        AddSetVar(methodSB, "RootFolder", settingsRootFolder);

                    // An FSObjType of "1" creates a folder; any other value creates a plain item.
                    string hidden_fsobjtype = Utility.ParseLookupValue(row["FSObjType"].ToString());
                    if ("1".Equals(hidden_fsobjtype))
                    {
                        // Folder
                        AddSetVar(methodSB, "Type", "1");
                        // FileLeafRef cannot be null so we fill in Title instead to create this folder
                        string fileRefCandidate = string.Empty;
                        if (hasFileNameColumn)
                            fileRefCandidate = Utility.ParseLookupValue(row["FileLeafRef"].ToString());
                        if (string.IsNullOrEmpty(fileRefCandidate) && hasTitleColumn)
                            fileRefCandidate = row["Title"].ToString();
                        // For example, root "/sites/a/Lists/Tasks/" and name "Reports" give
                        // "/sites/a/Lists/Tasks/Reports".
                        AddSetVar(methodSB, "owsfileref", absoluteRootFolderUrlWithSlash + fileRefCandidate);
                    }
                }
                #endregion

                else
                {
                    // Folder status comes from the original FSObjType and is only checked for
                    // modified rows, so a deleted row is never treated as a folder here.
                    bool isFolder = false;
                    if (row.RowState == DataRowState.Modified)
                    {
                        string hidden_fsobjtype = Utility.ParseLookupValue(row["FSObjType", DataRowVersion.Original].ToString());
                        isFolder = "1".Equals(hidden_fsobjtype);
                    }

                    if (isLibrary || isFolder)
                    {
                        // Library items and folders are addressed by their original
                        // server-relative path, so a renamed item is still found under its old
                        // name.
                        string filename = Utility.ParseLookupValue(row["FileRef", DataRowVersion.Original].ToString());
                        if (!filename.StartsWith("/")) filename = "/" + filename;
                        AddSetVar(methodSB, "owsfileref", filename);
                    }
                    if (row.RowState == DataRowState.Modified)
                    {
                        if ((isLibrary || isFolder) && hasFileNameColumn && 
                            !row["FileLeafRef", DataRowVersion.Original].Equals(row["FileLeafRef"]))
                        {
                            // Sent only when the name differs from the original, after passing
                            // through Utility.GetFileNameWOExt; folders also resend Type 1.
                            AddSetVar(methodSB, "owsnewfileref", Utility.GetFileNameWOExt(Utility.ParseLookupValue(row["FileLeafRef"].ToString())));
                            if(isFolder) AddSetVar(methodSB, "Type", "1");
                        }

                        // Both the original status, as owshiddenmodstatus, and the new one are
                        // sent; a null new status sends neither.
                        if (!DBNull.Value.Equals(row["_ModerationStatus"]))
                        {
                            AddSetVar(methodSB, "owshiddenmodstatus", row["_ModerationStatus", DataRowVersion.Original].ToString());
                            AddSetVarField(methodSB, "_ModerationStatus", row["_ModerationStatus"].ToString());
                        }
                        if (!DBNull.Value.Equals(row["_Level"]))
                        {
                            AddSetVar(methodSB, "owsitemlevel", row["_Level", DataRowVersion.Original].ToString());
                            AddSetVar(methodSB, "_Level", row["_Level"].ToString());
                        }

                        // The version the row was loaded with goes with every update, and
                        // ResyncAfterUpdate raises the local copy by one on success.
                        AddSetVar(methodSB, "owshiddenversion", row["owshiddenversion"].ToString());

                        foreach (string fieldName in viewFields)
                        {
                            string changedValue = GetColumnValue(row, fieldName, listContext);
                            // Values are compared as formatted strings, so a column edited back to
                            // its original value is not sent.
                            if (!changedValue.Equals(GetColumnValue(row, fieldName, listContext, DataRowVersion.Original)))
                                AddSetVarField(methodSB, fieldName, changedValue);
                        }
                    }
                }

                methodSB.Append("</Method>");

                result.Add(methodSB.ToString());
                nextMethodID++;
            }
            return result;
        }

        protected void AddSetVar(StringBuilder sb, string name, string value)
        {
            sb.AppendFormat("<SetVar Name=\"{0}\">{1}</SetVar>",
                Utility.EscapeForXml(name), Utility.EscapeForXml(value));
        }

        /// <summary>
        /// Name and value are both XML-escaped. Field values get the office namespace prefix, so
        /// Title becomes urn:schemas-microsoft-com:office:office#Title, while command variables use
        /// bare names.
        /// </summary>
        protected void AddSetVarField(StringBuilder sb, string name, string value)
        {
            sb.AppendFormat("<SetVar Name=\"urn:schemas-microsoft-com:office:office#{0}\">{1}</SetVar>",
                Utility.EscapeForXml(name), Utility.EscapeForXml(value));
        }

        protected string GetColumnValue(DataRow row, string columnName, ListContext context)
        {
            return GetColumnValue(row, columnName, context, DataRowVersion.Current);
        }

        /// <summary>
        /// For columns whose list field holds DateTime values, a DateTime, or a string parsable
        /// with the invariant culture, becomes yyyy-MM-ddTHH:mm:ssZ; other strings pass through
        /// unchanged. Other columns format doubles and ints in the invariant culture, so 2.5 gives
        /// "2.5" where the UI culture writes "2,5". DBNull gives an empty string.
        /// </summary>
        protected string GetColumnValue(DataRow row, string columnName, ListContext context, DataRowVersion version)
        {
            object rowValue = row[columnName, version];
            DateTime dateValue;
            string value = rowValue.ToString();
            if (context.GetFieldValueType(columnName) == typeof(DateTime))
            {
                if (rowValue is DateTime)
                {
                    dateValue = (DateTime)rowValue;
                    goto ConvertDateTime;
                }
                else
                    if (rowValue is string)
                    {
                        if (DateTime.TryParse(value, System.Globalization.CultureInfo.InvariantCulture,
                            System.Globalization.DateTimeStyles.None, out dateValue))
                            goto ConvertDateTime;
                    }
            }
            else // number
                if (rowValue is double) value = ((double)rowValue).ToString(System.Globalization.CultureInfo.InvariantCulture);
                else if (rowValue is int) value = ((int)rowValue).ToString(System.Globalization.CultureInfo.InvariantCulture);
            return value;

        ConvertDateTime:
            return dateValue.ToString("yyyy-MM-ddTHH:mm:ssZ", System.Globalization.CultureInfo.InvariantCulture); // http://www.w3.org/TR/NOTE-datetime
        }

        #endregion

        #endregion

        #region Helper methods

        /// <summary>
        /// Returns the requested fields in order, keeping each name once. Unresolvable names and
        /// disallowed types are dropped. A computed field is replaced by its first referenced
        /// field, which is then checked the same way; one without references is dropped. A computed
        /// field referring first to Title becomes Title, or vanishes if Title is already present.
        /// </summary>
        protected List<string> FixViewFieldSchema(SPList list, List<string> viewFields)
        {
            if (viewFields == null) viewFields = new List<string>();

            List<string> viewFieldsFinal = new List<string>();

            HashSet<string> viewFieldsSet = new HashSet<string>();
            for (int i = 0; i < viewFields.Count; ++i)
            {
                string fieldName = viewFields[i];
                while (!viewFieldsSet.Contains(fieldName))
                {
                    SPField field = null;
                    try
                    {
                        // Lookup errors are swallowed, so an unknown name is handled like a
                        // missing field.
                        field = list.Fields.GetFieldByInternalName(fieldName);
                    }
                    catch { }

                    if (field == null)
                        goto BreakWhile;
                    else if (field is SPFieldComputed)
                    {
                        var calc = field as SPFieldComputed;
                        if (calc.FieldReferences != null && calc.FieldReferences.Length > 0)
                        {
                            // Get first calculated field dependency as replacement
                            fieldName = calc.FieldReferences[0];
                            continue;
                        }
                        else
                            break; // We do not need this calculated field at all.
                    }
                    else if (IsFieldTypeNotAllowed(field))
                        break; // We do not need this field at all.
                    else
                    {
                        viewFieldsFinal.Add(fieldName);
                        viewFieldsSet.Add(fieldName);
                        break;
                    }
                }

            BreakWhile: continue;
            }
            return viewFieldsFinal;
        }

        protected List<string> GetEffectiveViewFields(bool isLibrary)
        {
            return Utility.GetViewFieldWithRequired(Settings.ViewFields, isLibrary);
        }

        protected List<string> GetViewFieldsFromView(SPView view)
        {
            // The schema text is wrapped in a single root so it parses even as a series of sibling
            // elements; only FieldRef elements directly under the wrapper are read.
            XDocument doc = XDocument.Parse("<r>" + view.ViewFields.SchemaXml + "</r>");
            return doc.Root.Elements().Where(el => el.Name == "FieldRef")
                .Select(el => el.Attribute("Name").Value).ToList();
        }

        protected void OpenUseList(Utility.UseList useList)
        {
            Utility.OpenUseList(Settings, useList, true); // always open top level web to create/update items
        }

        protected string FormatViewFields(List<string> viewFields)
        {
            return string.Concat(viewFields.Select(s => string.Format("<FieldRef Name='{0}' Nullable='TRUE' />", s)).ToArray());
        }

        /// <summary>
        /// UpdateItems calls these in pairs: disable before batching, enable again in its finally
        /// block.
        /// </summary>
        protected static void EnableEventFiring()
        { EventFiringDisabled.SetValue(null, false, null); }
        protected static void DisableEventFiring()
        { EventFiringDisabled.SetValue(null, true, null); }

        #endregion
    }

    #endregion
}
