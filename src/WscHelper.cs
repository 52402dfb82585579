/*
 * Wraps the server's Lists, Views and Webs SOAP services and turns their XML replies into list
 * metadata, view definitions, subweb and list summaries, and DataTables of list items. Every call
 * builds a fresh service client from the settings' web URL and credentials over an NTLM binding.
 * The reply is parsed with LINQ to XML, matching element names by local name only, and mapped into
 * model objects. List and view metadata are cached per instance in two dictionaries keyed by
 * lowercased web URL and list name, and the shared Current instance is what lets those caches
 * serve many callers. Loading items needs the list's ListData first, because its field types
 * decide each column's type and the reader that converts each row attribute. CreateModifyView
 * writes a view and then refreshes both caches so later reads see the change.
 */
#region Using Directives
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using System.Data;
using ListItemEditor.Lists;
using ListItemEditor.Views;
using ListItemEditor.Webs;
using System.ServiceModel;
using System.Net;
using System.ServiceModel.Channels;
using System.Globalization;
using System.ComponentModel;
#endregion

namespace ListItemEditor
{
    /// <summary>
    /// Every public member works from a GridViewDataSourceSettings whose WebUrl, ListName and
    /// credentials choose the service endpoint and the list.
    /// </summary>
    public class WscHelper
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="WscHelper"/> class.
        /// </summary>
        public WscHelper() { }
        #endregion


        #region Public Methods
        /// <summary>
        /// Shared instance whose two caches serve every caller that goes through Current; instances
        /// made with the public constructor keep separate caches.
        /// </summary>
        private static WscHelper _current = new WscHelper();
        public static WscHelper Current
        {
            get
            {
                return _current;
            }
        }
        /// <summary>
        /// Returns the Title and Url of each Web element in the GetWebCollection reply; an element
        /// lacking either attribute makes the query throw NullReferenceException.
        /// </summary>
        public List<WebData> GetSubwebs(GridViewDataSourceSettings settings)
        {
            WebsSoapClient web = GetWebsClient(settings);

            XmlElement collWebsXml = web.GetWebCollection();

            // Parse this into an XElement
            XElement xel = XElement.Parse(collWebsXml.OuterXml);

            // We don't need the head element.
            return (from el in xel.Elements()
                    where el.Name.LocalName == "Web"
                    select new WebData { Title = el.Attribute("Title").Value, Url = el.Attribute("Url").Value }).ToList();
        }
        /// <summary>
        /// The name comparison below is case-sensitive, so changing "Tasks" to "tasks" counts as a
        /// different name.
        /// </summary>
        public void CreateModifyView(GridViewDataSourceSettings settings, ViewData oldViewData, ViewData newViewData)
        {
            ViewsSoapClient views = GetViewsClient(settings);

            XmlDocument doc = new XmlDocument();

            XmlElement viewFields = GetXmlElementFromString(doc, new XElement("ViewFields",
                from f in newViewData.ViewFields
                select new XElement("FieldRef", new XAttribute("Name", f))).ToString());

            XmlElement queryEl = GetXmlElementFromString(doc, "<Query>" + (newViewData.Query ?? string.Empty) + "</Query>");

            XmlElement newView;
            // A changed name goes through AddView, which creates a view with the new name, fields,
            // query and default flag; an unchanged name goes through UpdateView, which targets the
            // existing view by its ID.
            if (string.Compare(oldViewData.Name, newViewData.Name, false) != 0)
            {
                newView = views.AddView(settings.ListName, newViewData.Name, viewFields, queryEl, null, null, newViewData.Default);
            }
            else
            {
                // bool.ToString gives "True" or "False", so ToUpper yields the "TRUE" or "FALSE"
                // text written into the DefaultView attribute.
                XmlElement viewXml = GetXmlElementFromString(doc, new XElement("View",
                    new XAttribute("DefaultView", newViewData.Default.ToString().ToUpper())).ToString());

                newView = views.UpdateView(settings.ListName, oldViewData.ID.ToString(), viewXml, queryEl, viewFields, null, null, null);
            }

            // useCache false forces a fresh GetList and GetViewCollection and stores the result,
            // so a newly added view is already in the cached ListData before the name lookup
            // below.
            ListData listData = GetListData(settings, false);
            ListData.ViewData vd = listData.Views.FirstOrDefault(v => string.Compare(v.Name, newViewData.Name, false) == 0);

            if (vd != null)
            {
                // Clears the cached ViewData of every view of the list, then rereads only the
                // changed view with the cache bypassed, which stores it again.
                InvalidateViewDataCacheForList(settings);
                GetViewData(settings, vd.ID, false);

            }

        }

