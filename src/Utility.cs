/*
 * Shared helpers for editing SharePoint lists: sets of field names, CAML query building, parsing
 * and formatting of lookup values, and opening webs, lists, folders and documents. OpenUseWeb and
 * OpenUseList own the SPSite and SPWeb they open and dispose them when the callback returns.
 * Explore and OpenListInExplorer open a list folder, or an item's attachment folder, through a
 * hidden browser instance. The lookup helpers store a ';' inside a text as ";;", so that ";#" can
 * separate the entries.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Runtime.InteropServices.ComTypes;
using System.Text;
using System.Windows.Forms;
using Microsoft.SharePoint;
using mshtml;
using Binding = System.Windows.Forms.Binding;

namespace ListItemEditor
{
    public class Utility
    {
        /// <summary>
        /// Internal field names listed as read-only for the UI. Membership checks use the default
        /// comparer, so they are case-sensitive.
        /// </summary>
        public static readonly HashSet<string> UIReadonlyFields = new HashSet<string>
        {
            "ID",
            "FileRef",
            "_UIVersionString",
            "_UIVersion",
            "FileDirRef",
            "Last_x0020_Modified",
            "Created_x0020_Date",
            "FSObjType",
            "UniqueId",
            "ProgId",
            "ScopeId",
            "_IsCurrentVersion",
            "Attachments",
            "CheckoutUser",
            "_ModerationStatus",
            "_Level",
            "owshiddenversion"
        };

        /// <summary>
        /// Fields that GetViewFieldWithRequired adds to every view-field list.
        /// LibraryRequiredFields or ListRequiredFields is added on top, depending on the kind of
        /// list.
        /// </summary>
        public static readonly HashSet<string> RequiredFields = new HashSet<string>
{
    "ID"
    , "FileRef"
    , "_ModerationStatus"
    , "_Level"
    , "owshiddenversion"
    , "FSObjType"
};
        public static readonly HashSet<string> LibraryRequiredFields = new HashSet<string>
{
    "CheckoutUser"
};
        public static readonly HashSet<string> ListRequiredFields = new HashSet<string>
{
    "Attachments"
};
        /// <summary>
        /// Builds a CAML Where clause that matches any of the given IDs, nesting Or to the left
        /// because each Or takes two operands. For IDs 1, 2 and 3 it writes two opening Or tags,
        /// then Eq1 and Eq2, a closing Or, then Eq3 and another closing Or, giving Or(Or(1,2),3).
        /// An empty list returns an empty string.
        /// </summary>
        public static string GetQueryByIDs(List<string> ids)
        {
            var whereExpressions = new List<string>();
            foreach (string id in ids)
            {
                whereExpressions.Add(string.Format("<Eq><FieldRef Name=\"ID\" /><Value Type=\"Counter\">{0}</Value></Eq>", id));
            }
            if (whereExpressions.Count == 0)
                return string.Empty;
            var whereExpression = new StringBuilder();
            whereExpression.Append("<Where>");
            if (whereExpressions.Count == 1)
            {
                whereExpression.Append(whereExpressions[0]);
            }
            else
            {
                //chain several where condition by <Or>
                for (int i = 0; i < whereExpressions.Count - 1; i++)
                {
                    whereExpression.Append("<Or>");
                }
                whereExpression.Append(whereExpressions[0]);
                for (int i = 1; i < whereExpressions.Count; i++)
                {
                    whereExpression.Append(whereExpressions[i]);
                    whereExpression.Append("</Or>");
                }
            }
            whereExpression.Append("</Where>");
            return whereExpression.ToString();
        }
        /// <summary>
        /// Strips only the last extension, so "a.b.txt" gives "a.b". A name without a dot is
        /// returned unchanged.
        /// </summary>
        public static string GetFileNameWOExt(string name)
        {
            int idx = name.LastIndexOf(".");
            if (idx < 0)
                return name;
            return name.Substring(0, idx);
        }

        /// <summary>
        /// Returns the text after the first ";#", so "5;#Apple" gives "Apple". A value without the
        /// delimiter is returned whole, and null input throws a NullReferenceException.
        /// </summary>
        public static string ParseLookupValue(string value)
        {
            const string delimiter = ";#";
            int idx = value.IndexOf(delimiter);
            if (idx < 0)
                return value;
            return value.Substring(idx + delimiter.Length);
        }
        /// <summary>
        /// Copies the given fields, or starts empty when the list is null, then appends the
        /// required names that the caller did not list. The caller's fields come first, in their
        /// own order, and duplicates among them are kept.
        /// </summary>
        public static List<string> GetViewFieldWithRequired(List<string> viewFields, bool isLibrary)
        {
            List<string> fields;

            fields = viewFields == null ? new List<string>() : new List<string>(viewFields);
            var fieldset = new HashSet<string>(fields);
            fields.AddRange(RequiredFields.Where(f => !fieldset.Contains(f)));
            if (isLibrary)
                fields.AddRange(LibraryRequiredFields.Where(f => !fieldset.Contains(f)));
            else
                fields.AddRange(ListRequiredFields.Where(f => !fieldset.Contains(f)));
            return fields;
        }


        /// <summary>
        /// For attachments it returns false and opens nothing when the row is new, lacks an ID or
        /// Attachments column, has an empty ID, or has no attachments. Only "1" or a
        /// case-insensitive "true" count as having attachments. Otherwise it opens
        /// url/Attachments/id, or the given url for any other explore type, and returns true.
        /// </summary>
        public static bool Explore(string url, ExploreType exploreType, DataRow row)
        {
            if (exploreType == ExploreType.Attachments)
            {
                if (row.RowState == DataRowState.Added)
                    return false;
                if (!row.Table.Columns.Contains("ID") || !row.Table.Columns.Contains("Attachments"))
                    return false;
                string id = row["ID"].ToString();
                if (string.IsNullOrEmpty(id))
                    return false;
                string attachments = row["Attachments"].ToString();
                if ("1".Equals(attachments) || string.Compare("true", attachments, true) == 0)
                {
                    url = url.TrimEnd('/') + "/Attachments/" + id;
                    OpenListInExplorer(url);
                }
                else
                    return false;

            }
            else
            {
                OpenListInExplorer(url);
            }
            return true;
        }

        public delegate void UseWeb(SPWeb web);
        /// <summary>
        /// The site and web are disposed as soon as the callback returns, so useWeb must not keep
        /// or return them.
        /// </summary>
        public static void OpenUseWeb(string webUrl, UseWeb useWeb)
        {
            using (var spSite = new SPSite(webUrl))
            {
                using (var spWeb = spSite.OpenWeb())
                {
                    useWeb(spWeb);
                }
            }
        }

        public delegate void UseList(SPWeb web, SPList list);
        /// <summary>
        /// With no ListName, the path of the URL is treated as the list. A path ending in .aspx is
        /// resolved as a view page with GetListFromUrl, and any other path with GetList. When
        /// setWebUrlAndListName is true, the settings are overwritten with the web's full URL and
        /// the list title before the callback runs.
        /// </summary>
        public static void OpenUseList(GridViewDataSourceSettings settings, UseList useList, bool setWebUrlAndListName)
        {
            using (var spSite = new SPSite(settings.WebUrl))
            {
                using (var spWeb = spSite.OpenWeb())
                {
                    SPList spList = null;
                    if (string.IsNullOrEmpty(settings.ListName))
                    {
                        //It maybe a page for a list view;
                        string webRoot = new Uri(settings.WebUrl).AbsolutePath.TrimEnd('/');
                        if (webRoot.EndsWith(".aspx", StringComparison.InvariantCultureIgnoreCase))
                            spList = spWeb.GetListFromUrl(webRoot);
                        else
                            spList = spWeb.GetList(webRoot);
                    }
                    else
                        spList = spWeb.Lists[settings.ListName];
                    if (setWebUrlAndListName)
                    {
                        settings.WebUrl = spWeb.Url;
                        settings.ListName = spList.Title;
                    }
                    useList(spWeb, spList);
                }
            }
        }
        /// <summary>
        /// Ampersands are replaced first so that the entities added afterwards are not escaped a
        /// second time. Apostrophes are left as they are.
        /// </summary>
        public static string EscapeForXml(string s)
        {
            return s.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("\"", "&quot;");
        }

        /// <summary>
        /// Groups elements by their index divided by chunkSize, so 7 items with a chunkSize of 3
        /// give chunks of 3, 3 and 1. An empty array gives no chunks, and a chunkSize of 0 throws
        /// DivideByZeroException.
        /// </summary>
        public static T[][] SplitInChunks<T>(T[] arr, int chunkSize)
        {
            return arr.Select((t, idx) => new { t, idx })
                .GroupBy(o => o.idx / chunkSize, o => o.t)
                .Select(g => g.ToArray())
                .ToArray();
        }
        /// <summary>
        /// http://stackoverflow.com/questions/2537077/open-my-sharepoint-document-library-in-windows-explorer-with-credentials
        /// Explorer for WebDAV for SharePoint http://www.microsoft.com/en-us/download/details.aspx?id=6412
        /// url http://<sharepoint site>/<sharepoint lib>/ ie. http://server/site1/DOCLIB
        /// OWA: http://mydomain.com/owa/UrlAllowed.aspx
        /// NoADAuthCheckOnDAVRequests http://support.microsoft.com/kb/941422 
        /// HKEY_LOCAL_MACHINE\SYSTEM\CurrentControlSet\Services\WebClient\Parameters 
        /// http://www.codeproject.com/Articles/38441/How-to-open-network-drive-using-username-and-passw
        /// </summary>
        /// <param name="listUrl"></param>
        public static void OpenListInExplorer(string listUrl)
        {
            var missing = Missing.Value;
            // The hidden browser first loads a blank page so that a document exists to write into.
            // The written page applies the httpFolder behavior to open the URL as a folder view in
            // a new window, and then the hidden browser quits before the COM object is disposed.
            using (var ieCom = new IEComObject())
            {
                var browser = ieCom.Unknown as IWebBrowser2;
                browser.Navigate("about:blank", ref missing, ref missing, ref missing, ref missing);
                browser.Visible = false;
                var doc = browser.Document;
                var htmlDocument = doc as HTMLDocumentClass;

                string html =
                    "<html><body><style>.httpFolder {behavior: url(#default#httpFolder);}</style>"
                    + "<div id = 'oDAV'   class = 'httpFolder'/>"
                    + "<script>oDAV.navigateFrame('" + listUrl.TrimEnd('/') + "','_blank');</script></body></html>";
                htmlDocument.IHTMLDocument2_write(new object[] { html });
                browser.Quit();
            }
        }
        /// <summary>
        /// Returns the folder's path below the list root, or null when the folder is not under it.
        /// The list path is unescaped so that "%20" matches a space. For example, a list path of
        /// "/site/Shared%20Docs" and a folder of "/site/Shared Docs/A/B" give "A/B". The prefix
        /// match ignores case.
        /// </summary>
        public static string GetFolderListRelativePath(string listUrl, string folderServerRelativeUrl)
        {
            //the root folder will end with %20, instaed of space, so we use the unescaped path
            string listRootFolder = new Uri(listUrl).GetComponents(
                UriComponents.Path, UriFormat.Unescaped);
            if (!listRootFolder.StartsWith("/"))
                listRootFolder = "/" + listRootFolder;
            if (folderServerRelativeUrl.StartsWith(listRootFolder, StringComparison.InvariantCultureIgnoreCase))
                return folderServerRelativeUrl.Substring(listRootFolder.Length).TrimStart('/');
            return null;
        }

        /// <summary>
        /// Marks every row added since the last AcceptChanges as a folder by setting FSObjType to
        /// "1". Existing rows are left untouched.
        /// </summary>
        public static void MakeNewItemsFolders(DataTable table)
        {
            DataRow[] newRows = table.Select(null, null, DataViewRowState.Added);
            foreach (DataRow row in newRows)
            {
                row["FSObjType"] = "1";
            }
        }

        /// <summary>
        /// Appends rowNumber new rows that have only FSObjType set, to "1". A count of zero or less
        /// adds no rows.
        /// </summary>
        public static void AddNewItemsFolders(DataTable table, int rowNumber)
        {
            for (int i = 0; i < rowNumber; i++)
            {
                var row = table.NewRow();
                row["FSObjType"] = "1";
                table.Rows.Add(row);
            }
        }

        /// <summary>
        /// Splits on ";#" and rejoins any piece ending in an odd number of semicolons, because that
        /// delimiter came from an escaped ";" in the text. For "1;#a;;#b;#2;#c" the piece "a;"
        /// joins with "b" into "a;;#b", which unescapes to "a;#b". The pieces are then paired as ID
        /// and text, giving (1,"a;#b") and (2,"c"). A trailing ID without text gets empty text, and
        /// a non-numeric ID becomes 0.
        /// </summary>
        public static List<SPFieldLookupValue> ParseMultiLookupValue(string value)
        {
            var results = new List<SPFieldLookupValue>();
            if (string.IsNullOrEmpty(value))
                return results;
            string[] lookups = value.Split(new[] { ";#" }, StringSplitOptions.None);
            List<string> escaped = new List<string>();
            StringBuilder buffer = new StringBuilder();
            bool escaping = false;
            foreach (var s in lookups)
            {
                if ((s.Length - s.TrimEnd(';').Length) % 2 == 1)
                {
                    escaping = true;
                    buffer.Append(s);
                    buffer.Append(";#");
                }
                else
                {
                    string str;
                    if (escaping)
                    {
                        escaping = false;
                        buffer.Append(s);
                        str = buffer.ToString();
                        buffer.Length = 0;
                    }
                    else
                    {
                        str = s;
                    }
                    escaped.Add(str.Replace(";;", ";"));
                }
            }
            for (int i = 0; i < escaped.Count; i += 2)
            {
                results.Add(new SPFieldLookupValue(escaped[i], i + 1 >= escaped.Count ? string.Empty : escaped[i + 1]));
            }
            return results;

        }


        /// <summary>
        /// Does the reverse of ParseMultiLookupValue: it doubles each ';' in the texts and joins
        /// "id;#text" pairs with ";#". So (1,"a;#b") and (2,"c") become "1;#a;;#b;#2;#c". A null
        /// LookupValue throws.
        /// </summary>
        public static string FormatMultiLookupValues(List<SPFieldLookupValue> values)
        {
            return string.Join(";#",
                values.Select(s => string.Format("{0};#{1}", s.LookupId, s.LookupValue.Replace(";", ";;"))).ToArray());

        }

        /// <summary>
        /// Joins only the scheme and server of listUrl with the server-relative documentUrl, then
        /// opens the result through the shell. The Process object is disposed after Start, and the
        /// launched program keeps running.
        /// </summary>
        public static void OpenDocument(string listUrl, string documentUrl)
        {
            var listRootUrl = new Uri(listUrl).GetComponents(
                UriComponents.SchemeAndServer, UriFormat.Unescaped);
            var fileUrl = listRootUrl.TrimEnd('/') + "/" + documentUrl.TrimStart('/');
            using (var process = new Process
            {
                EnableRaisingEvents = false,
                StartInfo = { UseShellExecute = true, FileName = fileUrl }
            })
                process.Start();
        }
    }
}
