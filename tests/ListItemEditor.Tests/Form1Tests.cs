/*
 * Drives the main window, Form1, against the in-memory farm: each test reloads the farm, opens the
 * window on the Tasks list and checks loading, column types, saving, typing a new row and pasting.
 * Every test body is queued to one background STA thread built in the static constructor.
 * WithTasks blocks the xUnit thread until that body has run, then rethrows any failure with its
 * original stack. Web-services mode is chosen by setting the private cbSource combo box to its
 * first entry and giving a user name, and it needs a SharePointServer started by the test. The
 * "Farm" collection keeps these tests from running alongside the other tests that reload the same
 * farm.
 */
using System;
using System.Collections.Concurrent;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using ListItemEditor.UI;
using Microsoft.SharePoint.Administration;
using SharePointWebServices;
using Xunit;

namespace ListItemEditor.Tests
{
    /// <summary>
    /// The main window on the farm stand-in, in object-model mode (SPQuery, typed columns) and in
    /// web-services mode: load, save and paste through Form1 itself.
    /// </summary>
    [Collection("Farm")]
    public class Form1Tests
    {
        /// <summary>
        /// The farm's web URL in object-model mode; the web-services test passes the running
        /// server's URL instead.
        /// </summary>
        private const string WebUrl = "http://localhost:8080/";

        // Windows Forms wants one thread for its windows (and CustomIconProvider keeps its maps
        // per thread), so every test runs on this one STA thread.
        private static readonly BlockingCollection<Action> queue = new BlockingCollection<Action>();

