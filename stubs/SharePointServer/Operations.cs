// Stand-in for the SharePoint web services: the operations of Lists.asmx, Views.asmx and Webs.asmx
// that the program calls, answered from the object-model stand-in in the XML forms SharePoint sends.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Microsoft.SharePoint;

namespace SharePointWebServices
{
    internal class Operations
    {
        private static readonly XNamespace Soap = SharePointServer.Soap;
        private static readonly XNamespace RowSet = "urn:schemas-microsoft-com:rowset";
        private static readonly XNamespace Row = "#RowsetSchema";

        private readonly SharePointServer server;
        private readonly SPWeb web;
        private readonly XElement call;

        public Operations(SharePointServer server, SPWeb web, XElement call)
        {
            this.server = server;
            this.web = web;
            this.call = call;
        }

        public object Invoke(string operation)
        {
            switch (operation)
            {
                case "GetListCollection":
                    // Each List here carries only ID, Title, BaseType and DefaultViewUrl, whereas
                    // the real GetListCollection answers with many more attributes, such as
                    // ItemCount and ServerTemplate.
                    return new XElement(Soap + "Lists", web.Lists.Cast<SPList>().Select(l => new XElement(Soap + "List",
                        new XAttribute("ID", l.ID.ToString("B")), new XAttribute("Title", l.Title), new XAttribute("BaseType", (int)l.BaseType),
                        new XAttribute("DefaultViewUrl", l.DefaultView.ServerRelativeUrl))));
                case "GetList": return GetList(FindList());
                case "GetListItems": return GetListItems(FindList());
                case "UpdateListItems": return UpdateListItems(FindList());
                case "CheckOutFile": return CheckOutIn(file => file.CheckOut());
                case "UndoCheckOut": return CheckOutIn(file => file.UndoCheckOut());
                case "CheckInFile":
                    // The documented form: 0 minor, 1 major, 2 overwrite, as SPCheckinType numbers them.
                    SPCheckinType checkinType = (SPCheckinType)int.Parse(Arg("CheckinType"));
                    return CheckOutIn(file => file.CheckIn(Arg("comment") ?? string.Empty, checkinType));
                case "GetViewCollection":
                    SPList list = FindList();
                    return new XElement(Soap + "Views", list.Views.Cast<SPView>().Select(v => ViewXml(list, v, false)));
                case "GetView":
                    SPList viewList = FindList();
                    return ViewXml(viewList, FindView(viewList, Arg("viewName")), true);
                case "AddView": return AddView(FindList());
                case "UpdateView": return UpdateView(FindList());
                case "GetWebCollection":
                    return new XElement(Soap + "Webs", web.Webs.Cast<SPWeb>().Select(w => new XElement(Soap + "Web",
                        new XAttribute("Title", w.Title), new XAttribute("Url", server.PublicUrl(w.ServerRelativeUrl)))));
                default:
                    throw new NotSupportedException("Operation not served: " + operation);
            }
        }

        #region Lists

        private XElement GetList(SPList list)
        {
            // The List here holds only a few attributes and, for each field, Name, DisplayName,
            // Type and any lookup or computed references, whereas the real GetList sends a far
            // fuller schema.
            return new XElement(Soap + "List",
                new XAttribute("ID", list.ID.ToString("B")), new XAttribute("Title", list.Title),
                new XAttribute("BaseType", (int)list.BaseType), new XAttribute("RootFolder", list.RootFolder.ServerRelativeUrl),
                new XElement(Soap + "Fields", list.Fields.Cast<SPField>().Select(f =>
                {
                    SPFieldLookup lookup = f as SPFieldLookup;
                    SPFieldComputed computed = f as SPFieldComputed;
                    XElement field = new XElement(Soap + "Field", new XAttribute("Name", f.InternalName),
                        new XAttribute("DisplayName", f.Title), new XAttribute("Type", f.TypeAsString));
                    if (lookup != null)
                    {
                        field.SetAttributeValue("List", lookup.LookupList);
                        field.SetAttributeValue("ShowField", lookup.LookupField);
                    }
                    if (computed != null && computed.FieldReferences != null)
                        field.Add(new XElement(Soap + "FieldRefs", computed.FieldReferences.Select(r => new XElement(Soap + "FieldRef", new XAttribute("Name", r)))));
                    return field;
                })));
        }

