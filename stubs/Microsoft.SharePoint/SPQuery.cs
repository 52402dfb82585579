// Stand-in for the SharePoint server object model (Microsoft.SharePoint.dll): queries and the
// CAML they carry (Where with Eq, Neq, Lt, Gt, Leq, Geq, IsNull, IsNotNull, And, Or; OrderBy).
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Xml.Linq;

namespace Microsoft.SharePoint
{
    public class SPQuery
    {
        public string Query { get; set; }
        public string ViewFields { get; set; }
        public string ViewAttributes { get; set; }
        public uint RowLimit { get; set; }
        public SPFolder Folder { get; set; }
    }

    public class SPSiteDataQuery
    {
        public string Query { get; set; }
        public string ViewFields { get; set; }
        public string Lists { get; set; }
        public uint RowLimit { get; set; }
    }

    internal static class Caml
    {
        static readonly IComparer<object> Cmp = Comparer<object>.Create(Compare);

        /// <summary>Nulls first, text without case, other values by their own order.</summary>
        static int Compare(object a, object b)
        {
            if (a == null || b == null) return (a == null ? 0 : 1) - (b == null ? 0 : 1);
            if (a is string || b is string) return string.Compare(a.ToString(), b.ToString(), StringComparison.OrdinalIgnoreCase);
            return ((IComparable)a).CompareTo(Convert.ChangeType(b, a.GetType()));
        }

        internal static List<SPListItem> Run(SPList list, IEnumerable<SPListItem> items, string query, uint rowLimit)
        {
            XElement q = XElement.Parse("<Query>" + query + "</Query>");
            XElement where = q.Descendants("Where").FirstOrDefault();
            if (where != null)
                items = items.Where(i => where.Elements().All(e => Eval(list, e, i)));
            IOrderedEnumerable<SPListItem> ordered = null;
            foreach (XElement fr in q.Descendants("OrderBy").Elements("FieldRef"))
            {
                SPField f = list.Fields.GetFieldByInternalName((string)fr.Attribute("Name"));
                Func<SPListItem, object> key = i => f.Keys(i, false).FirstOrDefault();
                bool desc = "FALSE".Equals((string)fr.Attribute("Ascending"), StringComparison.OrdinalIgnoreCase);
                ordered = ordered == null ? (desc ? items.OrderByDescending(key, Cmp) : items.OrderBy(key, Cmp))
                    : (desc ? ordered.ThenByDescending(key, Cmp) : ordered.ThenBy(key, Cmp));
            }
            if (ordered != null) items = ordered;
            if (rowLimit > 0) items = items.Take((int)rowLimit);
            return items.ToList();
        }

        static bool Eval(SPList list, XElement e, SPListItem item)
        {
            string op = e.Name.LocalName;
            if (op == "And") return e.Elements().All(c => Eval(list, c, item));
            if (op == "Or") return e.Elements().Any(c => Eval(list, c, item));
            XElement fr = e.Element("FieldRef"), value = e.Element("Value");
            SPField f = list.Fields.GetFieldByInternalName((string)fr.Attribute("Name"));
            bool byId = "TRUE".Equals((string)fr.Attribute("LookupId"), StringComparison.OrdinalIgnoreCase);
            List<object> keys = f.Keys(item, byId).ToList();
            if (op == "IsNull") return keys.Count == 0;
            if (op == "IsNotNull") return keys.Count > 0;
            object v = f.Key(value == null ? null : value.Value, byId);
            // Dates compare by day unless the value asks for the time too.
            if (v is DateTime && !"TRUE".Equals((string)value.Attribute("IncludeTimeValue"), StringComparison.OrdinalIgnoreCase))
            {
                v = ((DateTime)v).Date;
                keys = keys.Select(k => (object)((DateTime)k).Date).ToList();
            }
            IEnumerable<int> cmp = keys.Select(k => Compare(k, v));
            switch (op)
            {
                case "Eq": return cmp.Any(r => r == 0);
                case "Neq": return !cmp.Any(r => r == 0);
                case "Lt": return cmp.Any(r => r < 0);
                case "Gt": return cmp.Any(r => r > 0);
                case "Leq": return cmp.Any(r => r <= 0);
                case "Geq": return cmp.Any(r => r >= 0);
            }
            // Contains, BeginsWith, In and any other CAML operator outside the comparisons above
            // end here with an SPException, although SharePoint accepts Contains and BeginsWith.
            throw new SPException("Unsupported CAML element <" + op + ">.");
        }

        /// <summary>The internal names of the FieldRefs the list has, or all its fields.</summary>
        internal static List<string> Names(SPList list, string viewFields)
        {
            if (list == null) return new List<string>();
            if (string.IsNullOrEmpty(viewFields)) return list.Fields.Select(f => f.InternalName).ToList();
            return XElement.Parse("<r>" + viewFields + "</r>").Descendants("FieldRef")
                .Select(fr => list.Fields.Find((string)fr.Attribute("Name"))).Where(f => f != null)
                .Select(f => f.InternalName).Distinct().ToList();
        }

        internal static DataTable Table(List<string> names, IEnumerable<SPListItem> items, bool siteData)
        {
            var table = new DataTable();
            foreach (string n in names) table.Columns.Add(n);
            if (siteData) { table.Columns.Add("WebId"); table.Columns.Add("ListId"); }
            foreach (SPListItem i in items)
            {
                var row = names.Select(n => { SPField f = i.list.Fields.Find(n); return (object)(f == null ? null : SPField.Format(f.GetValue(i))) ?? DBNull.Value; }).ToList();
                if (siteData) { row.Add(i.list.web.ID.ToString("B")); row.Add(i.list.ID.ToString("B")); }
                table.Rows.Add(row.ToArray());
            }
            return table;
        }
    }
}
