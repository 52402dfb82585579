// Stand-in for the SharePoint server object model (Microsoft.SharePoint.dll): list views.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;

namespace Microsoft.SharePoint
{
    public class SPView
    {
        readonly SPList list;
        readonly List<string> fields;

        internal SPView(SPList list, string title, IEnumerable<string> fields, string query, bool makeDefault)
        {
            this.list = list;
            this.fields = fields.ToList();
            Title = title;
            // The ID is derived from the list ID and title here, so a title gives the same ID on
            // every load, whereas SharePoint gives each new view its own GUID.
            ID = U.Id(list.ID + title);
            Query = query;
            DefaultView = makeDefault;
            // Libraries keep their view pages in Forms/, lists beside the items.
            Url = list.url + (list is SPDocumentLibrary ? "/Forms/" : "/") + title.Replace(" ", "") + ".aspx";
        }

        public Guid ID { get; private set; }
        public string Title { get; private set; }
        /// <summary>Web-relative, e.g. Lists/Tasks/AllItems.aspx.</summary>
        public string Url { get; private set; }
        public string ServerRelativeUrl { get { return U.Join(list.web.ServerRelativeUrl, Url); } }
        public string Query { get; set; }
        public bool DefaultView { get; set; }
        public SPViewFieldCollection ViewFields { get { return new SPViewFieldCollection(fields); } }

        /// <summary>A view made the default takes that flag from the others.</summary>
        public void Update()
        {
            if (DefaultView)
                foreach (SPView v in list.Views.Where(v => v != this))
                    v.DefaultView = false;
        }
    }

    public class SPViewCollection : SPCollection<SPView>
    {
        readonly SPList list;

        internal SPViewCollection(SPList list, List<SPView> views) : base(views)
        {
            this.list = list;
        }

        public SPView this[string title]
        {
            get { return items.FirstOrDefault(v => v.Title == title) ?? Fail(title); }
        }

        public SPView this[Guid id]
        {
            get { return items.FirstOrDefault(v => v.ID == id) ?? Fail(id.ToString("B")); }
        }

        /// <summary>
        /// rowLimit and paged are ignored in this stub, unlike SharePoint, which stores them as the
        /// view's row limit and paging.
        /// </summary>
        public SPView Add(string name, StringCollection fields, string query, uint rowLimit, bool paged, bool makeDefault)
        {
            if (items.Any(v => v.Title == name)) throw new SPException("A view named " + name + " already exists.");
            var view = new SPView(list, name, fields.Cast<string>(), query, makeDefault);
            items.Add(view);
            view.Update();
            return view;
        }

        static SPView Fail(string name)
        {
            throw new ArgumentException("View '" + name + "' does not exist.");
        }
    }

    public class SPViewFieldCollection : SPCollection<string>
    {
        internal SPViewFieldCollection(List<string> fields) : base(fields) { }

        public string SchemaXml
        {
            get { return string.Concat(items.Select(f => "<FieldRef Name=\"" + f + "\" />")); }
        }

        public void Add(string field)
        {
            items.Add(field);
        }

        public void DeleteAll()
        {
            items.Clear();
        }

        public StringCollection ToStringCollection()
        {
            var c = new StringCollection();
            c.AddRange(items.ToArray());
            return c;
        }
    }
}
