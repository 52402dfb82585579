// Stand-in for the SharePoint server object model (Microsoft.SharePoint.dll): list fields and
// the conversion of item values between text, typed values and the "id;#text" lookup form.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace Microsoft.SharePoint
{
    public enum SPFieldType
    {
        Integer, Text, Note, DateTime, Counter, Choice, Lookup, Boolean, Number, Currency,
        Computed, Calculated, File, Attachments, User, Recurrence, CrossProjectLink, ModStat
    }

    public class SPField
    {
        internal SPList list;

        public string InternalName { get; internal set; }
        public string Title { get; internal set; }
        public Guid Id { get; internal set; }
        public string TypeAsString { get; internal set; }
        internal bool ReadOnlyField { get; set; }

        public SPFieldType Type
        {
            // A "MultiChoice" type string loses its prefix here and reads as Choice, and
            // "LookupMulti" and "UserMulti" read as Lookup and User. SharePoint has its own
            // MultiChoice value, which this enum lacks.
            get { return (SPFieldType)Enum.Parse(typeof(SPFieldType), TypeAsString.Replace("Multi", "")); }
        }

        public Type FieldValueType
        {
            get
            {
                switch (Type)
                {
                    case SPFieldType.Counter: case SPFieldType.Integer: case SPFieldType.ModStat: return typeof(int);
                    case SPFieldType.Number: case SPFieldType.Currency: return typeof(double);
                    case SPFieldType.DateTime: return typeof(DateTime);
                    case SPFieldType.Boolean: case SPFieldType.Attachments: return typeof(bool);
                    // Lookup and User fields fall through to string here. In SharePoint their
                    // value types are the SPFieldLookupValue and SPFieldUserValue classes, or
                    // their collections when multiple values are allowed.
                    default: return typeof(string);
                }
            }
        }

        /// <summary>
        /// Builds a field from a site file element: Name, Type (also LookupMulti, UserMulti and Own,
        /// a read-only "id;#value" field computed from the item itself), Title, Flags ("r" read-only;
        /// "h", hidden, is not modelled), List and ShowField (lookups), Refs (computed), Formula (calculated).
        /// </summary>
        internal static SPField Create(SPList list, XElement x)
        {
            string name = (string)x.Attribute("Name"), type = (string)x.Attribute("Type"), flags = (string)x.Attribute("Flags") ?? "";
            SPField f;
            if (type.StartsWith("User"))
                f = new SPFieldUser();
            else if (type.StartsWith("Lookup") || type == "Own")
                f = new SPFieldLookup { own = type == "Own", listTitle = (string)x.Attribute("List") };
            else if (type == "Computed")
                f = new SPFieldComputed { FieldReferences = ((string)x.Attribute("Refs") ?? "").Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries) };
            else if (type == "Calculated")
                f = new SPFieldCalculated { formula = (string)x.Attribute("Formula") };
            else
                f = new SPField();
            var lookup = f as SPFieldLookup;
            if (lookup != null)
            {
                lookup.multi = type.EndsWith("Multi");
                lookup.showField = (string)x.Attribute("ShowField") ?? "Title";
            }
            f.list = list;
            f.InternalName = name;
            f.Title = (string)x.Attribute("Title") ?? name;
            f.TypeAsString = type == "Own" ? "Lookup" : type;
            // The Id is derived from the list's ID and the internal name, so a field such as Title
            // gets a different Guid in each list. In SharePoint, built-in fields keep one fixed
            // Guid in every list.
            f.Id = U.Id(list.ID + name);
            f.ReadOnlyField = flags.Contains("r") || f is SPFieldComputed || f is SPFieldCalculated;
            return f;
        }

        /// <summary>Converts text (a batch SetVar, a site file attribute, a CAML value) to the stored value.</summary>
        internal virtual object Parse(string s)
        {
            if (string.IsNullOrEmpty(s)) return null;
            var c = CultureInfo.InvariantCulture;
            switch (Type)
            {
                case SPFieldType.Counter: case SPFieldType.Integer: case SPFieldType.ModStat:
                    return int.Parse(s, c);
                case SPFieldType.Number: case SPFieldType.Currency:
                    return double.Parse(s, c);
                case SPFieldType.DateTime:
                    // "2024-03-05T14:07:00Z" and "2024-03-05 14:07:00" both give 14:07, no zone shift.
                    return DateTime.SpecifyKind(DateTime.Parse(s, c, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal), DateTimeKind.Unspecified);
                case SPFieldType.Boolean: case SPFieldType.Attachments:
                    switch (s.ToLowerInvariant())
                    {
                        case "1": case "true": case "yes": return true;
                        case "0": case "false": case "no": return false;
                    }
                    throw new FormatException("Not a yes/no value: " + s);
                default:
                    return s;
            }
        }

        /// <summary>The typed value of the field for an item, as SPListItem[Guid] returns it.</summary>
        internal virtual object GetValue(SPListItem item)
        {
            return item.Get(InternalName);
        }

        /// <summary>The values a CAML condition compares (none when the field is empty).</summary>
        internal virtual IEnumerable<object> Keys(SPListItem item, bool byId)
        {
            object v = GetValue(item);
            return v == null ? new object[0] : new[] { v };
        }

        internal virtual object Key(string text, bool byId)
        {
            return Parse(text);
        }

        /// <summary>The text form of a value, as GetDataTable and GetSiteData give it.</summary>
        internal static string Format(object v)
        {
            if (v is DateTime) return ((DateTime)v).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            if (v is bool) return (bool)v ? "1" : "0";
            return v == null ? null : Convert.ToString(v, CultureInfo.InvariantCulture);
        }
    }

    public class SPFieldLookup : SPField
    {
        internal bool own, multi;
        internal string listTitle, showField;

        /// <summary>Own fields (FileRef, FSObjType...) point at their own list.</summary>
        internal virtual SPList TargetList
        {
            get { return own ? list : list.ParentWeb.Lists[listTitle]; }
        }

        public string LookupList { get { return TargetList.ID.ToString("B"); } }
        public string LookupField { get { return own ? InternalName : showField; } }
        public bool AllowMultipleValues { get { return multi; } }

        /// <summary>"3", "3;#Text", "1;#a;#2;#b" or a shown text give the looked-up item ids.</summary>
        internal override object Parse(string s)
        {
            if (string.IsNullOrEmpty(s)) return null;
            string[] parts = s.Split(new[] { ";#" }, StringSplitOptions.None);
            var ids = new List<int>();
            for (int i = 0; i < parts.Length; i += 2)
            {
                int id;
                if (int.TryParse(parts[i], out id)) ids.Add(id);
                else if (parts[i].Length > 0)
                {
                    SPListItem t = TargetList.items.FirstOrDefault(it => string.Equals(Text(it), parts[i], StringComparison.OrdinalIgnoreCase));
                    if (t == null) throw new FormatException("No item '" + parts[i] + "' in list " + TargetList.Title);
                    ids.Add(t.id);
                }
            }
            if (ids.Count > 1 && !multi) throw new FormatException("Only one value is allowed");
            return ids.Count == 0 ? null : ids.ToArray();
        }

        string Text(SPListItem target)
        {
            return Format(target.list.Fields.GetFieldByInternalName(LookupField).GetValue(target));
        }

        internal override object GetValue(SPListItem item)
        {
            if (own) return item.Get(InternalName);
            var ids = item.Get(InternalName) as int[];
            if (ids == null) return null;
            string s = string.Join(";#", ids.Select(id => TargetList.Find(id)).Where(t => t != null)
                .Select(t => t.id + ";#" + (multi ? Text(t).Replace(";", ";;") : Text(t))).ToArray());
            return s.Length == 0 ? null : s;
        }

        internal override IEnumerable<object> Keys(SPListItem item, bool byId)
        {
            var s = (string)GetValue(item);
            if (s == null) return new object[0];
            return s.Split(new[] { ";#" }, StringSplitOptions.None)
                .Where((p, i) => i % 2 == (byId ? 0 : 1))
                .Select(p => byId ? (object)int.Parse(p) : p);
        }

        internal override object Key(string text, bool byId)
        {
            return byId ? (object)int.Parse(text) : text;
        }
    }

    public class SPFieldUser : SPFieldLookup
    {
        internal override SPList TargetList
        {
            get { return list.ParentWeb.SiteUserInfoList; }
        }
    }

    public class SPFieldComputed : SPField
    {
        public string[] FieldReferences { get; internal set; }

        internal override object GetValue(SPListItem item)
        {
            return FieldReferences.Length == 0 ? null : list.Fields.GetFieldByInternalName(FieldReferences[0]).GetValue(item);
        }
    }

    /// <summary>
    /// The formula joins field references and quoted text with &amp;, e.g. =[Title]&amp;" ("&amp;[Status]&amp;")".
    /// </summary>
    public class SPFieldCalculated : SPField
    {
        internal string formula;

        internal override object GetValue(SPListItem item)
        {
            var sb = new StringBuilder();
            // Only field references and quoted text joined by & are handled. Any other formula
            // text, such as functions or arithmetic, is appended as literal text with its quotes
            // trimmed rather than evaluated, unlike SharePoint.
            foreach (string part in formula.TrimStart('=').Split('&').Select(p => p.Trim()))
                sb.Append(part.StartsWith("[") ? Format(list.Fields.Find(part.Trim('[', ']')).GetValue(item)) : part.Trim('"'));
            return sb.ToString();
        }
    }

    public class SPFieldCollection : SPCollection<SPField>
    {
        internal SPFieldCollection(List<SPField> fields) : base(fields) { }

        /// <summary>By internal name first, then by title.</summary>
        internal SPField Find(string name)
        {
            return items.FirstOrDefault(f => f.InternalName == name) ?? items.FirstOrDefault(f => f.Title == name);
        }

        internal SPField this[Guid id]
        {
            get { return items.FirstOrDefault(f => f.Id == id) ?? Fail(id.ToString()); }
        }

        public bool ContainsField(string name)
        {
            return Find(name) != null;
        }

        public SPField GetFieldByInternalName(string name)
        {
            return items.FirstOrDefault(f => f.InternalName == name) ?? Fail(name);
        }

        static SPField Fail(string name)
        {
            throw new ArgumentException("Field '" + name + "' does not exist.");
        }
    }
}