        /// <summary>
        /// Same parsing as GetWebLists but keeps only each List element's Title.
        /// </summary>
        public List<string> GetWebListsTitles(GridViewDataSourceSettings settings)
        {
            ListsSoapClient lists = GetListsClient(settings);

            XmlElement collListsXml = lists.GetListCollection();

            // Parse this into an XElement
            XElement xel = XElement.Parse(collListsXml.OuterXml);

            // We don't need the head element.
            return (from el in xel.Elements()
                    where el.Name.LocalName == "List"
                    select el.Attribute("Title").Value).ToList();

        }


        /// <summary>
        /// Url is not read directly but derived from the DefaultViewUrl attribute by
        /// GetListUrlFromDefaultViewUrl.
        /// </summary>
        public List<WebListData> GetWebLists(GridViewDataSourceSettings settings)
        {
            ListsSoapClient lists = GetListsClient(settings);

            XmlElement collListsXml = lists.GetListCollection();

            // Parse this into an XElement
            XElement xel = XElement.Parse(collListsXml.OuterXml);

            // We don't need the head element.
            return (from el in xel.Elements()
                    where el.Name.LocalName == "List"
                    select new WebListData
                    {
                        Title = el.Attribute("Title").Value,
                        Url = GetListUrlFromDefaultViewUrl(el.Attribute("DefaultViewUrl").Value)
                    }).ToList();
        }

        /// <summary>
        /// Retrieve list metadata
        /// </summary>
        /// <param name="settings">Settings</param>
        /// <returns>List data</returns>
        public ListData GetListData(GridViewDataSourceSettings settings)
        {
            // This overload always allows a cached result.
            return GetListDataInternal(settings, true);
        }

        /// <summary>
        /// Retrieve list metadata
        /// </summary>
        /// <param name="settings">Settings</param>
        /// <returns>List data</returns>
        public ListData GetListData(GridViewDataSourceSettings settings, bool useCache)
        {
            return GetListDataInternal(settings, useCache);
        }

        /// <summary>
        /// Returns the cached view when present; CreateModifyView is what refreshes that entry
        /// after a change.
        /// </summary>
        public ViewData GetViewData(GridViewDataSourceSettings settings, Guid viewID)
        {
            return GetViewData(settings, viewID, true);
        }

        /// <summary>
        /// Retrive list items
        /// </summary>
        /// <param name="settings">Settings</param>
        /// <param name="listData">List data</param>
        /// <param name="viewID">View ID</param>
        /// <param name="withRequiredFields">
        /// <c>true</c> to include required fields
        /// </param>
        /// <returns>List item data</returns>
        public DataTable GetListItemData(GridViewDataSourceSettings settings, ListData listData, Guid viewID, bool withRequiredFields)
        {
            ListsSoapClient lists = GetListsClient(settings);

            // Get list items
            string view = viewID.Equals(Guid.Empty) ? null : viewID.ToString();
            // The three CAML elements are created in one scratch document only so their InnerXml
            // can be set before they are passed to the service.
            XmlDocument doc = new XmlDocument();
            XmlElement query = (XmlElement)doc.CreateNode(XmlNodeType.Element, "Query", "");
            XmlElement viewFields = (XmlElement)doc.CreateNode(XmlNodeType.Element, "ViewFields", "");
            XmlElement queryOptions = (XmlElement)doc.CreateNode(XmlNodeType.Element, "QueryOptions", "");

            // The root folder is escaped before being embedded, so characters such as & or < in a
            // folder path stay valid XML; a null or empty setting adds no Folder element.
            string rootFolder = string.IsNullOrEmpty(settings.RootFolder) ? string.Empty : "<Folder>" + Utility.EscapeForXml(settings.RootFolder) + "</Folder>";

            // The service is told not to add mandatory columns, so rows hold only the requested
            // fields, and to send dates in non-UTC form, which
            // CreateSystemDateTimeFromXmlDataDateTimeFormat reads by character position.
            queryOptions.InnerXml = "<IncludeMandatoryColumns>FALSE</IncludeMandatoryColumns>" +
                "<DateInUtc>FALSE</DateInUtc><ViewAttributes Scope='" + settings.ViewScope + "' ModerationType='Moderator' />" + rootFolder;

            // The same field list is sent as ViewFields and used to build the table, so each
            // requested field that the list defines becomes exactly one column.
            var fields = withRequiredFields ? Utility.GetViewFieldWithRequired(settings.ViewFields, listData.IsDocLib) : settings.ViewFields;
            viewFields.InnerXml = FormatViewFields(fields);

            // A null query becomes an empty Query element.
            query.InnerXml = settings.Query ?? string.Empty;

            // A null view name is sent when viewID is Guid.Empty, and the row limit argument is
            // the string "100000", capping one call at that many rows.
            XmlElement items = lists.GetListItems(settings.ListName, view, query, viewFields, "100000", queryOptions, null);

            return GetTableFromItemsXml(listData, items, fields);
        }