        private XElement GetListItems(SPList list)
        {
            // viewName is never read in this stub, and a missing query, viewFields or rowLimit
            // means all items and all fields; SharePoint instead falls back to the default view's
            // query, fields and row limit.
            SPQuery query = new SPQuery();
            string caml = Plain(XmlArg("query"));
            if (!string.IsNullOrEmpty(caml))
                query.Query = caml;
            List<string> fields = FieldNames(XmlArg("viewFields"));
            if (fields.Count > 0)
                query.ViewFields = string.Concat(fields.Select(f => new XElement("FieldRef", new XAttribute("Name", f)).ToString()));
            uint rowLimit;
            if (uint.TryParse(Arg("rowLimit"), out rowLimit))
                query.RowLimit = rowLimit;
            XElement options = XmlArg("queryOptions");
            if (options != null)
            {
                // Of queryOptions only the ViewAttributes Scope and Folder are read here, whereas
                // SharePoint also honours others such as IncludeMandatoryColumns, DateInUtc and
                // Paging.
                XElement attributes = options.Elements().FirstOrDefault(e => e.Name.LocalName == "ViewAttributes");
                if (attributes != null && attributes.Attribute("Scope") != null)
                    query.ViewAttributes = "Scope=\"" + attributes.Attribute("Scope").Value + "\"";
                XElement folder = options.Elements().FirstOrDefault(e => e.Name.LocalName == "Folder");
                if (folder != null && folder.Value.Length > 0)
                    query.Folder = web.GetFolder(folder.Value);
            }
            List<XElement> rows = list.GetItems(query).Cast<SPListItem>().Select(i => RowXml(list, i, fields)).ToList();
            return new XElement(Soap + "listitems",
                new XAttribute(XNamespace.Xmlns + "rs", RowSet), new XAttribute(XNamespace.Xmlns + "z", Row),
                new XElement(RowSet + "data", new XAttribute("ItemCount", rows.Count), rows));
        }

        /// <summary>
        /// Translates the Batch of Method Cmd=New|Update|Delete|Moderate into the ows:Batch that
        /// SPWeb.ProcessBatchData runs, and its results into Result elements with the saved row.
        /// </summary>
        private XElement UpdateListItems(SPList list)
        {
            XElement batch = XmlArg("updates");
            List<XElement> methods = batch.Elements().Where(e => e.Name.LocalName == "Method").ToList();
            // The batch always runs with OnError Continue here, whatever OnError the caller's
            // Batch sets, unlike SharePoint, where OnError Return stops at the first failed
            // method.
            StringBuilder sb = new StringBuilder("<ows:Batch OnError=\"Continue\">");
            foreach (XElement method in methods)
            {
                string cmd = method.Attribute("Cmd").Value;
                sb.Append("<Method ID=\"" + Escape(method.Attribute("ID").Value) + "\"><SetList>" + list.ID + "</SetList>");
                SetVar(sb, "Cmd", cmd == "Delete" || cmd == "Moderate" ? cmd : "Save");
                if (cmd == "New" && batch.Attribute("RootFolder") != null)
                    SetVar(sb, "RootFolder", batch.Attribute("RootFolder").Value);
                foreach (XElement field in method.Elements().Where(e => e.Name.LocalName == "Field"))
                {
                    string name = field.Attribute("Name").Value;
                    switch (name)
                    {
                        case "ID":
                        case "owshiddenversion":
                        case "_Level":
                            SetVar(sb, name, field.Value);
                            break;
                        case "FileRef":
                            SetVar(sb, "owsfileref", field.Value);
                            break;
                        case "BaseName":
                            SetVar(sb, "owsnewfileref", field.Value);
                            break;
                        case "FSObjType":
                            if (field.Value == "1")
                                SetVar(sb, "Type", "1");
                            break;
                        default:
                            SetVar(sb, "urn:schemas-microsoft-com:office:office#" + name, field.Value);
                            break;
                    }
                }
                sb.Append("</Method>");
            }
            sb.Append("</ows:Batch>");
            Dictionary<string, XElement> outcomes = XElement.Parse(web.ProcessBatchData(sb.ToString()))
                .DescendantsAndSelf("Result").ToDictionary(r => r.Attribute("ID").Value);

            XElement results = new XElement(Soap + "Results", new XAttribute(XNamespace.Xmlns + "z", Row));
            foreach (XElement method in methods)
            {
                string methodId = method.Attribute("ID").Value;
                string cmd = method.Attribute("Cmd").Value;
                XElement outcome = outcomes[methodId];
                int code = (int)outcome.Attribute("Code");
                XElement result = new XElement(Soap + "Result", new XAttribute("ID", methodId + "," + cmd),
                    new XElement(Soap + "ErrorCode", "0x" + code.ToString("X8")));
                if (code != 0)
                    result.Add(new XElement(Soap + "ErrorText", (string)outcome.Element("ErrorText")));
                else if (cmd != "Delete")
                    result.Add(RowXml(list, list.GetItemById((int)outcome.Element("ID")), new List<string>()));
                results.Add(result);
            }
            return results;
        }

        private string CheckOutIn(Action<SPFile> action)
        {
            action(web.GetFile(Arg("pageUrl")));
            return "true";
        }

