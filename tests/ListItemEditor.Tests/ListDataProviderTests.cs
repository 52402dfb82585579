/*
 * Checks ListDataProvider against the in-memory farm. It covers which columns of a list get
 * special display data (link, drop-down, multi-select) together with their lookup tables, and how
 * ModifyView adds a view under a new name or updates the view whose name it keeps. All tests but
 * the library one reload the farm first, so view changes made by one test do not reach the next.
 * The "Farm" collection keeps them from running alongside the other tests that share the farm.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Microsoft.SharePoint.Administration;
using Xunit;

namespace ListItemEditor.Tests
{
    [Collection("Farm")]
    public class ListDataProviderTests
    {
        /// <summary>
        /// Each call builds a new settings object, so a test that sets ViewName on it changes no
        /// other test's settings.
        /// </summary>
        private static GridViewDataSourceSettings Settings(string listName)
        {
            return new GridViewDataSourceSettings { WebUrl = "http://localhost:8080/", ListName = listName, ViewName = "All Items" };
        }

        private static string[] Sids(SpecialFieldData data)
        {
            // The SID column holds each choice as id;#text, for example 1;#Red.
            return data.DataTable.Rows.Cast<DataRow>().Select(r => r["SID"].ToString()).ToArray();
        }

        [Fact]
        public void GetSpecialFieldData_LookupsGetTheirTablesAndTitleLinks()
        {
            SPFarm.Reload();
            // Besides real columns of Tasks, the list holds an unknown name and the hidden version
            // column, to show that these get no special data.
            var columns = new List<string> { "ID", "Title", "Priority", "Category", "Tags", "AssignedTo", "NoSuchColumn", "owshiddenversion" };
            Dictionary<string, SpecialFieldData> data = new ListDataProvider()
                .GetSpecialFieldData(Settings("Tasks"), columns, true).ToDictionary(d => d.FieldName);

            // Only four of the eight names come back: ID, Priority, the unknown name and
            // owshiddenversion get no entry.
            Assert.Equal(new[] { "AssignedTo", "Category", "Tags", "Title" }, data.Keys.OrderBy(k => k));
            Assert.Equal(FieldDisplayType.Link, data["Title"].FieldDisplayType);
            // Title is shown as a link to the item and so has no lookup table.
            Assert.Null(data["Title"].DataTable);

            SpecialFieldData category = data["Category"];
            Assert.Equal(FieldDisplayType.DropDown, category.FieldDisplayType);
            Assert.Equal("Title", category.DisplayFieldName);
            // Ordered by the shown field, SID as "id;#text".
            Assert.Equal(new[] { "3;#Blue", "2;#Green", "1;#Red" }, Sids(category));

            // Tags is a multi-select whose choices are exactly Category's, in the same order.
            Assert.Equal(FieldDisplayType.MultiSelect, data["Tags"].FieldDisplayType);
            Assert.Equal(Sids(category), Sids(data["Tags"]));

            SpecialFieldData user = data["AssignedTo"];
            Assert.Equal(FieldDisplayType.DropDown, user.FieldDisplayType);
            // Contains rather than Equal: the user table may hold more users than Jane Doe.
            Assert.Contains("2;#Jane Doe", Sids(user));
        }

        [Fact]
        public void GetSpecialFieldData_LibraryLinksOnFileNameAndSkipsTablesWhenNotFetching()
        {
            var provider = new ListDataProvider();
            // The last argument false asks for no lookup tables.
            List<SpecialFieldData> data = provider.GetSpecialFieldData(Settings("Documents"), new List<string> { "Title", "FileLeafRef", "Editor" }, false);

            // In a library the file name is the link, not Title, which gets no entry; Editor, a
            // person field, is a drop-down.
            Assert.Equal(new[] { "FileLeafRef", "Editor" }, data.Select(d => d.FieldName));
            Assert.Equal(FieldDisplayType.Link, data[0].FieldDisplayType);
            Assert.Equal(FieldDisplayType.DropDown, data[1].FieldDisplayType);
            Assert.Null(data[1].DataTable);
        }

        [Fact]
        public void ModifyView_NewNameAddsAView()
        {
            SPFarm.Reload();
            var provider = new ListDataProvider();
            GridViewDataSourceSettings settings = Settings("Tasks");
            // The view is read first so that ModifyView gets the old view; the new name differs
            // from it, so a view is added.
            ViewData old = provider.GetViewData(settings, "Open Tasks");
            string query = "<OrderBy><FieldRef Name=\"Priority\" /></OrderBy>";

            provider.ModifyView(settings, old, new ViewData { Name = "By Priority", ViewFields = new List<string> { "Title", "Priority" }, Query = query });

            Assert.Contains("Open Tasks", provider.GetListViews(settings));
            ViewData added = provider.GetViewData(settings, "By Priority");
            // A different ID shows a separate view was created rather than the old one renamed.
            Assert.NotEqual(old.ID, added.ID);
            Assert.Equal(new[] { "Title", "Priority" }, added.ViewFields);
            Assert.Equal(query, added.Query);
            Assert.False(added.Default);
            // Adding under a new name leaves the old view's fields as they were.
            Assert.Equal(old.ViewFields, provider.GetViewData(settings, "Open Tasks").ViewFields);
        }

        [Fact]
        public void ModifyView_SameNameUpdatesFieldsQueryAndDefault()
        {
            SPFarm.Reload();
            var provider = new ListDataProvider();
            GridViewDataSourceSettings settings = Settings("Tasks");
            ViewData old = provider.GetViewData(settings, "Open Tasks");
            string query = "<Where><Eq><FieldRef Name=\"Status\" /><Value Type=\"Text\">Completed</Value></Eq></Where>";

            // Same name as the old view, so the view is updated in place, and it is also made the
            // default.
            provider.ModifyView(settings, old, new ViewData { Name = "Open Tasks", ViewFields = new List<string> { "Title", "Status" }, Query = query, Default = true });

            ViewData updated = provider.GetViewData(settings, "Open Tasks");
            Assert.Equal(old.ID, updated.ID);
            Assert.Equal(new[] { "Title", "Status" }, updated.ViewFields);
            Assert.Equal(query, updated.Query);
            Assert.True(updated.Default);
            // Only one view stays default: making Open Tasks default clears All Items.
            Assert.False(provider.GetViewData(settings, "All Items").Default);

            // The object-model data source loads the updated view.
            settings.ViewName = "Open Tasks";
            // The new query keeps only completed items, which in the farm is Book room alone, and
            // Status, a new view field, becomes a column.
            DataTable table = new GridViewDataSourceSPQuery { Settings = settings }.GetData();
            Assert.Equal(new[] { "Book room" }, table.Rows.Cast<DataRow>().Select(r => r["Title"].ToString()));
            Assert.True(table.Columns.Contains("Status"));
        }
    }
}