        /// <summary>
        /// updateXml must be a complete XML document; LoadXml throws XmlException on malformed
        /// text, and the root element goes unchanged to UpdateListItems, whose reply is returned
        /// without inspection.
        /// </summary>
        public XmlElement SaveListItemData(GridViewDataSourceSettings settings, string updateXml)
        {
            ListsSoapClient lists = GetListsClient(settings);
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(updateXml);
            return lists.UpdateListItems(settings.ListName, doc.DocumentElement);
        }

        /// <summary>
        /// Public entry to the same table builder used for service replies, for callers that
        /// already hold row elements.
        /// </summary>
        public DataTable GetTableFromRowElements(ListData listData, List<XElement> elements, List<string> viewFields)
        {
            return InternalGetTableFromRowElements(listData, elements, viewFields);
        }

        /// <summary>
        /// Checkout file
        /// </summary>
        /// <param name="settings"><c>GridViewDataSourceSettings</c> object</param>
        /// <param name="fileUrl">File URL</param>
        /// <returns>
        /// <c>true</c> if success
        /// </returns>
        public bool CheckoutFile(GridViewDataSourceSettings settings, string fileUrl)
        {
            ListsSoapClient lists = GetListsClient(settings);
            // The service's bool result is returned as is.
            return lists.CheckOutFile(fileUrl, "false", null);
        }

        /// <summary>
        /// Checkin file
        /// </summary>
        /// <param name="settings"><c>GridViewDataSourceSettings</c> object</param>
        /// <param name="fileUrl">File URL</param>
        /// <param name="action">
        /// <c>CheckInAction</c>
        /// </param>
        /// <returns>
        /// <c>true</c> if success
        /// </returns>
        public bool CheckinFile(GridViewDataSourceSettings settings, string fileUrl, CheckOutAction action)
        {
            // The service takes 0 (minor), 1 (major) or 2 (overwrite).
            string checkInType = "1";
            // Any action other than CheckInMinor or CheckInOverwrite sends the major value "1",
            // and the check-in comment sent is always empty.
            if (action == CheckOutAction.CheckInMinor) checkInType = "0";
            else if (action == CheckOutAction.CheckInOverwrite) checkInType = "2";

            ListsSoapClient lists = GetListsClient(settings);
            return lists.CheckInFile(fileUrl, "", checkInType);
        }

