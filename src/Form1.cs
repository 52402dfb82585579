using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Web;
using System.Windows.Forms;
using ListItemEditor.UI;

namespace ListItemEditor
{
    /// <summary>
    /// The main window: the site tree, the grid of the loaded list and the commands on it. The
    /// data source drop-down picks the IGridViewDataSource and IListDataProvider; Connect picks the
    /// site map provider of the same mode.
    /// </summary>
    public partial class Form1 : Form
    {
        private readonly GridViewDataSourceSettings settings = new GridViewDataSourceSettings();
        private IGridViewDataSource dataSource;
        private IListDataProvider provider;
        private TreeViewDataSource treeSource;
        private DataTable table;
        private bool isLibrary;
        // Icon 0 marks a folder, 1 a document (CustomIconProvider).
        private readonly List<Bitmap> icons = new List<Bitmap> { MakeIcon(Color.Goldenrod, Color.Khaki), MakeIcon(Color.SteelBlue, Color.White) };

        static Form1()
        {
            // Under Mono, WCF calls made on a thread with the Windows Forms synchronization context
            // now and then never see their reply: the window's thread keeps the plain context.
            WindowsFormsSynchronizationContext.AutoInstall = false;
        }

        public Form1()
        {
            InitializeComponent();
            cbScope.Items.AddRange(Enum.GetValues(typeof(ViewScope)).Cast<object>().ToArray());
            cbScope.SelectedIndex = 0;
            cbSource.SelectedIndex = 3;
            foreach (ModerationStatus status in Enum.GetValues(typeof(ModerationStatus)))
                miModerate.DropDownItems.Add(new ToolStripMenuItem(status.ToString(), null, miModerateTo_Click) { Tag = status });
        }

        public GridViewDataSourceSettings Settings
        {
            get { return settings; }
        }

        public DataGridView Grid
        {
            get { return grid; }
        }

        private bool UseWebSvc
        {
            get { return cbSource.SelectedIndex == 0; }
        }

        /// <summary>
        /// Under Mono, entering a bound grid's new row starts an AddNew that the grid itself then
        /// cancels, or commits empty, as its current cell moves on, and its new row can go for
        /// good. There the new row adds a table row and the current cell moves to it; Save drops
        /// the rows left empty.
        /// </summary>
        private class TableGrid : DataGridView
        {
            protected override void OnUserAddedRow(DataGridViewRowEventArgs e)
            {
                DataTable table = DataSource as DataTable;
                if (Type.GetType("Mono.Runtime") == null || table == null)
                {
                    base.OnUserAddedRow(e);
                    return;
                }
                table.Rows.Add(table.NewRow());
                CurrentCell = this[CurrentCell.ColumnIndex, NewRowIndex - 1];
            }
        }

        /// <summary>
        /// Changes the table without the grid's new row: Mono's grid moves its current cell into
        /// that row when the row before it goes.
        /// </summary>
        private void WithoutNewRow(Action action)
        {
            grid.AllowUserToAddRows = false;
            try
            {
                action();
            }
            finally
            {
                grid.AllowUserToAddRows = true;
            }
        }

        private static Bitmap MakeIcon(Color border, Color fill)
        {
            Bitmap bitmap = new Bitmap(16, 16);
            using (Graphics g = Graphics.FromImage(bitmap))
            using (Brush brush = new SolidBrush(fill))
            {
                g.Clear(border);
                g.FillRectangle(brush, 3, 3, 10, 10);
            }
            return bitmap;
        }

        /// <summary>
        /// Runs a command, showing its failure in a message box instead of throwing.
        /// </summary>
        private void Run(Action action)
        {
            try
            {
                action();
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message);
            }
        }

        /// <summary>
        /// Opens a list at the default view (or viewName) in its root folder.
        /// </summary>
        public void LoadList(string webUrl, string listName, string viewName)
        {
            ClearTable();
            settings.WebUrl = webUrl;
            settings.ListName = listName;
            cbView.Items.Clear();
            cbView.Items.AddRange(provider.GetListViews(settings).Cast<object>().ToArray());
            cbView.SelectedItem = viewName;
            txtFolder.Text = string.Empty;
            LoadData();
        }

