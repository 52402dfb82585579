// Stand-in for the SharePoint server object model (Microsoft.SharePoint.dll): site collections,
// webs, users and the batch updates (ProcessBatchData) and site data queries webs run.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Microsoft.SharePoint.Administration;

namespace Microsoft.SharePoint
{
    public class SPException : Exception
    {
        public SPException(string message) : base(message) { }
    }

    public class SPCollection<T> : IEnumerable<T>
    {
        internal readonly List<T> items;

        internal SPCollection(List<T> items)
        {
            this.items = items;
        }

        public IEnumerator<T> GetEnumerator() { return items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class SPSite : IDisposable
    {
        readonly SPWeb root;
        readonly string path;

        /// <summary>The site collection of the farm's web application whose path prefixes the URL.</summary>
        public SPSite(string requestUrl)
        {
            var uri = new Uri(requestUrl);
            SPWebApplication app = SPFarm.Local.Services.GetValue<SPWebService>().WebApplications.FirstOrDefault(a =>
                Uri.Compare(a.uri, uri, UriComponents.SchemeAndServer, UriFormat.Unescaped, StringComparison.OrdinalIgnoreCase) == 0);
            if (app == null) throw new FileNotFoundException("The Web application at " + requestUrl + " could not be found.");
            path = Uri.UnescapeDataString(uri.AbsolutePath);
            root = app.sites.Where(w => U.Under(path, w.ServerRelativeUrl)).OrderByDescending(w => w.ServerRelativeUrl.Length).FirstOrDefault();
            if (root == null) throw new FileNotFoundException("No site collection at " + requestUrl + ".");
        }

        internal SPSite(SPWeb root)
        {
            this.root = root;
            path = root.ServerRelativeUrl;
        }

        public SPWeb RootWeb { get { return root; } }

        /// <summary>The deepest web whose path prefixes the URL given to the constructor.</summary>
        public SPWeb OpenWeb()
        {
            SPWeb web = root, next;
            // The same SPWeb objects come back on every call in this stub, whereas SharePoint's
            // OpenWeb returns a new SPWeb each time, which the caller must dispose.
            while ((next = web.webs.FirstOrDefault(w => U.Under(path, w.ServerRelativeUrl))) != null)
                web = next;
            return web;
        }

        /// <summary>
        /// Dispose does nothing here, and neither does SPWeb.Dispose, whereas SharePoint's versions
        /// release the site's or web's resources.
        /// </summary>
        public void Dispose() { }
    }

    public class SPWebCollection : SPCollection<SPWeb>
    {
        internal SPWebCollection(List<SPWeb> webs) : base(webs) { }
    }

    public class SPWeb : IDisposable
    {
        const int ErrorCode = -2130575305;
        const string FieldVar = "urn:schemas-microsoft-com:office:office#";

        internal readonly SPWebApplication app;
        internal readonly SPWeb parent;
        internal readonly int currentUser;
        internal readonly List<SPWeb> webs = new List<SPWeb>();
        readonly List<SPList> lists = new List<SPList>();

        /// <summary>A site file Site or Web element: Title, Name (sub webs), CurrentUser (user list item id).</summary>
        internal SPWeb(SPWebApplication app, SPWeb parent, XElement x, string path)
        {
            this.app = app;
            this.parent = parent;
            ServerRelativeUrl = path;
            ID = U.Id(path);
            Title = (string)x.Attribute("Title");
            Name = parent == null ? "" : (string)x.Attribute("Name");
            currentUser = parent == null ? (int)x.Attribute("CurrentUser") : parent.currentUser;
            foreach (XElement l in x.Elements("List"))
                lists.Add(SPList.Load(this, l));
            foreach (XElement w in x.Elements("Web"))
                webs.Add(new SPWeb(app, this, w, U.Join(path, (string)w.Attribute("Name"))));
        }

        public Guid ID { get; private set; }
        public string Title { get; private set; }
        public string Name { get; private set; }
        public string ServerRelativeUrl { get; private set; }
        /// <summary>Absolute, without a trailing slash.</summary>
        public string Url { get { return app.uri.GetLeftPart(UriPartial.Authority) + ServerRelativeUrl.TrimEnd('/'); } }
        public SPWebCollection Webs { get { return new SPWebCollection(webs); } }
        public SPListCollection Lists { get { return new SPListCollection(lists); } }

        public SPList SiteUserInfoList
        {
            get { SPWeb w = this; while (w.parent != null) w = w.parent; return w.lists.First(l => l.userInfo); }
        }

        internal string UserName(int id)
        {
            return (string)SiteUserInfoList.GetItemById(id).Get("Title");
        }

        /// <summary>A server-relative, unescaped path without a trailing slash, from an absolute,
        /// server-relative or web-relative URL.</summary>
        internal string Path(string url)
        {
            Uri u;
            if (Uri.TryCreate(url, UriKind.Absolute, out u) && u.Scheme.StartsWith("http")) url = u.AbsolutePath;
            url = Uri.UnescapeDataString(url);
            if (!url.StartsWith("/")) url = U.Join(ServerRelativeUrl, url);
            return url.Length > 1 ? url.TrimEnd('/') : url;
        }

        SPList ListAt(string url)
        {
            string path = Path(url);
            SPList list = lists.Where(l => U.Under(path, l.RootPath)).OrderByDescending(l => l.RootPath.Length).FirstOrDefault();
            if (list == null) throw new FileNotFoundException("No list at " + url + ".");
            return list;
        }

        public SPList GetList(string serverRelativeUrl)
        {
            return ListAt(serverRelativeUrl);
        }

        public SPList GetListFromUrl(string pageUrl)
        {
            return ListAt(pageUrl);
        }

        public SPFolder GetFolder(string url)
        {
            SPList list = ListAt(url);
            string path = Path(url);
            if (U.Eq(path, list.RootPath)) return list.RootFolder;
            SPListItem it = list.FindByPath(path);
            if (it == null || !it.folder) throw new FileNotFoundException("No folder at " + url + ".");
            return it.Folder;
        }

        public SPFile GetFile(string url)
        {
            SPListItem it = ListAt(url).FindByPath(Path(url));
            if (it == null || it.File == null) throw new FileNotFoundException("No file at " + url + ".");
            return it.File;
        }

        /// <summary>All items (not folders) of the lists named in query.Lists that match its Where,
        /// with string columns for the view fields plus WebId and ListId.</summary>
        public DataTable GetSiteData(SPSiteDataQuery query)
        {
            // Only this web's own lists are searched here, and only the ID attributes in
            // query.Lists pick them; when none is given, every list is taken. SharePoint's
            // GetSiteData can also span subwebs through the query's Webs setting and can pick
            // lists by BaseType or ServerTemplate.
            List<Guid> ids = Regex.Matches(query.Lists ?? "", "ID=\"([^\"]+)\"").Cast<Match>().Select(m => new Guid(m.Groups[1].Value)).ToList();
            List<SPList> selected = lists.Where(l => ids.Count == 0 || ids.Contains(l.ID)).ToList();
            IEnumerable<SPListItem> items = selected.SelectMany(l => Caml.Run(l, l.InScope(null, "Recursive"), query.Query, 0));
            if (query.RowLimit > 0) items = items.Take((int)query.RowLimit);
            return Caml.Table(Caml.Names(selected.FirstOrDefault(), query.ViewFields), items, true);
        }

        /// <summary>
        /// Runs an ows:Batch of Methods (Cmd Save, Delete or Moderate), answering
        /// &lt;Results&gt;&lt;Result ID="M0" Code="0"&gt;&lt;ID&gt;5&lt;/ID&gt;&lt;/Result&gt;...
        /// or, for a failed method, a non-zero Code with the message in ErrorText.
        /// </summary>
        public string ProcessBatchData(string batchData)
        {
            // The caller's batch uses the ows: prefix without declaring it.
            if (!batchData.Contains("xmlns:ows")) batchData = batchData.Replace("<ows:Batch", "<ows:Batch xmlns:ows=\"urn:ows\"");
            XElement batch = XDocument.Parse(batchData).Root;
            var results = new XElement("Results");
            foreach (XElement m in batch.Elements("Method"))
            {
                var result = new XElement("Result", new XAttribute("ID", (string)m.Attribute("ID") ?? ""));
                results.Add(result);
                try
                {
                    var vars = new Dictionary<string, string>();
                    foreach (XElement v in m.Elements("SetVar")) vars[(string)v.Attribute("Name")] = v.Value;
                    int id = RunMethod(Lists[new Guid(m.Element("SetList").Value.Trim())], vars);
                    result.Add(new XAttribute("Code", 0), new XElement("ID", id));
                }
                catch (Exception e)
                {
                    result.Add(new XAttribute("Code", ErrorCode), new XElement("ErrorText", e.Message));
                    if ((string)batch.Attribute("OnError") == "Return") break;
                }
            }
            return results.ToString();
        }

        int RunMethod(SPList list, Dictionary<string, string> vars)
        {
            Func<string, string> var = n => vars.ContainsKey(n) ? vars[n] : null;
            string cmd = var("Cmd"), fileRef = var("owsfileref"), hidden = var("owshiddenversion"), status = var(FieldVar + "_ModerationStatus");
            SPListItem item;
            int id;
            if (var("ID") == "New")
            {
                if (cmd != "Save") throw new SPException("Only Save can create an item.");
                bool folder = var("Type") == "1";
                if (!folder && list is SPDocumentLibrary) throw new SPException("Files are added by uploading them, not by a batch.");
                string path = folder ? Path(fileRef ?? "") : null;
                item = folder ? list.NewItem(path.Substring(0, path.LastIndexOf('/')), path.Substring(path.LastIndexOf('/') + 1), true)
                    : list.NewItem(var("RootFolder") == null ? list.RootPath : Path(var("RootFolder")), null, false);
                SetFields(item, vars);
                list.items.Add(item);
                return item.id;
            }
            item = int.TryParse(var("ID"), out id) ? list.Find(id) : fileRef == null ? null : list.FindByPath(Path(fileRef));
            if (item == null) throw new SPException("Item does not exist. It may have been deleted by another user.");
            item.CheckWritable();
            if (cmd == "Delete")
            {
                list.Delete(item);
                return item.id;
            }
            if (cmd != "Save" && cmd != "Moderate") throw new SPException("Unknown command " + cmd + ".");
            if (hidden != null && hidden != item.Version.ToString())
                throw new SPException("Save Conflict. Your changes conflict with those made concurrently by another user. Reload the item and try again.");
            if (cmd == "Moderate" && !list.moderated) throw new SPException("Content approval is not enabled for the list " + list.Title + ".");
            if (cmd == "Save")
            {
                SetFields(item, vars);
                string newName = var("owsnewfileref");
                if (!string.IsNullOrEmpty(newName))
                    item.Rename(newName + (item.folder || !item.name.Contains(".") ? "" : item.name.Substring(item.name.LastIndexOf('.'))));
            }
            // A Save carries the loaded status along; only a changed one counts.
            if (status != null && list.moderated && (cmd == "Moderate" || status != var("owshiddenmodstatus")))
                item.values["_ModerationStatus"] = int.Parse(status);
            item.Touch();
            return item.id;
        }

        /// <summary>Sets the writable fields named by the batch, all or none.</summary>
        static void SetFields(SPListItem item, Dictionary<string, string> vars)
        {
            var values = new Dictionary<string, object>();
            foreach (KeyValuePair<string, string> v in vars.Where(v => v.Key.StartsWith(FieldVar)))
            {
                SPField f = item.list.Fields.Find(v.Key.Substring(FieldVar.Length));
                if (f == null || f.ReadOnlyField) continue;
                try
                {
                    values[f.InternalName] = f.Parse(v.Value);
                }
                catch (FormatException e)
                {
                    throw new SPException("Invalid value '" + v.Value + "' for the field " + f.Title + ": " + e.Message);
                }
            }
            foreach (KeyValuePair<string, object> v in values) item.values[v.Key] = v.Value;
        }

        public void Dispose() { }
    }

    internal static class U
    {
        /// <summary>A stable id from a name, so a reloaded farm keeps its ids.</summary>
        internal static Guid Id(string key)
        {
            using (var md5 = MD5.Create())
                return new Guid(md5.ComputeHash(Encoding.UTF8.GetBytes(key)));
        }

        internal static DateTime Now
        {
            get { DateTime n = DateTime.Now; return new DateTime(n.Ticks - n.Ticks % TimeSpan.TicksPerSecond); }
        }

        internal static string Join(string path, string name)
        {
            return path.TrimEnd('/') + "/" + name;
        }

        internal static bool Eq(string a, string b)
        {
            return string.Equals(a, b, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>True when path is folder or below it.</summary>
        internal static bool Under(string path, string folder)
        {
            return Eq(path, folder) || path.StartsWith(folder.TrimEnd('/') + "/", StringComparison.OrdinalIgnoreCase);
        }
    }
}
