/*
 * Exercises the three object-model data sources on the in-memory farm. The tests cover what rows
 * and columns each gives for a list and a library, folder scope, view queries, saving edits, new
 * items, folders and deletions, stale-save conflicts, check-out and check-in, moderation, and
 * event suppression. The constructor reloads the farm, and xUnit creates a new instance for every
 * test, so each test starts from the same farm. Source builds any of the source types through
 * Activator with the same settings, which lets the Theory run identical checks through each one.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Xunit;

namespace ListItemEditor.Tests
{
    /// <summary>
    /// Object-model mode: the three data sources over the Microsoft.SharePoint stand-in and the
    /// farm of its site file (Tasks list, Documents library with content approval).
    /// </summary>
    [Collection("Farm")]
    public class ObjectModelTests
    {
        public ObjectModelTests()
        {
            SPFarm.Reload();
        }

        private static GridViewDataSourceSiteData Source(Type type, string list, string folder = null)
        {
            // The type must be GridViewDataSourceSiteData or derive from it and have a public
            // parameterless constructor, or creation or the cast fails.
            var source = (GridViewDataSourceSiteData)Activator.CreateInstance(type);
            source.Settings = new GridViewDataSourceSettings { WebUrl = "http://localhost:8080/", ListName = list, RootFolder = folder };
            return source;
        }

        private static DataRow Row(DataTable table, string column, string value)
        {
            // Returns null when no row matches, which tests use to check absence; deleted rows are
            // skipped because reading their values throws.
            return table.Rows.Cast<DataRow>().SingleOrDefault(r => r.RowState != DataRowState.Deleted && r[column].ToString() == value);
        }

        [Theory]
        [InlineData(typeof(GridViewDataSourceSiteData))]
        [InlineData(typeof(GridViewDataSourceSPQuery))]
        [InlineData(typeof(GridViewDataSourceSPQueryCustom))]
        public void ListAndLibraryLoadThroughEachSource(Type type)
        {
            bool siteData = type == typeof(GridViewDataSourceSiteData);
            var tasks = Source(type, "Tasks");
            DataTable table = tasks.GetData();

            Assert.Equal("All Items", tasks.Settings.ViewName);
            DataRow report = Row(table, "Title", "Write report");
            Assert.Equal("1;#Red", report["Category"]);
            // Only the custom SPQuery source types Priority as double; the others keep it as text,
            // and each prints it as 2.
            Assert.Equal(type == typeof(GridViewDataSourceSPQueryCustom) ? typeof(double) : typeof(string), table.Columns["Priority"].DataType);
            Assert.Equal("2", report["Priority"].ToString());
            // Site data gives every item of the list but no folders; SPQuery the root folder's rows.
            Assert.Equal(siteData, Row(table, "Title", "Old task") != null);
            Assert.Equal(!siteData, Row(table, "Title", "Archive") != null);
            // Multi-lookups are left out of site data only, calculated fields out of every source.
            Assert.Equal(!siteData, table.Columns.Contains("Tags"));
            Assert.False(table.Columns.Contains("Summary"));

            table = Source(type, "Documents").GetData();
            // FileLeafRef holds id;#name (for example 6;#plan.txt); the bare names are compared
            // after ParseLookupValue.
            List<string> names = table.Rows.Cast<DataRow>().Select(r => Utility.ParseLookupValue(r["FileLeafRef"].ToString())).OrderBy(n => n).ToList();
            // Site data lists all four files, including the two inside Reports, but not the
            // folder; SPQuery gives the root's two files and the Reports folder row.
            Assert.Equal(siteData ? new[] { "plan.txt", "q1.txt", "readme.txt", "summary.txt" } : new[] { "plan.txt", "readme.txt", "Reports" }, names);
            Assert.Equal("2;#Jane Doe", Row(table, "FileLeafRef", "6;#plan.txt")["CheckoutUser"]);
        }

        [Fact]
        public void RecursiveScopeKeepsToTheChosenFolder()
        {
            // RootFolder is given as a server-relative URL.
            var source = Source(typeof(GridViewDataSourceSPQuery), "Documents", "/Shared Documents/Reports");
            source.Settings.ViewScope = ViewScope.Recursive;
            DataTable table = source.GetData();

            // Only the two files under Reports come back; readme.txt and plan.txt in the library's
            // root are left out.
            Assert.Equal(new[] { "q1.txt", "summary.txt" }, table.Rows.Cast<DataRow>().Select(r => Utility.ParseLookupValue(r["FileLeafRef"].ToString())).OrderBy(n => n));
        }

        [Fact]
        public void ViewQueryFiltersAndOrdersTheRows()
        {
            var source = Source(typeof(GridViewDataSourceSPQuery), "Tasks");
            source.Settings.ViewName = "Open Tasks";
            DataTable table = source.GetData();

            // Not done and priority above 1, latest due date first.
            Assert.Equal(new[] { "Review budget", "Write report" }, table.Rows.Cast<DataRow>().Select(r => r["Title"]).ToArray());
        }

        [Fact]
        public void EditNewItemNewFolderAndDeleteShowAfterReload()
        {
            // The custom SPQuery source is used because it types Priority as double, which the 7.5
            // edit needs.
            var source = Source(typeof(GridViewDataSourceSPQueryCustom), "Tasks");
            DataTable table = source.GetData();
            Row(table, "Title", "Write report")["Priority"] = 7.5;
            Row(table, "Title", "Book room").Delete();
            DataRow added = table.NewRow();
            added["Title"] = "Plan party";
            added["Category"] = "2;#Green";
            table.Rows.Add(added);
            // With a count of 1, one folder row is appended at the end of the table, which is why
            // the last row is taken as the folder.
            Utility.AddNewItemsFolders(table, 1);
            DataRow folder = table.Rows[table.Rows.Count - 1];
            folder["Title"] = "Plans";
            source.ApplyDataChanges(table);

            Assert.False(table.HasErrors);
            // New IDs follow the order the rows were added: 6 for the item, then 7 for the folder.
            Assert.Equal(6, added["ID"]);
            Assert.Equal(7, folder["ID"]);

            table = Source(typeof(GridViewDataSourceSPQueryCustom), "Tasks").GetData();
            Assert.Equal(7.5, Row(table, "Title", "Write report")["Priority"]);
            Assert.Null(Row(table, "Title", "Book room"));
            Assert.Equal("2;#Green", Row(table, "Title", "Plan party")["Category"]);
            // A folder's FileRef is its ID, ;# and its server-relative path without a leading
            // slash.
            Assert.Equal("7;#Lists/Tasks/Plans", Row(table, "Title", "Plans")["FileRef"]);

            // A row added while a folder is open is saved into that folder.
            source = Source(typeof(GridViewDataSourceSPQueryCustom), "Tasks", "/Lists/Tasks/Plans");
            table = source.GetData();
            // The new folder starts empty.
            Assert.Equal(0, table.Rows.Count);
            DataRow inside = table.NewRow();
            inside["Title"] = "Inside";
            table.Rows.Add(inside);
            source.ApplyDataChanges(table);
            // Item 8 is stored in Plans, and its FileRef is the folder path followed by 8_.000.
            Assert.Equal("8;#Lists/Tasks/Plans/8_.000", Row(source.GetData(), "Title", "Inside")["FileRef"]);
        }

        [Fact]
        public void StaleSaveIsRefusedWhileTheSameTableSavesAgain()
        {
            var first = Source(typeof(GridViewDataSourceSiteData), "Tasks");
            var second = Source(typeof(GridViewDataSourceSiteData), "Tasks");
            // With resync off, the table is not reloaded after a save, so the second save below
            // depends on the row's own version having been updated.
            first.Settings.ResyncAfterUpdate = false;
            // Both tables are read before any save, so theirs holds item 1 at its original
            // version.
            DataTable mine = first.GetData(), theirs = second.GetData();

            Row(mine, "ID", "1")["Title"] = "Once";
            first.ApplyDataChanges(mine);
            // The local hidden version follows the server's, so no reload is needed.
            Row(mine, "ID", "1")["Title"] = "Twice";
            first.ApplyDataChanges(mine);
            Assert.False(mine.HasErrors);

            DataRow stale = Row(theirs, "ID", "1");
            stale["Title"] = "Late";
            second.ApplyDataChanges(theirs);
            // The refused row keeps a Save Conflict error and stays Modified, so the user's edit
            // is not lost.
            Assert.StartsWith("Save Conflict", stale.RowError);
            Assert.Equal(DataRowState.Modified, stale.RowState);
            // A fresh load shows the first source's last save, untouched by the refused one.
            Assert.Equal("Twice", Row(Source(typeof(GridViewDataSourceSiteData), "Tasks").GetData(), "ID", "1")["Title"]);
        }

        [Fact]
        public void CheckOutInAndModerationChangeTheRows()
        {
            var source = Source(typeof(GridViewDataSourceSPQuery), "Documents");
            // _UIVersionString is requested explicitly; _Level, CheckoutUser and
            // _ModerationStatus, which the asserts also read, are in the rows anyway.
            source.Settings.ViewFields = new List<string> { "FileLeafRef", "_UIVersionString" };
            DataTable table = source.GetData();
            DataRow readme = Row(table, "FileLeafRef", "5;#readme.txt"), plan = Row(table, "FileLeafRef", "6;#plan.txt");

            // plan.txt is already checked out to Jane Doe, so it fails with her name in its row
            // error while readme.txt is checked out; _Level 255 marks a checked-out file.
            source.CheckOutInFiles(new List<DataRow> { readme, plan }, CheckOutAction.CheckOut);
            Assert.Equal("255", readme["_Level"]);
            Assert.Equal("1;#Admin", readme["CheckoutUser"]);
            Assert.Contains("Jane Doe", plan.RowError);
            source.CheckOutInFiles(new List<DataRow> { readme }, CheckOutAction.UndoCheckOut);
            // Undoing the check-out brings _Level back to 1 (published) and empties CheckoutUser.
            Assert.Equal("1", readme["_Level"]);
            Assert.Equal("", readme["CheckoutUser"].ToString());

            source.CheckOutInFiles(new List<DataRow> { readme }, CheckOutAction.CheckOut);

            // A minor check-in gives version 1.1, _Level 2 (draft) and moderation status 3
            // (draft), since the library has content approval.
            source.CheckOutInFiles(new List<DataRow> { readme }, CheckOutAction.CheckInMinor);
            Assert.Equal("1.1", readme["_UIVersionString"]);
            Assert.Equal("2", readme["_Level"]);
            Assert.Equal("3", readme["_ModerationStatus"]);

            source.CheckOutInFiles(new List<DataRow> { readme }, CheckOutAction.CheckOut);
            // A major check-in gives 2.0 and moderation status 2, pending approval.
            source.CheckOutInFiles(new List<DataRow> { readme }, CheckOutAction.CheckInMajor);
            Assert.Equal("2.0", readme["_UIVersionString"]);
            Assert.Equal("2", readme["_ModerationStatus"]);

            // Approval sets moderation status 0 and clears the row error.
            source.Moderate(new List<DataRow> { readme }, ModerationStatus.Approved);
            Assert.Equal("0", readme["_ModerationStatus"]);
            Assert.Equal("", readme.RowError);

            // A list without content approval refuses moderation.
            var tasks = Source(typeof(GridViewDataSourceSPQuery), "Tasks");
            DataTable taskTable = tasks.GetData();
            DataRow task = Row(taskTable, "ID", "1");
            tasks.Moderate(new List<DataRow> { task }, ModerationStatus.Approved);
            Assert.Contains("Content approval", task.RowError);
        }

        [Fact]
        public void SuppressEventsSwitchesEventFiringBackOn()
        {
            // EventFiringDisabled is a non-public static property, read and written through
            // reflection.
            PropertyInfo disabled = typeof(SPWeb).Assembly.GetType("Microsoft.SharePoint.SPEventManager")
                .GetProperty("EventFiringDisabled", BindingFlags.Static | BindingFlags.NonPublic);
            var source = Source(typeof(GridViewDataSourceSPQuery), "Tasks");
            source.Settings.SuppressEvents = true;
            DataTable table = source.GetData();
            Row(table, "ID", "2")["Title"] = "Quiet";
            // Firing is forced off before the save, so false afterwards shows the save switched it
            // back on instead of leaving it as found.
            disabled.SetValue(null, true, null);

            source.ApplyDataChanges(table);

            Assert.False(table.HasErrors);
            Assert.False((bool)disabled.GetValue(null, null));
        }
    }
}