        /// <summary>
        /// Loads the current list with the view, row limit, scope and folder of the toolbar; the
        /// view's own fields and query are used.
        /// </summary>
        public void LoadData()
        {
            uint rowLimit;
            settings.ViewName = cbView.SelectedItem as string;
            settings.ViewFields = null;
            settings.Query = null;
            settings.RowLimit = uint.TryParse(txtRowLimit.Text, out rowLimit) ? rowLimit : 0;
            settings.ViewScope = (ViewScope)cbScope.SelectedItem;
            settings.RootFolder = string.IsNullOrEmpty(txtFolder.Text) ? null : txtFolder.Text;
            dataSource.Settings = settings;
            DataTable data = dataSource.GetData();
            isLibrary = provider.IsDocumentLibrary(settings);
            cbView.SelectedItem = settings.ViewName;
            txtFolder.Text = settings.RootFolder;

            ClearTable();
            table = data;
            grid.DataSource = table;
            List<string> columnNames = table.Columns.Cast<DataColumn>().Select(c => c.ColumnName).ToList();
            foreach (SpecialFieldData field in provider.GetSpecialFieldData(settings, columnNames, true))
            {
                DataGridViewColumn old = grid.Columns[field.FieldName];
                DataGridViewColumn column = CreateColumn(field);
                if (old == null || column == null)
                    continue;
                column.Name = old.Name;
                column.HeaderText = old.HeaderText;
                column.DataPropertyName = old.DataPropertyName;
                int index = old.Index;
                grid.Columns.RemoveAt(index);
                grid.Columns.Insert(index, column);
            }
            foreach (DataGridViewColumn column in grid.Columns)
                column.ReadOnly = Utility.UIReadonlyFields.Contains(column.DataPropertyName);
            lblStatus.Text = string.Format("{0}: {1} rows", settings.ListName, table.Rows.Count);
        }

        /// <summary>
        /// The table belongs to the list and the data source it was loaded with: once they change,
        /// no command may apply it to them.
        /// </summary>
        private void ClearTable()
        {
            table = null;
            grid.DataSource = null;
            grid.Columns.Clear();
        }

        private DataGridViewColumn CreateColumn(SpecialFieldData field)
        {
            switch (field.FieldDisplayType)
            {
                case FieldDisplayType.DropDown:
                    if (field.DataTable == null)
                        return null;
                    return new DataGridViewComboBoxColumnEx { DataSource = field.DataTable, DisplayMember = field.DisplayFieldName, ValueMember = "SID" };
                case FieldDisplayType.MultiSelect:
                    if (field.DataTable == null)
                        return null;
                    return new DataGridViewMultiSelectColumn { Choices = field.DataTable, DisplayMember = field.DisplayFieldName, ValueMember = "SID", SelectedValuesTranslator = CustomMultiSelectTranslator.Instance };
                default:
                    return new DataGridViewTextBoxIconColumn { IconProvider = CustomIconProvider.GetCustomIconProvider(grid, isLibrary, OnItemClicked), Bitmaps = icons };
            }
        }

        /// <summary>
        /// A folder's icon opens that folder, a document's icon opens the document. Deferred, as
        /// the grid is rebuilt while its cell is still handling the click.
        /// </summary>
        private void OnItemClicked(string url, bool isFolder)
        {
            BeginInvoke((Action)(() => Run(() =>
            {
                if (isFolder)
                {
                    txtFolder.Text = url;
                    LoadData();
                }
                else
                    Utility.OpenDocument(provider.GetListUrl(settings), url);
            })));
        }