        /// <summary>
        /// The consumer loop runs queued actions one after another and never ends; being a
        /// background thread, it does not keep the test process alive. SetApartmentState must come
        /// before Start, and STA is what Windows Forms windows and the Clipboard calls in the paste
        /// test require.
        /// </summary>
        static Form1Tests()
        {
            Thread thread = new Thread(() => { foreach (Action a in queue.GetConsumingEnumerable()) a(); }) { IsBackground = true };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        /// <summary>
        /// Reloads the farm, opens the window with Tasks loaded and runs the test on it.
        /// </summary>
        private static void WithTasks(Action<Form1, DataTable> test, string webUrl = WebUrl, bool webServices = false)
        {
            // error is written on the window thread and read here only after done.Wait returns, so
            // the event orders the write before the read.
            Exception error = null;
            using (ManualResetEventSlim done = new ManualResetEventSlim())
            {
                queue.Add(() =>
                {
                    try
                    {
                        // Reloading inside the queued action, before the window opens, means no
                        // test sees rows saved by an earlier one.
                        SPFarm.Reload();
                        using (Form1 form = new Form1())
                        {
                            form.Show();
                            // In these tests, index 0 of cbSource is the web-services source; it
                            // is set before LoadList so the list is loaded through it.
                            if (webServices)
                            {
                                ((ToolStripComboBox)typeof(Form1).GetField("cbSource", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form)).SelectedIndex = 0;
                                form.Settings.UserName = "user";
                            }
                            // LoadList runs on the window thread and binds the grid, so the grid's
                            // DataSource is the DataTable handed to the test.
                            form.LoadList(webUrl, "Tasks", null);
                            test(form, (DataTable)form.Grid.DataSource);
                        }
                    }
                    catch (Exception e)
                    {
                        error = e;
                    }
                    // Set after the catch so the waiting thread is released even when the test
                    // throws.
                    done.Set();
                });
                done.Wait();
            }
            // ExceptionDispatchInfo keeps the window thread's stack trace, so xUnit reports the
            // failing assertion where it happened.
            if (error != null)
                ExceptionDispatchInfo.Capture(error).Throw();
        }

        private static DataRow Row(DataTable table, string title)
        {
            // Single throws unless exactly one row has the title; title.Equals gets DBNull for
            // rows without a title and so never matches them.
            return table.Rows.Cast<DataRow>().Single(r => title.Equals(r["Title"]));
        }

        [Fact]
        public void LoadShowsRowsWithLookupAndLinkColumns()
        {
            WithTasks((form, table) =>
            {
                // No view name was passed to LoadList, and All Items is the one chosen.
                Assert.Equal("All Items", form.Settings.ViewName);
                // Four titles, with no "Old task": object-model loading gives the rows of the
                // list's root folder, Archive among them.
                Assert.Equal(new[] { "Archive", "Book room", "Review budget", "Write report" },
                    table.Rows.Cast<DataRow>().Select(r => r["Title"].ToString()).OrderBy(t => t));
                // The grid's new row is left out so the count matches the four table rows.
                Assert.Equal(4, form.Grid.Rows.Cast<DataGridViewRow>().Count(r => !r.IsNewRow));
                Assert.IsType<DataGridViewComboBoxColumnEx>(form.Grid.Columns["Category"]);
                Assert.IsType<DataGridViewMultiSelectColumn>(form.Grid.Columns["Tags"]);
                Assert.IsType<DataGridViewTextBoxIconColumn>(form.Grid.Columns["Title"]);
                // Lookup drop-downs bind on the SID column, whose values have the form id;#text.
                Assert.Equal("SID", ((DataGridViewComboBoxColumnEx)form.Grid.Columns["Category"]).ValueMember);
                Assert.True(form.Grid.Columns["ID"].ReadOnly);
                Assert.False(form.Grid.Columns["Priority"].ReadOnly);
            });
        }

        [Fact]
        public void WebServicesModeLoadsAndSavesFromTheWindowThread()
        {
            string url;
            // StartServer returns the URL the server listens on; the finally stops it even if the
            // test fails, so the port is free for later tests.
            SharePointServer server = WebServicesTests.StartServer(out url);
            try
            {
                WithTasks((form, table) =>
                {
                    Assert.IsType<DataGridViewComboBoxColumnEx>(form.Grid.Columns["Category"]);
                    // In web-services mode the person column AssignedTo is a drop-down as well.
                    Assert.IsType<DataGridViewComboBoxColumnEx>(form.Grid.Columns["AssignedTo"]);
                    // The change is made on the DataRow directly, not through a grid cell.
                    Row(table, "Write report")["Priority"] = 9.0;
                    form.Save();
                    Assert.False(table.HasErrors);
                    // LoadData reads the list again through the server, so the assertion checks
                    // the stored value rather than the local table.
                    form.LoadData();
                    Assert.Equal(9.0, Row((DataTable)form.Grid.DataSource, "Write report")["Priority"]);
                }, url, true);
            }
            finally
            {
                server.Stop();
            }
        }

        [Fact]
        public void EditSaveAndReloadKeepsTheChange()
        {
            WithTasks((form, table) =>
            {
                int rowIndex = table.Rows.IndexOf(Row(table, "Write report"));
                // Making the cell current and then setting its Value edits through the grid, as a
                // user's edit would.
                form.Grid.CurrentCell = form.Grid["Priority", rowIndex];
                form.Grid.CurrentCell.Value = 9.0;
                form.Save();
                Assert.False(table.HasErrors);
                form.LoadData();
                Assert.Equal(9.0, Row((DataTable)form.Grid.DataSource, "Write report")["Priority"]);
            });
        }

        [Fact]
        public void RowTypedIntoTheNewRowIsSavedAndEmptyRowsAreDropped()
        {
            WithTasks((form, table) =>
            {
                DataGridView grid = form.Grid;
                // Typing into the new row's editing control and then moving to another cell of the
                // same row commits the text, which turns the new row into a table row.
                grid.CurrentCell = grid["Title", grid.NewRowIndex];
                grid.BeginEdit(true);
                grid.EditingControl.Text = "Buy cake";
                grid.CurrentCell = grid["Priority", grid.CurrentCell.RowIndex];
                // Down into the new row, as Enter does, and saved from there.
                grid.CurrentCell = grid["Priority", grid.NewRowIndex];
                form.Save();
                Assert.False(table.HasErrors);
                // Five rows: the four loaded ones plus Buy cake; the empty new row the cursor was
                // left in is not added to the table.
                Assert.Equal(5, table.Rows.Count);
                form.LoadData();
                Row((DataTable)form.Grid.DataSource, "Buy cake");
                Assert.Equal(5, form.Grid.Rows.Cast<DataGridViewRow>().Count(r => !r.IsNewRow));
                // After the reload the grid's new row is again unbound, so no empty item was
                // saved.
                Assert.Null(form.Grid.Rows[form.Grid.NewRowIndex].DataBoundItem);
            });
        }

        [Fact]
        public void PastePastTheLastRowAddsRows()
        {
            WithTasks((form, table) =>
            {
                // last is the index of the last real row, just above the grid's new row.
                int last = form.Grid.Rows.Cast<DataGridViewRow>().Last(r => !r.IsNewRow).Index;
                DataRow lastRow = ((DataRowView)form.Grid.Rows[last].DataBoundItem).Row;
                // Two tab-separated rows of Title and Priority pasted at the last row: the first
                // overwrites it and the second runs past the end and becomes a new row.
                Clipboard.SetText("Pasted 1\t7\r\nPasted 2\t8\r\n");
                form.Grid.CurrentCell = form.Grid["Title", last];
                form.Paste();
                // Five, not six: the final line break ends the second pasted row and adds no empty
                // third one.
                Assert.Equal(5, table.Rows.Count);
                Assert.Equal("Pasted 1", lastRow["Title"]);
                // Compared as 7.0 because the pasted text is stored converted to the Priority
                // column's double type.
                Assert.Equal(7.0, lastRow["Priority"]);
                DataRow added = Row(table, "Pasted 2");
                Assert.Equal(DataRowState.Added, added.RowState);
                Assert.Equal(8.0, added["Priority"]);
                Assert.Equal(5, form.Grid.Rows.Cast<DataGridViewRow>().Count(r => !r.IsNewRow));

                // A spreadsheet quotes a cell that holds a line break: it stays one cell. Text from
                // X11 ends its lines with LF alone, and the row below keeps its values.
                DataRow first = ((DataRowView)form.Grid.Rows[0].DataBoundItem).Row;
                DataRow second = ((DataRowView)form.Grid.Rows[1].DataBoundItem).Row;
                object secondTitle = second["Title"];
                // One quoted cell holding an LF, then a Priority cell, with the line ended by LF
                // alone.
                Clipboard.SetText("\"Line\nbreak\"\t5\n");
                form.Grid.CurrentCell = form.Grid["Title", 0];
                form.Paste();
                Assert.Equal("Line\nbreak", first["Title"]);
                Assert.Equal(5.0, first["Priority"]);
                // The row below keeps its title, so the break inside the quotes did not start a
                // second pasted row.
                Assert.Equal(secondTitle, second["Title"]);
            });
        }
    }
}
