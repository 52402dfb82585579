// Stand-in for the SharePoint server object model (Microsoft.SharePoint.dll): lists and libraries,
// their items, folders and files, with check out / check in and versions.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace Microsoft.SharePoint
{
    public enum SPBaseType { GenericList, DocumentLibrary }

    public enum SPCheckinType { MinorCheckIn, MajorCheckIn, OverwriteCheckIn }

    public class SPList
    {
        /// <summary>Fields every list has ("name:type:flags:refs"); Own fields are computed "id;#value".</summary>
        const string StandardFields = "ID:Counter:r Title:Text Created:DateTime:r Modified:DateTime:r Author:User:r Editor:User:r " +
            "owshiddenversion:Integer:rh _ModerationStatus:ModStat:rh _Level:Integer:rh FSObjType:Own:rh FileRef:Own:rh " +
            "FileDirRef:Own:rh UniqueId:Own:rh FileLeafRef:File _UIVersionString:Text:r LinkTitle:Computed:r:Title";

        internal SPWeb web;
        internal string url;
        internal bool moderated, minorVersions, userInfo;
        internal int nextId = 1;
        internal readonly List<SPListItem> items = new List<SPListItem>();
        readonly List<SPField> fields = new List<SPField>();
        readonly List<SPView> views = new List<SPView>();

        public string Title { get; internal set; }
        public Guid ID { get; internal set; }
        public SPFieldCollection Fields { get { return new SPFieldCollection(fields); } }
        public SPViewCollection Views { get { return new SPViewCollection(this, views); } }
        public SPView DefaultView { get { return views.FirstOrDefault(v => v.DefaultView) ?? views.FirstOrDefault(); } }
        public SPFolder RootFolder { get { return new SPFolder(this, RootPath); } }
        public SPWeb ParentWeb { get { return web; } }
        public SPBaseType BaseType { get { return this is SPDocumentLibrary ? SPBaseType.DocumentLibrary : SPBaseType.GenericList; } }

        internal string RootPath { get { return U.Join(web.ServerRelativeUrl, url); } }

        /// <summary>
        /// A site file List element: Title, Url (web-relative), Type (Library, UserInfo), Moderated="1",
        /// Versioning="Minor"; Field, View, Item, File (its text is the content) and Folder children.
        /// </summary>
        internal static SPList Load(SPWeb web, XElement x)
        {
            string type = (string)x.Attribute("Type");
            SPList l = type == "Library" ? new SPDocumentLibrary() : new SPList();
            l.web = web;
            l.Title = (string)x.Attribute("Title");
            l.url = (string)x.Attribute("Url");
            // The list Guid is derived from the list's server-relative root path, so reloading the
            // same site file gives the same ID. SharePoint assigns each new list its own generated
            // Guid.
            l.ID = U.Id(l.RootPath);
            l.userInfo = type == "UserInfo";
            l.moderated = (string)x.Attribute("Moderated") == "1";
            l.minorVersions = (string)x.Attribute("Versioning") == "Minor";
            string std = StandardFields + (l is SPDocumentLibrary ? " CheckoutUser:User:r LinkFilename:Computed:r:FileLeafRef" : " Attachments:Attachments:r");
            foreach (string[] p in std.Split(' ').Select(s => (s + "::").Split(':')))
                l.fields.Add(SPField.Create(l, new XElement("Field", new XAttribute("Name", p[0]), new XAttribute("Type", p[1]), new XAttribute("Flags", p[2]), new XAttribute("Refs", p[3]))));
            foreach (XElement f in x.Elements("Field"))
                l.fields.Add(SPField.Create(l, f));
            foreach (XElement v in x.Elements("View"))
                l.views.Add(new SPView(l, (string)v.Attribute("Title"), ((string)v.Attribute("Fields")).Split(' '),
                    string.Concat(v.Elements("Query").Nodes().Select(n => n.ToString(SaveOptions.DisableFormatting))),
                    (string)v.Attribute("Default") == "1"));
            l.LoadItems(x, l.RootPath);
            return l;
        }

        void LoadItems(XElement x, string dir)
        {
            foreach (XElement e in x.Elements().Where(e => e.Name == "Item" || e.Name == "File" || e.Name == "Folder"))
            {
                SPListItem it = NewItem(dir, (string)e.Attribute("FileLeafRef"), e.Name == "Folder");
                foreach (XAttribute a in e.Attributes().Where(a => a.Name != "FileLeafRef"))
                    it.values[a.Name.LocalName] = Fields.GetFieldByInternalName(a.Name.LocalName).Parse(a.Value);
                if (e.Name == "File") it.content = Encoding.UTF8.GetBytes(e.Value);
                items.Add(it);
                if (it.folder) LoadItems(e, it.Path);
            }
        }

        /// <summary>A new item (not yet added) in folder dir; lists name items "ID_.000".</summary>
        internal SPListItem NewItem(string dir, string name, bool folder)
        {
            if (!U.Eq(dir, RootPath) && (FindByPath(dir) == null || !FindByPath(dir).folder))
                throw new SPException("The folder " + dir + " does not exist.");
            var it = new SPListItem { list = this, id = nextId++, dir = dir, folder = folder };
            if (string.IsNullOrEmpty(name) && (folder || this is SPDocumentLibrary))
                throw new SPException("A file or folder name is required.");
            it.name = string.IsNullOrEmpty(name) ? it.id + "_.000" : name;
            if (FindByPath(it.Path) != null)
                throw new SPException("A file or folder with the name " + it.Path + " already exists.");
            // UniqueId is likewise derived from the root path and item id, not generated fresh as
            // in SharePoint.
            it.uniqueId = U.Id(RootPath + "#" + it.id);
            DateTime now = U.Now;
            int[] me = { web.currentUser };
            it.values["Created"] = it.values["Modified"] = now;
            it.values["Author"] = it.values["Editor"] = me;
            it.values["owshiddenversion"] = 1;
            it.values["_ModerationStatus"] = moderated && !folder ? 2 : 0;
            // Every new item and file starts at version 1.0, even in a library with minor
            // versions. In SharePoint a new file in such a library starts as draft 0.1, and a
            // check in then moves it from there.
            it.values["_UIVersionString"] = "1.0";
            if (folder) it.values["Title"] = it.name;
            if (!(this is SPDocumentLibrary)) it.values["Attachments"] = false;
            return it;
        }

        internal SPListItem Find(int id)
        {
            return items.FirstOrDefault(i => i.id == id);
        }

        internal SPListItem FindByPath(string path)
        {
            return items.FirstOrDefault(i => U.Eq(i.Path, path));
        }

        internal void Delete(SPListItem item)
        {
            items.RemoveAll(i => i == item || (item.folder && U.Under(i.dir, item.Path)));
        }

        /// <summary>
        /// Default: items and folders directly in the folder; Recursive: all items below it, no
        /// folders; RecursiveAll: items and folders below it; FilesOnly: items directly in it.
        /// </summary>
        internal IEnumerable<SPListItem> InScope(string folder, string scope)
        {
            folder = folder ?? RootPath;
            switch (scope)
            {
                case "Recursive": return items.Where(i => !i.folder && U.Under(i.dir, folder));
                case "RecursiveAll": return items.Where(i => U.Under(i.dir, folder));
                case "FilesOnly": return items.Where(i => !i.folder && U.Eq(i.dir, folder));
                default: return items.Where(i => U.Eq(i.dir, folder));
            }
        }

        public SPListItemCollection GetItems(SPQuery query)
        {
            string scope = Regex.Match(query.ViewAttributes ?? "", "Scope=\"(\\w+)\"").Groups[1].Value;
            return new SPListItemCollection(this, Caml.Run(this, InScope(query.Folder == null ? null : query.Folder.ServerRelativeUrl, scope), query.Query, query.RowLimit), query.ViewFields);
        }

        public SPListItem GetItemById(int id)
        {
            SPListItem it = Find(id);
            if (it == null) throw new ArgumentException("Item does not exist. It may have been deleted by another user.");
            return it;
        }
    }

    public class SPDocumentLibrary : SPList
    {
    }

    public class SPListCollection : SPCollection<SPList>
    {
        internal SPListCollection(List<SPList> lists) : base(lists) { }

        public SPList this[string title]
        {
            get { return items.FirstOrDefault(l => string.Equals(l.Title, title, StringComparison.OrdinalIgnoreCase)) ?? Fail(title); }
        }

        public SPList this[Guid id]
        {
            get { return items.FirstOrDefault(l => l.ID == id) ?? Fail(id.ToString("B")); }
        }

        static SPList Fail(string name)
        {
            throw new ArgumentException("List '" + name + "' does not exist.");
        }
    }

    public class SPListItem
    {
        internal SPList list;
        internal int id;
        internal string dir, name;
        internal bool folder;
        internal Guid uniqueId;
        internal byte[] content;
        internal Dictionary<string, object> values = new Dictionary<string, object>();
        /// <summary>Values and content at check out, restored by UndoCheckOut.</summary>
        internal Dictionary<string, object> saved;
        internal byte[] savedContent;

        internal SPFile File { get { return folder || !(list is SPDocumentLibrary) ? null : new SPFile(this); } }
        internal SPFolder Folder { get { return folder ? new SPFolder(list, Path) : null; } }

        public object this[Guid fieldId]
        {
            get { return list.Fields[fieldId].GetValue(this); }
        }

        internal string Path { get { return dir + "/" + name; } }
        internal int Version { get { return (int)values["owshiddenversion"]; } }
        internal string UIVersion { get { return (string)values["_UIVersionString"]; } }

        internal int CheckedOutBy
        {
            get { var ids = Get("CheckoutUser") as int[]; return ids == null ? 0 : ids[0]; }
        }

        internal int Level
        {
            get { return CheckedOutBy == list.web.currentUser ? 255 : UIVersion.EndsWith(".0") ? 1 : 2; }
        }

        /// <summary>The stored value, or the value computed from the item for the Own fields.</summary>
        internal object Get(string field)
        {
            switch (field)
            {
                case "ID": return id;
                case "FileRef": return id + ";#" + Path.TrimStart('/');
                case "FileDirRef": return id + ";#" + dir.TrimStart('/');
                case "FileLeafRef": return id + ";#" + name;
                case "FSObjType": return id + ";#" + (folder ? 1 : 0);
                case "UniqueId": return id + ";#" + uniqueId.ToString("B");
                case "_Level": return Level;
            }
            object v;
            return values.TryGetValue(field, out v) ? v : null;
        }

        internal void CheckWritable()
        {
            int user = CheckedOutBy;
            if (user != 0 && user != list.web.currentUser)
                throw new SPException("The file \"" + Path + "\" is checked out for editing by " + list.web.UserName(user) + ".");
        }

        internal void Bump()
        {
            values["owshiddenversion"] = Version + 1;
        }

        internal void Touch()
        {
            Bump();
            values["Modified"] = U.Now;
            values["Editor"] = new[] { list.web.currentUser };
        }

        internal void Rename(string newName)
        {
            string old = Path, path = dir + "/" + newName;
            if (list.FindByPath(path) != null) throw new SPException("A file or folder with the name " + path + " already exists.");
            foreach (SPListItem i in list.items.Where(i => U.Under(i.dir, old)))
                i.dir = path + i.dir.Substring(old.Length);
            name = newName;
        }
    }

    public class SPListItemCollection : SPCollection<SPListItem>
    {
        readonly string viewFields;

        internal SPListItemCollection(SPList list, IEnumerable<SPListItem> items, string viewFields) : base(items.ToList())
        {
            List = list;
            this.viewFields = viewFields;
        }

        public SPList List { get; private set; }

        /// <summary>String columns named by the view fields (all fields without them).</summary>
        public DataTable GetDataTable()
        {
            return Caml.Table(Caml.Names(List, viewFields), items, false);
        }
    }

    public class SPFolder
    {
        readonly SPList list;

        internal SPFolder(SPList list, string path)
        {
            this.list = list;
            ServerRelativeUrl = path;
        }

        public string ServerRelativeUrl { get; private set; }
        public string Url { get { return ServerRelativeUrl.Substring(list.web.ServerRelativeUrl.TrimEnd('/').Length + 1); } }
        public SPFileCollection Files { get { return new SPFileCollection(list, ServerRelativeUrl); } }
    }

    public class SPFileCollection : SPCollection<SPFile>
    {
        readonly SPList list;
        readonly string path;

        internal SPFileCollection(SPList list, string path) : base(list.InScope(path, "FilesOnly").Select(i => i.File).ToList())
        {
            this.list = list;
            this.path = path;
        }

        /// <summary>Adds a file to the folder (urlOfFile: a name or a URL ending in the name).</summary>
        public SPFile Add(string urlOfFile, byte[] content, bool overwrite)
        {
            string name = urlOfFile.Substring(urlOfFile.LastIndexOf('/') + 1);
            SPListItem it = list.FindByPath(path + "/" + name);
            if (it != null)
            {
                if (!overwrite || it.folder) throw new SPException("A file with the name " + it.Path + " already exists.");
                it.CheckWritable();
                it.Touch();
            }
            else
                list.items.Add(it = list.NewItem(path, name, false));
            it.content = content;
            return it.File;
        }
    }

    public class SPFile
    {
        readonly SPListItem item;

        internal SPFile(SPListItem item)
        {
            this.item = item;
        }

        public string Name { get { return item.name; } }

        public void CheckOut()
        {
            if (item.CheckedOutBy != 0)
                throw new SPException("The file \"" + item.Path + "\" is already checked out by " + item.list.web.UserName(item.CheckedOutBy) + ".");
            item.saved = new Dictionary<string, object>(item.values);
            item.savedContent = item.content;
            item.values["CheckoutUser"] = new[] { item.list.web.currentUser };
            item.Bump();
        }

        public void UndoCheckOut()
        {
            Release();
            int version = item.Version;
            item.values = item.saved;
            item.content = item.savedContent;
            item.values["owshiddenversion"] = version + 1;
        }

        /// <summary>Minor raises 1.0 to 1.1, major to 2.0, overwrite keeps the version; with content
        /// approval a major check in waits for approval (Pending) and a minor one is a Draft.</summary>
        public void CheckIn(string comment, SPCheckinType checkinType)
        {
            Release();
            if (checkinType == SPCheckinType.MinorCheckIn && !item.list.minorVersions)
                throw new SPException("Minor versions are not enabled for this library.");
            string[] v = item.UIVersion.Split('.');
            int major = int.Parse(v[0]), minor = int.Parse(v[1]);
            if (checkinType == SPCheckinType.MinorCheckIn) minor++;
            else if (checkinType == SPCheckinType.MajorCheckIn) { major++; minor = 0; }
            item.values["_UIVersionString"] = major + "." + minor;
            if (item.list.moderated && checkinType != SPCheckinType.OverwriteCheckIn)
                item.values["_ModerationStatus"] = checkinType == SPCheckinType.MajorCheckIn ? 2 : 3;
            item.values.Remove("CheckoutUser");
            item.saved = null;
            item.Touch();
        }

        void Release()
        {
            if (item.CheckedOutBy == 0) throw new SPException("The file \"" + item.Path + "\" is not checked out.");
            item.CheckWritable();
        }
    }
}
