/*
 * Runs the program's web-services classes over HTTP against a SharePointServer hosted in the test
 * process, and checks the results through the same classes. Each test gets a new instance, so the
 * constructor reloads the farm and starts a fresh server on its own loopback port, and Dispose
 * stops that server. A GridViewDataSourceWebSvc built by Source holds the connection settings for
 * one list. The facts cover saving rows and refusing a stale save, lookup fields and view edits,
 * the site tree, uploads, and check-out and check-in.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Microsoft.SharePoint.Administration;
using SharePointWebServices;
using Xunit;

namespace ListItemEditor.Tests
{
    /// <summary>
    /// Web-services mode: the program's classes over SOAP and WebDAV against the web-services
    /// stand-in, started in-process on a free loopback port over the farm of the site file.
    /// </summary>
    [Collection("Farm")]
    public class WebServicesTests : IDisposable
    {
        /// <summary>
        /// Owned by this instance: started in the constructor and stopped in Dispose.
        /// </summary>
        private readonly SharePointServer server;
        /// <summary>
        /// Base address ending in a slash, so tests append relative paths directly, e.g. url +
        /// "subweb".
        /// </summary>
        private readonly string url;

        public WebServicesTests()
        {
            // The reload comes before the server starts, so the server is built over the freshly
            // reloaded farm.
            SPFarm.Reload();
            server = StartServer(out url);
        }

        /// <summary>
        /// Starts the web-services stand-in on a free loopback port.
        /// </summary>
        internal static SharePointServer StartServer(out string url)
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            url = "http://localhost:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
            probe.Stop();
            // Start returns the server itself, so the call can be chained and the started server
            // kept.
            return new SharePointServer(url).Start();
        }

        public void Dispose()
        {
            server.Stop();
        }

        /// <summary>
        /// Passing a null list, as the site-tree test does, gives settings that name only the web.
        /// </summary>
        private GridViewDataSourceWebSvc Source(string list, ViewScope scope = ViewScope.Default)
        {
            return new GridViewDataSourceWebSvc { Settings = new GridViewDataSourceSettings { WebUrl = url, ListName = list, UserName = "user", ViewScope = scope } };
        }

        /// <summary>
        /// Matches on the ToString of the cell; returns null when no row matches, and throws when
        /// several do.
        /// </summary>
        private static DataRow Row(DataTable table, string column, string value)
        {
            return table.Rows.Cast<DataRow>().SingleOrDefault(r => r[column].ToString() == value);
        }

        [Fact]
        public void EditsAndNewItemsSaveAndAStaleSaveIsRefused()
        {
            // Two independent sources load the same items. The stale table keeps the item versions
            // from before the saves below, so its own later save must conflict.
            GridViewDataSourceWebSvc source = Source("Tasks"), staleSource = Source("Tasks");
            DataTable table = source.GetData(), stale = staleSource.GetData();
            Assert.Equal("1;#Red", Row(table, "Title", "Write report")["Category"]);
            Assert.Equal(new DateTime(2024, 3, 5, 14, 0, 0), Row(table, "Title", "Write report")["DueDate"]);

            Row(table, "Title", "Write report")["Title"] = "Report written";
            DataRow added = table.NewRow();
            added["Title"] = "New task";
            added["Priority"] = 4.0;
            table.Rows.Add(added);
            // A single call sends both the edited row and the new row; the new row gets its
            // server-assigned ID filled in.
            source.ApplyDataChanges(table);
            Assert.False(table.HasErrors);
            Assert.NotEqual(DBNull.Value, added["ID"]);
            // The saved row came back with its new hidden version, so it saves again.
            Row(table, "Title", "Report written")["Priority"] = 7.0;
            source.ApplyDataChanges(table);
            Assert.False(table.HasErrors);

            // A fresh source reads back from the server, proving the values were stored and not
            // only changed in the local table.
            DataTable reloaded = Source("Tasks").GetData();
            Assert.Equal(7.0, Row(reloaded, "Title", "Report written")["Priority"]);
            Assert.Equal(4.0, Row(reloaded, "Title", "New task")["Priority"]);

            DataRow old = Row(stale, "Title", "Write report");
            old["Status"] = "Completed";
            // The conflict is reported on the row's RowError, not thrown, so the assertion after
            // the call still runs.
            staleSource.ApplyDataChanges(stale);
            Assert.Contains("Save Conflict", old.RowError);
        }

        [Fact]
        public void LookupColumnsAndViewEditingGoThroughTheServices()
        {
            var provider = new ListDataProviderWebSvc();
            GridViewDataSourceSettings settings = Source("Tasks").Settings;
            List<SpecialFieldData> fields = provider.GetSpecialFieldData(settings, new List<string> { "Title", "Category", "Tags" }, true);
            SpecialFieldData category = fields.Single(f => f.FieldName == "Category");
            Assert.Equal(FieldDisplayType.DropDown, category.FieldDisplayType);
            // Lookup choices are given in the SID column as "id;#value" strings, the same form the
            // grid cells use.
            Assert.Contains("1;#Red", category.DataTable.Rows.Cast<DataRow>().Select(r => r["SID"]));
            Assert.Equal(FieldDisplayType.MultiSelect, fields.Single(f => f.FieldName == "Tags").FieldDisplayType);
            Assert.Equal(FieldDisplayType.Link, fields.Single(f => f.FieldName == "Title").FieldDisplayType);

            ViewData view = provider.GetViewData(settings, "All Items");
            // Keeps the view's ID and query, but renames it to "Mine" and keeps only the Title
            // field; the reads that follow confirm both changes.
            provider.ModifyView(settings, view, new ViewData { ID = view.ID, Name = "Mine", ViewFields = new List<string> { "Title" }, Query = view.Query });
            Assert.Contains("Mine", provider.GetListViews(settings));
            Assert.Equal(new List<string> { "Title" }, provider.GetViewData(settings, "Mine").ViewFields);
        }

        [Fact]
        public void SiteTreeListsTheSubWebTheListsAndTheirViews()
        {
            var provider = new ListSiteMapProviderWSvc(Source(null).Settings);
            var app = (ListSiteMapNode)provider.RootNode.ChildNodes[0];
            List<ListSiteMapNode> children = app.ChildNodes.Cast<ListSiteMapNode>().ToList();
            Assert.Contains(children, n => n.NodeData.NodeType == ListSiteMapNodeType.List && n.Title == "Documents");
            ListSiteMapNode sub = children.Single(n => n.NodeData.NodeType == ListSiteMapNodeType.Web);
            Assert.Equal(url + "subweb", sub.Url);

            ListSiteMapNode links = sub.ChildNodes.Cast<ListSiteMapNode>().Single();
            Assert.Equal("Links", links.Title);
            // The view titles must come back in exactly this order; the second view's URL is then
            // checked by index.
            Assert.Equal(new[] { "All Items", "Local" }, links.ChildNodes.Cast<ListSiteMapNode>().Select(n => n.Title));
            Assert.Equal(url + "subweb/Lists/Links/Local.aspx", links.ChildNodes[1].Url);
        }

        [Fact]
        public void UploadedFileAppearsAndTheSameNameIsRefused()
        {
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string file = Path.Combine(dir, "upload.txt");
            File.WriteAllText(file, "uploaded");
            var results = new List<MultipleUploadFileHelper.ProgressEventArgs>();
            // One signal per FileUploaded event; the same file is passed twice, so two events are
            // expected. Wait returns false if they do not both arrive within 30 seconds.
            var done = new CountdownEvent(2);
            var helper = new MultipleUploadFileHelper();
            helper.FileUploaded += (s, e) => { results.Add(e); done.Signal(); };

            helper.UploadMultipleFiles(url + "Shared Documents/Reports", file, file);
            Assert.True(done.Wait(30000));
            // The directory is removed only after both events, so the file stays readable for the
            // whole upload.
            Directory.Delete(dir, true);

            Assert.True(results[0].Success);
            Assert.False(results[1].Success);
            // The second upload under the same name fails, and its message carries the HTTP status
            // 412.
            Assert.Contains("412", results[1].ErrorMessage);
            // Recursive scope lists items inside folders, so the file under Reports appears.
            // FileRef is in "id;#path" form, and ParseLookupValue strips the id part.
            DataTable table = Source("Documents", ViewScope.Recursive).GetData();
            Assert.Equal("Shared Documents/Reports/upload.txt", Utility.ParseLookupValue(Row(table, "FileLeafRef", "upload.txt")["FileRef"].ToString()));
        }

        [Fact]
        public void CheckOutAndInChangeTheRowsAndAnotherUsersFileIsRefused()
        {
            GridViewDataSourceWebSvc source = Source("Documents");
            DataTable table = source.GetData();
            DataRow readme = Row(table, "FileLeafRef", "readme.txt");
            var provider = new ListDataProviderWebSvc();

            // CheckOutInFiles updates the passed rows in place, which is why readme shows the new
            // CheckoutUser without a reload.
            source.CheckOutInFiles(new List<DataRow> { readme }, CheckOutAction.CheckOut);
            Assert.Equal("1;#Admin", readme["CheckoutUser"]);
            Assert.Equal(CheckOutStatus.CheckedOutCurrentUser, provider.GetCheckOutStatusFromDataRow(source.Settings, readme));

            // A minor check in leaves a draft in a library with content approval.
            source.CheckOutInFiles(new List<DataRow> { readme }, CheckOutAction.CheckInMinor);
            Assert.Equal(DBNull.Value, readme["CheckoutUser"]);
            Assert.Equal(ModerationStatus.Draft, provider.GetModerationStatusFromDataRow(source.Settings, readme));

            DataRow plan = Row(table, "FileLeafRef", "plan.txt");
            source.CheckOutInFiles(new List<DataRow> { plan }, CheckOutAction.CheckInMajor);
            // plan.txt is checked out by another user in the farm data, so the check-in is refused
            // and the reason goes to RowError.
            Assert.Contains("checked out for editing by Jane Doe", plan.RowError);
        }
    }
}