        public void Save()
        {
            grid.EndEdit();
            // On the grid's empty new row, ending the edit would add an empty item.
            if (grid.CurrentRow == null || !grid.CurrentRow.IsNewRow)
                BindingContext[table].EndCurrentEdit();
            WithoutNewRow(() =>
            {
                // Mono's grid adds a row to the table whenever its new row is entered: empty ones are dropped.
                foreach (DataRow row in table.Select(null, null, DataViewRowState.Added).Where(r => r.ItemArray.All(v => v == DBNull.Value)))
                    table.Rows.Remove(row);
                dataSource.ApplyDataChanges(table);
            });
            lblStatus.Text = "Saved" + ShowRowErrors();
        }

        /// <summary>
        /// Copies the rows' RowError to the grid rows (Mono's grid does not read it from the
        /// table) and returns the first error for the status bar.
        /// </summary>
        private string ShowRowErrors()
        {
            foreach (DataGridViewRow row in grid.Rows)
            {
                DataRowView view = row.DataBoundItem as DataRowView;
                if (view != null)
                    row.ErrorText = view.Row.RowError;
            }
            DataRow[] failed = table == null ? new DataRow[0] : table.GetErrors();
            return failed.Length == 0 ? string.Empty : string.Format(", {0} rows failed: {1}", failed.Length, failed[0].RowError);
        }

        public void Paste()
        {
            ClipboardHelper.PasteClipboard(grid);
        }

        private List<DataRow> SelectedRows()
        {
            return grid.SelectedCells.Cast<DataGridViewCell>().Select(c => c.OwningRow).Distinct()
                .Where(r => r.DataBoundItem is DataRowView).Select(r => ((DataRowView)r.DataBoundItem).Row).ToList();
        }

        private DataRow CurrentRow()
        {
            DataRowView view = grid.CurrentRow == null ? null : grid.CurrentRow.DataBoundItem as DataRowView;
            return view == null ? null : view.Row;
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Only while the grid itself has the focus, so a cell's editor keeps its own copy and paste.
            if (grid.Focused && (keyData == (Keys.Control | Keys.C) || keyData == (Keys.Control | Keys.V)))
            {
                if (keyData == (Keys.Control | Keys.C))
                    miCopy_Click(this, EventArgs.Empty);
                else
                    miPaste_Click(this, EventArgs.Empty);
                return true;
            }
            // The grid deletes the selected rows without its new row, which it would enter after the last one.
            if (grid.Focused && keyData == Keys.Delete)
            {
                grid.AllowUserToAddRows = false;
                BeginInvoke((Action)(() => grid.AllowUserToAddRows = true));
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void cbSource_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (cbSource.SelectedIndex)
            {
                case 0: dataSource = new GridViewDataSourceWebSvc(); break;
                case 1: dataSource = new GridViewDataSourceSiteData(); break;
                case 2: dataSource = new GridViewDataSourceSPQuery(); break;
                default: dataSource = new GridViewDataSourceSPQueryCustom(); break;
            }
            provider = UseWebSvc ? (IListDataProvider)new ListDataProviderWebSvc() : new ListDataProvider();
            ClearTable();
        }

        private void btnCredentials_Click(object sender, EventArgs e)
        {
            var userCredentials = new List<string> { settings.UserName ?? string.Empty, settings.Password ?? string.Empty };
            if (Prompt.ShowMultiplePrompt(this, "Enter credentials", userCredentials, new List<string> { "username", "password" },
                new List<bool> { false, true }) != DialogResult.OK)
                return;
            settings.UserName = userCredentials[0];
            settings.Password = userCredentials[1];
        }

        private void btnConnect_Click(object sender, EventArgs e)
        {
            Run(() =>
            {
                GridViewDataSourceSettings siteSettings = settings.Clone();
                siteSettings.WebUrl = txtUrl.Text;
                SiteMapProvider siteMap = UseWebSvc ? new ListSiteMapProviderWSvc(siteSettings) : new ListSiteMapProvider();
                if (treeSource != null)
                    treeSource.Disconnect();
                treeSource = new TreeViewDataSource(siteMap, tree);
                treeSource.DataBind();
            });
        }

        private void tree_AfterSelect(object sender, TreeViewEventArgs e)
        {
            ListSiteMapNode node = e.Node.Tag as ListSiteMapNode;
            if (node == null)
                return;
            ListSiteMapNodeType type = node.NodeData.NodeType;
            ListSiteMapNode listNode = type == ListSiteMapNodeType.View ? (ListSiteMapNode)node.ParentNode : node;
            if (type == ListSiteMapNodeType.List || type == ListSiteMapNodeType.View)
                Run(() => LoadList(listNode.ParentNode.Url, listNode.NodeData.Title, type == ListSiteMapNodeType.View ? node.NodeData.Title : null));
        }

        private void miRefreshNode_Click(object sender, EventArgs e)
        {
            if (treeSource != null && tree.SelectedNode != null)
                Run(() => treeSource.RefreshNode(tree.SelectedNode));
        }

        private void miOpenWebList_Click(object sender, EventArgs e)
        {
            GridViewDataSourceSettings current = settings.Clone();
            current.WebUrl = settings.WebUrl ?? txtUrl.Text;
            using (SelectWebListForm form = new SelectWebListForm
            {
                UseWebSvc = UseWebSvc,
                CurrentSettings = current,
                CurrentWebListData = new SelectWebListForm.WebListData { WebUrl = current.WebUrl }
            })
            {
                if (form.ShowDialog(this) != DialogResult.OK)
                    return;
                settings.UserName = form.CurrentSettings.UserName;
                settings.Password = form.CurrentSettings.Password;
                Run(() => LoadList(form.CurrentSettings.WebUrl, form.SelectedListName, null));
            }
        }

        private void btnReload_Click(object sender, EventArgs e)
        {
            if (settings.ListName != null)
                Run(LoadData);
        }

        private void miSave_Click(object sender, EventArgs e)
        {
            if (table != null)
                Run(Save);
        }

        private void miOption_CheckedChanged(object sender, EventArgs e)
        {
            settings.ResyncAfterUpdate = miResync.Checked;
            settings.SuppressEvents = miSuppressEvents.Checked;
        }

        private void grid_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            e.ThrowException = false;
            lblStatus.Text = string.Format("Row {0}, {1}: {2}", e.RowIndex + 1, grid.Columns[e.ColumnIndex].Name, e.Exception.Message);
        }