        /// <summary>
        /// A z:row with ows_ attributes for the given fields (all fields when none are given);
        /// empty values are left out, dates are "yyyy-MM-dd HH:mm:ss", yes/no "1" or "0", lookups
        /// and the file fields (FileRef, FileLeafRef, FSObjType) "id;#value" as the item gives them.
        /// </summary>
        private static XElement RowXml(SPList list, SPListItem item, List<string> fieldNames)
        {
            XElement row = new XElement(Row + "row");
            foreach (SPField field in list.Fields.Cast<SPField>())
            {
                if (fieldNames.Count > 0 && !fieldNames.Contains(field.InternalName))
                    continue;
                object value = item[field.Id];
                string text;
                if (value == null)
                    continue;
                else if (value is DateTime)
                    text = ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
                else if (value is bool)
                    text = (bool)value ? "1" : "0";
                else
                    text = Convert.ToString(value, CultureInfo.InvariantCulture);
                if (text.Length > 0)
                    row.SetAttributeValue("ows_" + field.InternalName, text);
            }
            return row;
        }

        private static void SetVar(StringBuilder sb, string name, string value)
        {
            sb.Append("<SetVar Name=\"" + Escape(name) + "\">" + Escape(value) + "</SetVar>");
        }

        private static string Escape(string s)
        {
            return s.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("\"", "&quot;");
        }

        #endregion

        #region Views

        /// <summary>
        /// A list always has a default view: the one SPList.DefaultView gives.
        /// </summary>
        private static XElement ViewXml(SPList list, SPView view, bool withSchema)
        {
            XElement el = new XElement(Soap + "View",
                new XAttribute("Name", view.ID.ToString("B")), new XAttribute("DefaultView", view.ID == list.DefaultView.ID ? "TRUE" : "FALSE"),
                new XAttribute("DisplayName", view.Title), new XAttribute("Url", view.ServerRelativeUrl));
            if (withSchema)
                el.Add(XElement.Parse("<Query>" + view.Query + "</Query>"), XElement.Parse("<ViewFields>" + view.ViewFields.SchemaXml + "</ViewFields>"));
            return el;
        }

        private static SPView FindView(SPList list, string name)
        {
            if (string.IsNullOrEmpty(name))
                return list.DefaultView;
            return list.Views[new Guid(name)];
        }

        private XElement AddView(SPList list)
        {
            StringCollection fields = new StringCollection();
            fields.AddRange(FieldNames(XmlArg("viewFields")).ToArray());
            // The row limit is fixed at 100 with paging on, and the rowLimit and type arguments of
            // AddView are not read, unlike SharePoint, which applies them.
            SPView view = list.Views.Add(Arg("viewName"), fields, Plain(XmlArg("query")), 100, true,
                "true".Equals(Arg("makeViewDefault"), StringComparison.OrdinalIgnoreCase));
            return ViewXml(list, view, true);
        }

        private XElement UpdateView(SPList list)
        {
            SPView view = FindView(list, Arg("viewName"));
            XElement properties = XmlArg("viewProperties");
            // Of viewProperties only DefaultView is read here, whereas SharePoint's UpdateView
            // also applies the view's other properties and its rowLimit, aggregations and formats
            // arguments.
            if (properties != null && properties.Attribute("DefaultView") != null)
                view.DefaultView = "TRUE".Equals(properties.Attribute("DefaultView").Value, StringComparison.OrdinalIgnoreCase);
            if (XmlArg("query") != null)
                view.Query = Plain(XmlArg("query"));
            if (XmlArg("viewFields") != null)
            {
                view.ViewFields.DeleteAll();
                foreach (string name in FieldNames(XmlArg("viewFields")))
                    view.ViewFields.Add(name);
            }
            view.Update();
            return ViewXml(list, view, true);
        }

        #endregion

        #region Arguments and URLs

        private string Arg(string name)
        {
            XElement el = call.Element(Soap + name);
            return el == null ? null : el.Value;
        }

        /// <summary>
        /// An XML parameter: the element inside the parameter element.
        /// </summary>
        private XElement XmlArg(string name)
        {
            XElement el = call.Element(Soap + name);
            return el == null ? null : el.Elements().FirstOrDefault();
        }

        private SPList FindList()
        {
            // The user information list of the site collection answers from every web.
            string name = Arg("listName");
            Guid id;
            bool byId = Guid.TryParse(name, out id);
            if (name == "UserInfo" || (byId && id == web.SiteUserInfoList.ID))
                return web.SiteUserInfoList;
            return byId ? web.Lists[id] : web.Lists[name];
        }

        private static List<string> FieldNames(XElement viewFields)
        {
            return viewFields == null ? new List<string>() : viewFields.Elements()
                .Where(e => e.Name.LocalName == "FieldRef").Select(e => e.Attribute("Name").Value).ToList();
        }

        /// <summary>
        /// The inner XML of a CAML parameter, without namespaces.
        /// </summary>
        private static string Plain(XElement el)
        {
            if (el == null)
                return null;
            el = new XElement(el);
            foreach (XElement e in el.DescendantsAndSelf())
            {
                e.Name = e.Name.LocalName;
                e.Attributes().Where(a => a.IsNamespaceDeclaration).Remove();
            }
            return string.Concat(el.Nodes().Select(n => n.ToString(SaveOptions.DisableFormatting)));
        }

        #endregion
    }
}
