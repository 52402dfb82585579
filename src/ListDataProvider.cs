/*
 * Serves list metadata, view definitions and lookup data for the grid. It opens the list through
 * Utility.OpenUseList or OpenUseWeb and runs a callback on the SPWeb and SPList. UseList turns
 * those callbacks into return values, so each public query is a single lambda, and a query whose
 * callback never runs returns its type's default. GetSpecialFieldData walks the requested columns
 * and passes lookup columns to GetLookupFieldData, which reads the lookup list through
 * GridViewDataSourceSPQuery with cloned settings. ModifyView writes view changes back, and the
 * row-status checks go to one shared ListDataProviderWebSvc instance.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Linq;
using Microsoft.SharePoint;

namespace ListItemEditor
{
    /// <summary>
    /// The object-model IListDataProvider: reads and changes lists through the Microsoft.SharePoint
    /// API, making the same decisions as ListDataProviderWebSvc.
    /// </summary>
    public class ListDataProvider : IListDataProvider
    {
        /// <summary>
        /// The check-out and moderation rules read only the row, so the web services provider's
        /// rules are used as they are; it calls no web service for them.
        /// </summary>
        private static readonly ListDataProviderWebSvc _rowRules = new ListDataProviderWebSvc();

        public bool IsDocumentLibrary(GridViewDataSourceSettings settings)
        {
            // True only when the opened list is an SPDocumentLibrary. If UseList never runs the
            // callback, the result is false, the default for bool.
            return UseList(settings, (web, list) => list is SPDocumentLibrary);
        }

        public List<string> GetListFields(GridViewDataSourceSettings settings)
        {
            // Returns internal names, not display titles, in the order the field collection yields
            // them.
            return UseList(settings, (web, list) => list.Fields.Cast<SPField>().Select(f => f.InternalName).ToList());
        }

        public List<string> GetListViews(GridViewDataSourceSettings settings)
        {
            return UseList(settings, (web, list) => list.Views.Cast<SPView>().Select(v => v.Title).ToList());
        }

        public string GetListUrl(GridViewDataSourceSettings settings)
        {
            return UseList(settings, (web, list) => web.Url.TrimEnd('/') + "/" + list.RootFolder.Url.TrimStart('/'));
        }

        public List<string> GetListNamesFromWeb(GridViewDataSourceSettings settings)
        {
            // names stays null unless OpenUseWeb runs the callback, so callers can receive null
            // rather than an empty list.
            List<string> names = null;
            Utility.OpenUseWeb(settings.WebUrl, web => names = web.Lists.Cast<SPList>().Select(l => l.Title).ToList());
            return names;
        }

        public CheckOutStatus GetCheckOutStatusFromDataRow(GridViewDataSourceSettings settings, DataRow row)
        {
            return _rowRules.GetCheckOutStatusFromDataRow(settings, row);
        }

        public ModerationStatus GetModerationStatusFromDataRow(GridViewDataSourceSettings settings, DataRow row)
        {
            return _rowRules.GetModerationStatusFromDataRow(settings, row);
        }

        /// <summary>
        /// The URLs are those ListDataProviderWebSvc.Explore builds, with this provider's list URL.
        /// </summary>
        public bool Explore(GridViewDataSourceSettings settings, ExploreType exploreType, DataRow row)
        {
            // Only Web explore uses the configured web URL; List and Folder both start from the
            // list's root URL.
            string url = exploreType == ExploreType.Web ? settings.WebUrl : GetListUrl(settings);
            // A folder is appended only when RootFolder is set; otherwise Folder explore opens the
            // list root. Trim('/') keeps one separator between the two parts.
            if (exploreType == ExploreType.Folder && !string.IsNullOrEmpty(settings.RootFolder))
                url = url.TrimEnd('/') + "/" + Utility.GetFolderListRelativePath(url, settings.RootFolder).Trim('/');
            return Utility.Explore(url, exploreType, row);
        }

        public List<SpecialFieldData> GetSpecialFieldData(GridViewDataSourceSettings settings, List<string> columnNames, bool fetchLookupData)
        {
            List<SpecialFieldData> result = new List<SpecialFieldData>();
            Utility.OpenUseList(settings, delegate(SPWeb web, SPList list)
            {
                // Document libraries use the file-name column as the link, and other lists use
                // Title.
                string linkFieldName = list is SPDocumentLibrary ? "FileLeafRef" : "Title";
                foreach (string columnName in columnNames)
                {
                    // Skips columns shown read-only and names the list lacks, so the result can be
                    // shorter than columnNames.
                    if (Utility.UIReadonlyFields.Contains(columnName) || !list.Fields.ContainsField(columnName))
                        continue;

                    SPFieldLookup lookup = list.Fields.GetFieldByInternalName(columnName) as SPFieldLookup;
                    SpecialFieldData data = lookup == null ? null : GetLookupFieldData(settings, web, lookup, fetchLookupData);
                    // Lookup data takes precedence: the link entry is made only when the column is
                    // not a lookup, or when its lookup data came back null.
                    if (data == null && columnName == linkFieldName)
                        data = new SpecialFieldData { FieldName = columnName, FieldDisplayType = FieldDisplayType.Link };
                    if (data != null)
                        result.Add(data);
                }
            }, false);
            return result;
        }

        public ViewData GetViewData(GridViewDataSourceSettings settings, string viewName)
        {
            return UseList(settings, delegate(SPWeb web, SPList list)
            {
                // The title match is exact and case-sensitive, and the first view with that title
                // is used. No match returns null.
                SPView view = list.Views.Cast<SPView>().FirstOrDefault(v => string.Compare(v.Title, viewName, false) == 0);
                if (view == null)
                    return null;
                return new ViewData
                {
                    ID = view.ID,
                    Name = view.Title,
                    ViewFields = view.ViewFields.ToStringCollection().Cast<string>().ToList(),
                    Query = view.Query,
                    Default = view.DefaultView,
                    ViewUrl = web.Url.TrimEnd('/') + "/" + view.Url.TrimStart('/')
                };
            });
        }

        /// <summary>
        /// As WscHelper.CreateModifyView: a changed name (case-sensitive) adds a view, else the
        /// old view's fields, query and default flag are replaced.
        /// </summary>
        public void ModifyView(GridViewDataSourceSettings settings, ViewData oldViewData, ViewData newViewData)
        {
            Utility.OpenUseList(settings, delegate(SPWeb web, SPList list)
            {
                string query = newViewData.Query ?? string.Empty;
                // A name change, compared case-sensitively, creates a new view with row limit 100
                // and paging on. The old view is left in place.
                if (string.Compare(oldViewData.Name, newViewData.Name, false) != 0)
                {
                    StringCollection fields = new StringCollection();
                    fields.AddRange(newViewData.ViewFields.ToArray());
                    list.Views.Add(newViewData.Name, fields, query, 100, true, newViewData.Default);
                    return;
                }
                // The indexer finds the view by its old title, so oldViewData.Name must name an
                // existing view.
                SPView view = list.Views[oldViewData.Name];
                // All fields are deleted and re-added, so the new list sets both which columns
                // appear and their order. Update then saves the fields, query and default flag
                // together.
                view.ViewFields.DeleteAll();
                foreach (string field in newViewData.ViewFields)
                    view.ViewFields.Add(field);
                view.Query = query;
                view.DefaultView = newViewData.Default;
                view.Update();
            }, false);
        }

        private static T UseList<T>(GridViewDataSourceSettings settings, Func<SPWeb, SPList, T> func)
        {
            // result keeps default(T) if OpenUseList never calls the lambda, and the public
            // queries then return null or false.
            T result = default(T);
            Utility.OpenUseList(settings, (web, list) => result = func(web, list), false);
            return result;
        }

        /// <summary>
        /// The lookup table holds ID, the shown field and SID ("id;#text", as SPFieldLookupValue
        /// writes it), loaded by the SPQuery data source from every folder of the lookup list.
        /// A lookup list that is not a GUID or cannot be read leaves the field out.
        /// </summary>
        private SpecialFieldData GetLookupFieldData(GridViewDataSourceSettings settings, SPWeb web, SPFieldLookup field, bool fetchLookupData)
        {
            bool isUserField = field is SPFieldUser;
            string displayField = field.LookupField;
            // User fields with no LookupField set display ImnName.
            if (isUserField && string.IsNullOrEmpty(displayField))
                displayField = "ImnName";
            Guid listId = Guid.Empty;
            // User fields read the site user list and need no GUID. Other lookups whose LookupList
            // does not parse as a GUID get no entry.
            if (!isUserField && !Guid.TryParse(field.LookupList, out listId))
                return null;

            DataTable table = null;
            // Without fetchLookupData, the entry is still returned, with a null DataTable.
            if (fetchLookupData)
            {
                try
                {
                    SPList lookupList = isUserField ? web.SiteUserInfoList : web.Lists[listId];
                    // A clone is changed so the caller's settings stay as they were.
                    GridViewDataSourceSettings tempSettings = settings.Clone();
                    tempSettings.WebUrl = lookupList.ParentWeb.Url;
                    tempSettings.ListName = lookupList.Title;
                    tempSettings.ViewName = null;
                    tempSettings.ViewFields = new List<string> { "ID" };
                    // displayField is added only when it is not ID, so the column list holds no
                    // duplicate.
                    if (displayField != "ID")
                        tempSettings.ViewFields.Add(displayField);
                    tempSettings.Query = string.Format("<OrderBy><FieldRef Name='{0}' /></OrderBy>", displayField);
                    tempSettings.ViewScope = ViewScope.RecursiveAll;
                    tempSettings.RootFolder = null;
                    tempSettings.RowLimit = 0;
                    table = new GridViewDataSourceSPQuery { Settings = tempSettings }.GetData();
                }
                catch
                {
                    // Any failure opening or querying the lookup list drops this field instead of
                    // failing the whole call.
                    return null;
                }
                if (!table.Columns.Contains(displayField))
                    return null;
                table.Columns.Add(new DataColumn("SID", typeof(string)));
                foreach (DataRow row in table.Rows)
                    row["SID"] = row["ID"].ToString() + ";#" + row[displayField].ToString();
            }

            // Multi-value lookups render as a multi-select, and single-value ones as a drop-down.
            FieldDisplayType dt = field.AllowMultipleValues ? FieldDisplayType.MultiSelect : FieldDisplayType.DropDown;
            return new SpecialFieldData { FieldName = field.InternalName, DataTable = table, DisplayFieldName = displayField, FieldDisplayType = dt };
        }
    }
}