        /// <summary>
        /// Undo checkout file
        /// </summary>
        /// <param name="settings"><c>GridViewDataSourceSettings</c> object</param>
        /// <param name="fileUrl">File URL</param>
        /// <returns>
        /// <c>true</c> if success
        /// </returns>
        public bool UndoCheckoutFile(GridViewDataSourceSettings settings, string fileUrl)
        {
            ListsSoapClient lists = GetListsClient(settings);
            // The service's bool result is returned as is.
            return lists.UndoCheckOut(fileUrl);
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Retrieve list metadata
        /// </summary>
        /// <param name="settings">Settings</param>
        /// <param name="useCache">
        /// <c>true</c> to use cache
        /// </param>
        /// <returns>List data</returns>
        private ListData GetListDataInternal(GridViewDataSourceSettings settings, bool useCache)
        {
            string webUrl = settings.WebUrl;
            string listName = settings.ListName;
            // Key example: web URL "Site/A" and list "Tasks" give "site/a%%Tasks"; the list name
            // keeps its case, so "tasks" would be a separate entry.
            string key = webUrl.ToLower() + "%%" + listName;

            // useCache false skips this lookup but still overwrites the entry at the end, which is
            // how callers refresh it.
            if (useCache && _listDataMap.ContainsKey(key)) return _listDataMap[key];

            // Get list data cache
            ListsSoapClient lists = GetListsClient(settings);
            // A cache miss costs two service calls: GetList supplies list attributes and fields,
            // GetViewCollection supplies the views.
            XmlElement listEl = lists.GetList(listName);

            ListData listData = GetListDataFromXmlElement(listEl);

            // Get view collections
            ViewsSoapClient views = GetViewsClient(settings);
            XmlElement viewEl = views.GetViewCollection(listName);

            SetViewsFromXmlElement(listData, viewEl);

            _listDataMap[key] = listData;
            return listData;
        }

        /// <summary>
        /// Retrieve view data
        /// </summary>
        /// <param name="settings">Settings</param>
        /// <param name="viewID">View ID</param>
        /// <param name="useCache">
        /// <c>true</c> to use cache
        /// </param>
        /// <returns>View data</returns>
        private ViewData GetViewData(GridViewDataSourceSettings settings, Guid viewID, bool useCache)
        {
            string webUrl = settings.WebUrl;
            string listName = settings.ListName;
            string viewName = viewID.ToString();
            string key = GetViewDataCacheKey(webUrl, listName, viewName);

            // useCache false skips the lookup but the fresh result still replaces the entry below.
            if (useCache && _viewDataMap.ContainsKey(key)) return _viewDataMap[key];

            XElement viewXml = GetViewDataXml(settings, viewID);
            ViewData view = new ViewData();

            // The GUID comes from the Name attribute and the display name from DisplayName; a
            // missing attribute throws NullReferenceException and a Name that is not a GUID throws
            // FormatException.
            view.ID = new Guid(viewXml.Attribute("Name").Value);
            view.Name = viewXml.Attribute("DisplayName").Value;
            // Default only when DefaultView is present and equals "true" ignoring case; "TRUE"
            // matches, "1" does not.
            view.Default = viewXml.Attribute("DefaultView") != null && string.Compare("true", viewXml.Attribute("DefaultView").Value, true) == 0;
            // Joins web URL and view Url with exactly one slash: "site/a/" and
            // "/Lists/T/AllItems.aspx" give "site/a/Lists/T/AllItems.aspx"; no Url attribute gives
            // an empty string.
            view.ViewUrl = (viewXml.Attribute("Url") != null) ? webUrl.TrimEnd('/') + "/" + viewXml.Attribute("Url").Value.TrimStart('/') : string.Empty;

            XElement queryEl = (from el in viewXml.Elements()
                                where el.Name.LocalName == "Query"
                                select el).FirstOrDefault();

            if (queryEl != null)
            {
                // Renaming the Query element and all its descendants to their local names drops
                // the namespace, so the child nodes serialize without namespace declarations.
                foreach (XElement el in queryEl.DescendantNodesAndSelf().OfType<XElement>()) el.Name = el.Name.LocalName;
                // Query holds only the content inside the Query tags, for example "<Where />"
                // rather than "<Query><Where /></Query>", and stays unset when the view has no
                // Query element.
                view.Query = InnerXml(queryEl);
            }


            XElement viewFieldsEl = (from el in viewXml.Elements()
                                     where el.Name.LocalName == "ViewFields"
                                     select el).FirstOrDefault();

            // ViewFields stays unset when the reply has no ViewFields element; FieldRef elements
            // without a Name attribute throw NullReferenceException.
            if (viewFieldsEl != null)
                view.ViewFields = (from el in viewFieldsEl.Elements()
                                   where el.Name.LocalName == "FieldRef"
                                   select el.Attribute("Name").Value).ToList();

            // Stored even when useCache is false, replacing any earlier entry.
            _viewDataMap[key] = view;
            return view;
        }

        /// <summary>
        /// Reads list data through the cache, so inside CreateModifyView it sees the ListData just
        /// refetched; cached views not listed there keep their entries.
        /// </summary>
        private void InvalidateViewDataCacheForList(GridViewDataSourceSettings settings)
        {
            ListData listData = GetListData(settings);
            string webUrl = settings.WebUrl.ToLower();

            foreach (Guid viewID in from v in listData.Views select v.ID)
            {
                // The URL is lowercased again inside GetViewDataCacheKey, giving the same key
                // GetViewData stores.
                string key = GetViewDataCacheKey(webUrl, settings.ListName, viewID.ToString());
                if (_viewDataMap.ContainsKey(key)) _viewDataMap.Remove(key);
            }

        }

        /// <summary>
        /// Key layout is lowercased web URL, list name and view name joined by "%%", for example
        /// "site/a%%Tasks%%" followed by the view GUID text.
        /// </summary>
        private string GetViewDataCacheKey(string webUrl, string listName, string viewName)
        {
            return webUrl.ToLower() + "%%" + listName + "%%" + viewName;
        }

        /// <summary>
        /// Fetches one view definition by its GUID string and returns it as an XElement for
        /// GetViewData to read.
        /// </summary>
        private XElement GetViewDataXml(GridViewDataSourceSettings settings, Guid viewID)
        {
            ViewsSoapClient views = GetViewsClient(settings);

            XmlElement viewEl = views.GetView(settings.ListName, viewID.ToString());

            XElement viewXml = XElement.Parse(viewEl.OuterXml);
            return viewXml;
        }

        /// <summary>
        /// A reply with no data child gives an empty row list, so the result is a table with
        /// columns but no rows.
        /// </summary>
        private DataTable GetTableFromItemsXml(ListData listData, XmlElement itemsEl, List<string> viewFields)
        {
            // Parse this into an XElement
            XElement xel = XElement.Parse(itemsEl.OuterXml);

            // Matching by local name ignores the namespaces the reply puts on its elements.
            XElement listItemsEl = (from el in xel.Elements()
                                    where el.Name.LocalName == "data"
                                    select el).FirstOrDefault();

            List<XElement> elements;
            if (listItemsEl != null)
            {
                elements = (from el in listItemsEl.Elements()
                            where el.Name.LocalName == "row"
                            select el).ToList();
            }
            else elements = new List<XElement>();


            return InternalGetTableFromRowElements(listData, elements, viewFields);
        }

        /// <summary>
        /// Columns and cell values both come from the same FieldInfo list, so ItemArray values line
        /// up with columns by position; the table is named after the list's title.
        /// </summary>
        private DataTable InternalGetTableFromRowElements(ListData listData, List<XElement> elements, List<string> viewFields)
        {
            List<FieldInfo> fieldInfos = GetFieldInfos(listData, viewFields);
            DataTable listItemData = new DataTable();
            listItemData.TableName = listData.Name;
            listItemData.Columns.AddRange(fieldInfos.Select(d => new DataColumn(d.FieldName, d.ColumnType)).ToArray());

            foreach (XElement item in elements)
            {
                DataRow row = listItemData.NewRow();
                // Each FieldInfo's reader converts the row attribute for its field, and a missing
                // attribute becomes DBNull.
                row.ItemArray = fieldInfos.Select(d => d.GetListItemValue(item, d.Field)).ToArray();
                listItemData.Rows.Add(row);
            }

            return listItemData;
        }

        /// <summary>
        /// Pairs a list field with its column name, its CLR column type and the reader that
        /// converts row attributes into that type.
        /// </summary>
        private class FieldInfo
        {
            public string FieldName { get; set; }
            public Type ColumnType { get; set; }
            public GetListItemValue GetListItemValue { get; set; }
            public FieldData Field { get; set; }
        }

        /// <summary>
        /// Keeps the order of viewFields and skips names the list does not define, so an unknown
        /// field name produces no column.
        /// </summary>
        private List<FieldInfo> GetFieldInfos(ListData listData, List<string> viewFields)
        {
            List<FieldInfo> fis = new List<FieldInfo>();
            // ToDictionary throws ArgumentException if the list reports two fields with the same
            // Name.
            Dictionary<string, FieldData> fieldMap = listData.Fields.ToDictionary(f => f.Name);

            foreach (string fname in viewFields)
            {
                if (fieldMap.ContainsKey(fname))
                {
                    FieldData field = fieldMap[fname];
                    Type columnType = GetColumnTypeFromFieldType(field);

                    // Fields named in _fieldsToRemovePrefix use the prefix-removing string reader
                    // whatever their type; other fields use the reader for their column type, and
                    // _getListItemValueMap has an entry for all five types
                    // GetColumnTypeFromFieldType returns.
                    GetListItemValue getListItemValue = _fieldsToRemovePrefix.Contains(fname) ?
                        new GetListItemValue(GetFieldValueStringRemovePrefix) : _getListItemValueMap[columnType];

                    FieldInfo fieldInfo = new FieldInfo
                    {
                        ColumnType = columnType,
                        Field = field,
                        FieldName = field.Name,
                        GetListItemValue = getListItemValue
                    };

                    fis.Add(fieldInfo);
                }
            }

            return fis;
        }

        private Type GetColumnTypeFromFieldType(FieldData field)
        {
            // Counter and Integer map to int, Number and Currency to double, DateTime to DateTime,
            // the four flag-like types to bool, and every other type, Invalid included, to string.
            switch (field.FieldType)
            {
                case FieldType.Integer:
                case FieldType.Counter: return typeof(int);
                case FieldType.Boolean:
                case FieldType.Attachments:
                case FieldType.Recurrence:
                case FieldType.CrossProjectLink: return typeof(bool);

                case FieldType.DateTime: return typeof(DateTime);
                case FieldType.Number:
                case FieldType.Currency: return typeof(double);

                default: return typeof(string);
            }
        }

        /// <summary>
        /// Matches the service's Type text against FieldType member names case-sensitively; text
        /// matching no member yields FieldType.Invalid and so a string column.
        /// </summary>
        private FieldType GetFieldType(string type)
        {
            if (_fieldTypeMap.ContainsKey(type)) return _fieldTypeMap[type];
            return FieldType.Invalid;
        }

        /// <summary>
        /// For ["Title","ID"] this yields "&lt;FieldRef Name='Title' Nullable='TRUE'
        /// /&gt;&lt;FieldRef Name='ID' Nullable='TRUE' /&gt;"; null gives an empty string, leaving
        /// ViewFields empty.
        /// </summary>
        private string FormatViewFields(List<string> viewFields)
        {
            if (viewFields == null) return string.Empty;
            return string.Concat((from s in viewFields select string.Format("<FieldRef Name='{0}' Nullable='TRUE' />", s)).ToArray());
        }

        /// <summary>
        /// Concatenates the serialized child nodes only, leaving out the element's own tags and
        /// attributes.
        /// </summary>
        private static string InnerXml(XElement element)
        {
            StringBuilder sb = new StringBuilder();
            foreach (XNode node in element.Nodes())
            {
                sb.Append(node.ToString());
            }

            return sb.ToString();
        }

        /// <summary>
        /// Replaces listData.Views with one entry per View element and sets DefaultView to the
        /// first entry flagged default, or null when none is.
        /// </summary>
        private void SetViewsFromXmlElement(ListData listData, XmlElement viewEl)
        {
            XElement viewsXml = XElement.Parse(viewEl.OuterXml);

            listData.Views = (from el in viewsXml.Elements()
                              where el.Name.LocalName == "View"
                              select new ListData.ViewData
                              {
                                  ID = new Guid(el.Attribute("Name").Value),
                                  Name = el.Attribute("DisplayName").Value,
                                  Url = el.Attribute("Url").Value,
                                  Default = string.Compare("true", el.Attribute("DefaultView") == null ? "" : el.Attribute("DefaultView").Value, true) == 0
                              }).ToList();

            listData.DefaultView = (from v in listData.Views
                                    where v.Default
                                    select v).FirstOrDefault();
        }

        /// <summary>
        /// BaseType "1" marks a document library; ID, BaseType, Title and RootFolder must be
        /// present, and a reply without a Fields child makes First throw InvalidOperationException.
        /// </summary>
        private ListData GetListDataFromXmlElement(XmlElement listEl)
        {
            XElement listXml = XElement.Parse(listEl.OuterXml);
            ListData listData = new ListData()
            {
                ID = new Guid(listXml.Attribute("ID").Value),
                IsDocLib = "1".Equals(listXml.Attribute("BaseType").Value),
                Name = listXml.Attribute("Title").Value,
                RootFolder = listXml.Attribute("RootFolder").Value,
                Fields = (from el in (from e in listXml.Elements() where e.Name.LocalName == "Fields" select e).First().Elements()
                          where el.Name.LocalName == "Field"
                          select new FieldData
                          {
                              // Name, DisplayName and Type are required; ShowField, ColName and
                              // List are optional and become null when absent, and FieldRefs takes
                              // names only from FieldRef elements whose direct parent is
                              // FieldRefs.
                              Name = el.Attribute("Name").Value,
                              DisplayName = el.Attribute("DisplayName").Value,
                              Type = el.Attribute("Type").Value,
                              FieldType = GetFieldType(el.Attribute("Type").Value),
                              LookupField = el.Attribute("ShowField") == null ? null : el.Attribute("ShowField").Value,
                              ColName = el.Attribute("ColName") == null ? null : el.Attribute("ColName").Value,
                              LookupList = el.Attribute("List") == null ? null : el.Attribute("List").Value,
                              FieldRefs = (from e2 in el.Descendants()
                                           where e2.Name.LocalName == "FieldRef" && e2.Parent.Name.LocalName == "FieldRefs"
                                           select e2.Attribute("Name").Value).ToList()
                          }).ToList()
            };

            return listData;
        }

        /// <summary>
        /// Get <c>ListsSoapClient</c>
        /// </summary>
        /// <param name="settings">Grid settings</param>
        /// <returns>
        /// <c>ListsSoapClient</c> object
        /// </returns>
        private ListsSoapClient GetListsClient(GridViewDataSourceSettings settings)
        {
            // new Uri throws UriFormatException for a relative or malformed WebUrl; trailing
            // slashes are trimmed so a URL ending in "/site/" maps to
            // ".../site/_vti_bin/Lists.asmx".
            Uri uri = new Uri(settings.WebUrl);
            string endPointUri = uri.AbsoluteUri.TrimEnd('/') + "/_vti_bin/Lists.asmx";
            EndpointAddress address = new EndpointAddress(endPointUri);

            // With a user name, the same name and password go to both the UserName and the Windows
            // credential; with none, UserName is null and Windows gets an empty NetworkCredential,
            // and the impersonation level is Impersonation either way.
            return new ListsSoapClient(GetBindingForSharePoint(), address)
            {
                ClientCredentials =
                {
                    UserName = { UserName = string.IsNullOrEmpty(settings.UserName) ? null : settings.UserName, Password = settings.Password },
                    Windows =
                    {
                        ClientCredential = (!string.IsNullOrEmpty(settings.UserName))
                            ? new NetworkCredential(settings.UserName, settings.Password)
                            : new NetworkCredential(),
                        AllowedImpersonationLevel = System.Security.Principal.TokenImpersonationLevel.Impersonation
                    }
                }
            };
        }

        /// <summary>
        /// Get <c>ViewsSoapClient</c>
        /// </summary>
        /// <param name="settings">Grid settings</param>
        /// <returns>
        /// <c>ViewsSoapClient</c> object
        /// </returns>
        private ViewsSoapClient GetViewsClient(GridViewDataSourceSettings settings)
        {
            // Same endpoint and credential construction as GetListsClient, aimed at Views.asmx.
            Uri uri = new Uri(settings.WebUrl);
            string endPointUri = uri.AbsoluteUri.TrimEnd('/') + "/_vti_bin/Views.asmx";
            EndpointAddress address = new EndpointAddress(endPointUri);

            return new ViewsSoapClient(GetBindingForSharePoint(), address)
            {
                ClientCredentials =
                {
                    UserName = { UserName = string.IsNullOrEmpty(settings.UserName) ? null : settings.UserName, Password = settings.Password },
                    Windows =
                    {
                        ClientCredential = (!string.IsNullOrEmpty(settings.UserName))
                            ? new NetworkCredential(settings.UserName, settings.Password)
                            : new NetworkCredential(),
                        AllowedImpersonationLevel = System.Security.Principal.TokenImpersonationLevel.Impersonation
                    }
                }
            };
        }

        /// <summary>
        /// Get <c>WebsSoapClient</c>
        /// </summary>
        /// <param name="settings">Grid settings</param>
        /// <returns>
        /// <c>WebsSoapClient</c> object
        /// </returns>
        private WebsSoapClient GetWebsClient(GridViewDataSourceSettings settings)
        {
            // Same endpoint and credential construction as GetListsClient, aimed at Webs.asmx.
            Uri uri = new Uri(settings.WebUrl);
            string endPointUri = uri.AbsoluteUri.TrimEnd('/') + "/_vti_bin/Webs.asmx";
            EndpointAddress address = new EndpointAddress(endPointUri);

            return new WebsSoapClient(GetBindingForSharePoint(), address)
            {
                ClientCredentials =
                {
                    UserName = { UserName = string.IsNullOrEmpty(settings.UserName) ? null : settings.UserName, Password = settings.Password },
                    Windows =
                    {
                        ClientCredential = (!string.IsNullOrEmpty(settings.UserName))
                            ? new NetworkCredential(settings.UserName, settings.Password)
                            : new NetworkCredential(),
                        AllowedImpersonationLevel = System.Security.Principal.TokenImpersonationLevel.Impersonation
                    }
                }
            };
        }

        /// <summary>
        /// Authenticates at the HTTP transport with NTLM and adds no message security; every reader
        /// quota and the received-message size are set to the same large value so large list
        /// replies are not rejected by the default limits.
        /// </summary>
        private BasicHttpBinding GetBindingForSharePoint()
        {
            BasicHttpBinding binding = new BasicHttpBinding(BasicHttpSecurityMode.TransportCredentialOnly);
            binding.Security.Transport.ClientCredentialType = HttpClientCredentialType.Ntlm;
            binding.ReaderQuotas.MaxStringContentLength = 999999999;
            binding.ReaderQuotas.MaxNameTableCharCount = 999999999;
            binding.ReaderQuotas.MaxDepth = 999999999;
            binding.ReaderQuotas.MaxBytesPerRead = 999999999;
            binding.ReaderQuotas.MaxArrayLength = 999999999;
            binding.MaxReceivedMessageSize = 999999999;
            return binding;

        }

        private static object GetFieldValueString(XElement el, FieldData field)
        {
            // The attribute name is "ows_" plus the internal field name, e.g. "ows_Title"; an
            // absent attribute gives DBNull so the cell is null.
            XAttribute attr = el.Attribute("ows_" + field.Name);
            if (attr == null) return DBNull.Value;
            return attr.Value;
        }

        private static object GetFieldValueStringRemovePrefix(XElement el, FieldData field)
        {
            object o = GetFieldValueString(el, field);
            // DBNull passes through unchanged; any other value's text goes through
            // Utility.ParseLookupValue.
            return (DBNull.Value.Equals(o)) ? o : Utility.ParseLookupValue(o.ToString());

        }

        private static object GetFieldValueDouble(XElement el, FieldData field)
        {
            object o = GetFieldValueString(el, field);
            // Invariant culture makes "1.5" parse the same on every machine culture; non-numeric
            // text throws FormatException.
            return (DBNull.Value.Equals(o)) ? o : (object)Convert.ToDouble(o, CultureInfo.InvariantCulture);
        }

        private static object GetFieldValueInt(XElement el, FieldData field)
        {
            object o = GetFieldValueString(el, field);
            // Invariant-culture Int32 parse, so text such as "1.5" throws FormatException.
            return (DBNull.Value.Equals(o)) ? o : (object)Convert.ToInt32(o, CultureInfo.InvariantCulture);
        }

        private static object GetFieldValueBoolean(XElement el, FieldData field)
        {
            object o = GetFieldValueString(el, field);
            if (DBNull.Value.Equals(o)) return o;

            string val = o.ToString();
            if (string.IsNullOrEmpty(val)) return DBNull.Value;
            // "1" or "true" in any case gives true, anything else, "0" included, gives false, and
            // empty text gives DBNull.
            return val.Equals("1") || string.Compare(val, "true", true) == 0;
        }

        private static object GetFieldValueDateTime(XElement el, FieldData field)
        {
            object o = GetFieldValueString(el, field);
            return (DBNull.Value.Equals(o)) ? o : (object)CreateSystemDateTimeFromXmlDataDateTimeFormat(o.ToString());
        }

        /// <summary>
        /// Reads fixed positions: 0–3 year, 5–6 month, 8–9 day, 11–12 hour, 14–15 minute, 17–18
        /// second, skipping the separators at 4, 7, 10, 13 and 16; text shorter than 19 characters
        /// throws ArgumentOutOfRangeException, and the result's Kind is Unspecified.
        /// </summary>
        private static DateTime CreateSystemDateTimeFromXmlDataDateTimeFormat(string strDT)
        {
            return new DateTime(
                Convert.ToInt32(strDT.Substring(0, 4)),     // Year
                Convert.ToInt32(strDT.Substring(5, 2)),     // Month
                Convert.ToInt32(strDT.Substring(8, 2)),     // Day
                Convert.ToInt32(strDT.Substring(11, 2)),    // Hours
                Convert.ToInt32(strDT.Substring(14, 2)),    // Minutes	
                Convert.ToInt32(strDT.Substring(17, 2)),    // Seconds
                new GregorianCalendar());                   // 2nd Calendar parameter (Type = Calendar)
        }

        /// <summary>
        /// The fragment is parsed as the content of a temporary "z" element owned by doc and its
        /// first child is returned, so the result belongs to doc; a leading text or whitespace node
        /// would make the cast fail.
        /// </summary>
        private XmlElement GetXmlElementFromString(XmlDocument doc, string xml)
        {
            // A bit hacky, but I don't know another way to do it that doesn't require
            // you to casting a lot of XmlNodes.
            XmlElement el = doc.CreateElement("z");
            el.InnerXml = xml;
            return (XmlElement)(el.FirstChild);
        }

        /// <summary>
        /// "/s/Docs/Forms/AllItems.aspx" has "Forms" second to last, so the last two parts are
        /// dropped, giving "/s/Docs"; "/s/Lists/Tasks/AllItems.aspx" only loses the page, giving
        /// "/s/Lists/Tasks". The Forms check ignores case.
        /// </summary>
        private string GetListUrlFromDefaultViewUrl(string url)
        {
            string[] vals = url.Split('/');

            // If this is a document libaray, then the last path should be "Forms"

            if (vals.Length > 1 && string.Compare(vals[vals.Length - 2], "forms", true) == 0) return string.Join("/", vals, 0, vals.Length - 2);
            if (vals.Length > 0) return string.Join("/", vals, 0, vals.Length - 1);
            return url;
        }

        #endregion

        #region Local Variables

        /// <summary>
        /// ListData by "webUrl%%list" key; entries change only by being overwritten.
        /// </summary>
        private Dictionary<string, ListData> _listDataMap = new Dictionary<string, ListData>();
        /// <summary>
        /// ViewData by "webUrl%%list%%viewGuid" key; InvalidateViewDataCacheForList is the only
        /// code that removes entries.
        /// </summary>
        private Dictionary<string, ViewData> _viewDataMap = new Dictionary<string, ViewData>();

        /// <summary>
        /// Signature shared by every row-value reader: take a row element and the field, return the
        /// cell value or DBNull.
        /// </summary>
        private delegate object GetListItemValue(XElement el, FieldData field);

        /// <summary>
        /// Maps each FieldType member name to its value, for GetFieldType's lookup.
        /// </summary>
        private static Dictionary<string, FieldType> _fieldTypeMap = Enum.GetValues(typeof(FieldType)).Cast<FieldType>().ToDictionary(ft => ft.ToString());

        /// <summary>
        /// One reader per column type, covering every type GetColumnTypeFromFieldType can return.
        /// </summary>
        private static Dictionary<Type, GetListItemValue> _getListItemValueMap = new Dictionary<Type, GetListItemValue>()
        {
            { typeof(bool), new GetListItemValue(GetFieldValueBoolean) },
            { typeof(int), new GetListItemValue(GetFieldValueInt) },
            { typeof(double), new GetListItemValue(GetFieldValueDouble) },
            { typeof(DateTime), new GetListItemValue(GetFieldValueDateTime) },
            { typeof(string), new GetListItemValue(GetFieldValueString) }
        };

        /// <summary>
        /// Internal field names whose values go through Utility.ParseLookupValue instead of the
        /// type-based reader.
        /// </summary>
        private static readonly HashSet<string> _fieldsToRemovePrefix = new HashSet<string>(new string[] { 
            "FileLeafRef", "FSObjType"
         });
        #endregion

    }
}