        private void grid_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Mono's combo cell shows its value ("1;#Red"), not the display member: show the text part.
            if (e.Value is string && grid.Columns[e.ColumnIndex] is DataGridViewComboBoxColumnEx)
            {
                e.Value = Utility.ParseLookupValue((string)e.Value);
                e.FormattingApplied = true;
            }
        }

        private void miCopy_Click(object sender, EventArgs e)
        {
            ClipboardHelper.CopyClipboard(grid);
        }

        private void miPaste_Click(object sender, EventArgs e)
        {
            Paste();
        }

        private void miNewFolders_Click(object sender, EventArgs e)
        {
            var count = new List<string> { "1" };
            if (table != null && Prompt.ShowMultiplePrompt(this, "New folders", count, new List<string> { "Count" },
                new List<bool> { false }) == DialogResult.OK)
                Run(() => Utility.AddNewItemsFolders(table, int.Parse(count[0])));
        }

        private void miMakeFolders_Click(object sender, EventArgs e)
        {
            if (table != null)
                Run(() => Utility.MakeNewItemsFolders(table));
        }

        /// <summary>
        /// Offers the check-out commands that the selected rows' check-out states allow, and checks
        /// the current row's moderation status.
        /// </summary>
        private void miItems_DropDownOpening(object sender, EventArgs e)
        {
            List<CheckOutStatus> states = new List<CheckOutStatus>();
            ModerationStatus? moderation = null;
            Run(() =>
            {
                if (table == null)
                    return;
                states = SelectedRows().Select(r => provider.GetCheckOutStatusFromDataRow(settings, r)).ToList();
                DataRow row = CurrentRow();
                if (row != null)
                    moderation = provider.GetModerationStatusFromDataRow(settings, row);
            });
            miCheckOut.Enabled = isLibrary && states.Contains(CheckOutStatus.None);
            miUndoCheckOut.Enabled = miCheckInMinor.Enabled = miCheckInMajor.Enabled = miCheckInOverwrite.Enabled =
                states.Contains(CheckOutStatus.CheckedOutCurrentUser);
            foreach (ToolStripMenuItem item in miModerate.DropDownItems)
                item.Checked = moderation.HasValue && moderation.Value == (ModerationStatus)item.Tag;
        }

        private void miCheckOutIn_Click(object sender, EventArgs e)
        {
            Run(() =>
            {
                dataSource.CheckOutInFiles(SelectedRows(), (CheckOutAction)((ToolStripItem)sender).Tag);
                lblStatus.Text = "Done" + ShowRowErrors();
            });
        }

        private void miModerateTo_Click(object sender, EventArgs e)
        {
            Run(() =>
            {
                dataSource.Moderate(SelectedRows(), (ModerationStatus)((ToolStripItem)sender).Tag);
                lblStatus.Text = "Done" + ShowRowErrors();
            });
        }

        private void miUpload_Click(object sender, EventArgs e)
        {
            if (settings.ListName == null)
                return;
            using (OpenFileDialog dialog = new OpenFileDialog { Multiselect = true })
            {
                if (dialog.ShowDialog(this) != DialogResult.OK)
                    return;
                Run(() =>
                {
                    string folderUrl = string.IsNullOrEmpty(settings.RootFolder) ? provider.GetListUrl(settings)
                        : new Uri(new Uri(settings.WebUrl), settings.RootFolder).AbsoluteUri;
                    MultipleUploadFileHelper upload = new MultipleUploadFileHelper();
                    upload.FileUploading += (s, a) => BeginInvoke((Action)(() =>
                        lblStatus.Text = string.Format("Uploading {0} ({1}/{2})", a.FileName, a.CurrentItem + 1, a.TotalItems)));
                    upload.FileUploaded += (s, a) => BeginInvoke((Action)(() =>
                    {
                        if (a.CurrentItem + 1 == a.TotalItems)
                            Run(LoadData);
                        lblStatus.Text = a.Success ? "Uploaded " + a.FileName : a.FileName + ": " + a.ErrorMessage;
                    }));
                    upload.UploadMultipleFiles(folderUrl, dialog.FileNames);
                });
            }
        }

        private void miExplore_Click(object sender, EventArgs e)
        {
            Run(() =>
            {
                if (!provider.Explore(settings, (ExploreType)((ToolStripItem)sender).Tag, CurrentRow()))
                    lblStatus.Text = "Nothing to explore";
            });
        }

        /// <summary>
        /// Edits the current view: fields from the list's fields, then name, query and default;
        /// a new name creates a view.
        /// </summary>
        private void miEditView_Click(object sender, EventArgs e)
        {
            if (settings.ListName == null)
                return;
            Run(() =>
            {
                ViewData old = provider.GetViewData(settings, settings.ViewName);
                List<object> fields = old.ViewFields.Cast<object>().ToList();
                if (MultiSelectForm.ShowMultiSelect(this, "View fields", provider.GetListFields(settings), null, null, ref fields,
                    Point.Empty, new Size(400, 300), FormStartPosition.CenterParent) != DialogResult.OK)
                    return;
                var values = new List<string> { old.Name, old.Query ?? string.Empty, old.Default.ToString() };
                if (Prompt.ShowMultiplePrompt(this, "Edit view", values, new List<string> { "Name", "Query", "Default" },
                    new List<bool> { false, false, false }) != DialogResult.OK)
                    return;
                bool isDefault;
                bool.TryParse(values[2], out isDefault);
                provider.ModifyView(settings, old, new ViewData
                {
                    ID = old.ID, Name = values[0], Query = values[1], Default = isDefault, ViewUrl = old.ViewUrl,
                    ViewFields = fields.Cast<string>().ToList()
                });
                LoadList(settings.WebUrl, settings.ListName, values[0]);
            });
        }
    }
}
