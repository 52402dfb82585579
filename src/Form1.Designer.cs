namespace ListItemEditor
{
    partial class Form1
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.miSite = new System.Windows.Forms.ToolStripMenuItem();
            this.miOpenWebList = new System.Windows.Forms.ToolStripMenuItem();
            this.miRefreshNode = new System.Windows.Forms.ToolStripMenuItem();
            this.miExploreWeb = new System.Windows.Forms.ToolStripMenuItem();
            this.miList = new System.Windows.Forms.ToolStripMenuItem();
            this.miSave = new System.Windows.Forms.ToolStripMenuItem();
            this.miResync = new System.Windows.Forms.ToolStripMenuItem();
            this.miSuppressEvents = new System.Windows.Forms.ToolStripMenuItem();
            this.miEditView = new System.Windows.Forms.ToolStripMenuItem();
            this.miUpload = new System.Windows.Forms.ToolStripMenuItem();
            this.miExploreList = new System.Windows.Forms.ToolStripMenuItem();
            this.miExploreFolder = new System.Windows.Forms.ToolStripMenuItem();
            this.miItems = new System.Windows.Forms.ToolStripMenuItem();
            this.miCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.miPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.miNewFolders = new System.Windows.Forms.ToolStripMenuItem();
            this.miMakeFolders = new System.Windows.Forms.ToolStripMenuItem();
            this.miCheckOut = new System.Windows.Forms.ToolStripMenuItem();
            this.miUndoCheckOut = new System.Windows.Forms.ToolStripMenuItem();
            this.miCheckInMinor = new System.Windows.Forms.ToolStripMenuItem();
            this.miCheckInMajor = new System.Windows.Forms.ToolStripMenuItem();
            this.miCheckInOverwrite = new System.Windows.Forms.ToolStripMenuItem();
            this.miModerate = new System.Windows.Forms.ToolStripMenuItem();
            this.miExploreAttachments = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.cbSource = new System.Windows.Forms.ToolStripComboBox();
            this.txtUrl = new System.Windows.Forms.ToolStripTextBox();
            this.btnCredentials = new System.Windows.Forms.ToolStripButton();
            this.btnConnect = new System.Windows.Forms.ToolStripButton();
            this.lblView = new System.Windows.Forms.ToolStripLabel();
            this.cbView = new System.Windows.Forms.ToolStripComboBox();
            this.lblRowLimit = new System.Windows.Forms.ToolStripLabel();
            this.txtRowLimit = new System.Windows.Forms.ToolStripTextBox();
            this.cbScope = new System.Windows.Forms.ToolStripComboBox();
            this.lblFolder = new System.Windows.Forms.ToolStripLabel();
            this.txtFolder = new System.Windows.Forms.ToolStripTextBox();
            this.btnReload = new System.Windows.Forms.ToolStripButton();
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this.tree = new System.Windows.Forms.TreeView();
            this.grid = new TableGrid();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.lblStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.menuStrip.SuspendLayout();
            this.toolStrip.SuspendLayout();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            this.statusStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip
            // 
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miSite,
            this.miList,
            this.miItems});
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.TabIndex = 0;
            // 
            // miSite
            // 
            this.miSite.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miOpenWebList,
            this.miRefreshNode,
            this.miExploreWeb});
            this.miSite.Name = "miSite";
            this.miSite.Text = "&Site";
            // 
            // miOpenWebList
            // 
            this.miOpenWebList.Name = "miOpenWebList";
            this.miOpenWebList.Text = "&Open web list...";
            this.miOpenWebList.Click += new System.EventHandler(this.miOpenWebList_Click);
            // 
            // miRefreshNode
            // 
            this.miRefreshNode.Name = "miRefreshNode";
            this.miRefreshNode.Text = "&Refresh node";
            this.miRefreshNode.Click += new System.EventHandler(this.miRefreshNode_Click);
            // 
            // miExploreWeb
            // 
            this.miExploreWeb.Name = "miExploreWeb";
            this.miExploreWeb.Tag = ListItemEditor.ExploreType.Web;
            this.miExploreWeb.Text = "Explore &web";
            this.miExploreWeb.Click += new System.EventHandler(this.miExplore_Click);
            // 
            // miList
            // 
            this.miList.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miSave,
            this.miResync,
            this.miSuppressEvents,
            this.miEditView,
            this.miUpload,
            this.miExploreList,
            this.miExploreFolder});
            this.miList.Name = "miList";
            this.miList.Text = "&List";
            // 
            // miSave
            // 
            this.miSave.Name = "miSave";
            this.miSave.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.miSave.Text = "&Save";
            this.miSave.Click += new System.EventHandler(this.miSave_Click);
            // 
            // miResync
            // 
            this.miResync.Checked = true;
            this.miResync.CheckOnClick = true;
            this.miResync.Name = "miResync";
            this.miResync.Text = "Resync after update";
            this.miResync.CheckedChanged += new System.EventHandler(this.miOption_CheckedChanged);
            // 
            // miSuppressEvents
            // 
            this.miSuppressEvents.CheckOnClick = true;
            this.miSuppressEvents.Name = "miSuppressEvents";
            this.miSuppressEvents.Text = "Suppress events";
            this.miSuppressEvents.CheckedChanged += new System.EventHandler(this.miOption_CheckedChanged);
            // 
            // miEditView
            // 
            this.miEditView.Name = "miEditView";
            this.miEditView.Text = "Edit &view...";
            this.miEditView.Click += new System.EventHandler(this.miEditView_Click);
            // 
            // miUpload
            // 
            this.miUpload.Name = "miUpload";
            this.miUpload.Text = "&Upload files...";
            this.miUpload.Click += new System.EventHandler(this.miUpload_Click);
            // 
            // miExploreList
            // 
            this.miExploreList.Name = "miExploreList";
            this.miExploreList.Tag = ListItemEditor.ExploreType.List;
            this.miExploreList.Text = "Explore &list";
            this.miExploreList.Click += new System.EventHandler(this.miExplore_Click);
            // 
            // miExploreFolder
            // 
            this.miExploreFolder.Name = "miExploreFolder";
            this.miExploreFolder.Tag = ListItemEditor.ExploreType.Folder;
            this.miExploreFolder.Text = "Explore &folder";
            this.miExploreFolder.Click += new System.EventHandler(this.miExplore_Click);
            // 
            // miItems
            // 
            this.miItems.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miCopy,
            this.miPaste,
            this.miNewFolders,
            this.miMakeFolders,
            this.miCheckOut,
            this.miUndoCheckOut,
            this.miCheckInMinor,
            this.miCheckInMajor,
            this.miCheckInOverwrite,
            this.miModerate,
            this.miExploreAttachments});
            this.miItems.Name = "miItems";
            this.miItems.Text = "&Items";
            this.miItems.DropDownOpening += new System.EventHandler(this.miItems_DropDownOpening);
            // 
            // miCopy
            // 
            this.miCopy.Name = "miCopy";
            this.miCopy.ShortcutKeyDisplayString = "Ctrl+C";
            this.miCopy.Text = "&Copy";
            this.miCopy.Click += new System.EventHandler(this.miCopy_Click);
            // 
            // miPaste
            // 
            this.miPaste.Name = "miPaste";
            this.miPaste.ShortcutKeyDisplayString = "Ctrl+V";
            this.miPaste.Text = "&Paste";
            this.miPaste.Click += new System.EventHandler(this.miPaste_Click);
            // 
            // miNewFolders
            // 
            this.miNewFolders.Name = "miNewFolders";
            this.miNewFolders.Text = "&New folders...";
            this.miNewFolders.Click += new System.EventHandler(this.miNewFolders_Click);
            // 
            // miMakeFolders
            // 
            this.miMakeFolders.Name = "miMakeFolders";
            this.miMakeFolders.Text = "&Make new rows folders";
            this.miMakeFolders.Click += new System.EventHandler(this.miMakeFolders_Click);
            // 
            // miCheckOut
            // 
            this.miCheckOut.Name = "miCheckOut";
            this.miCheckOut.Tag = ListItemEditor.CheckOutAction.CheckOut;
            this.miCheckOut.Text = "Check &out";
            this.miCheckOut.Click += new System.EventHandler(this.miCheckOutIn_Click);
            // 
            // miUndoCheckOut
            // 
            this.miUndoCheckOut.Name = "miUndoCheckOut";
            this.miUndoCheckOut.Tag = ListItemEditor.CheckOutAction.UndoCheckOut;
            this.miUndoCheckOut.Text = "&Undo check out";
            this.miUndoCheckOut.Click += new System.EventHandler(this.miCheckOutIn_Click);
            // 
            // miCheckInMinor
            // 
            this.miCheckInMinor.Name = "miCheckInMinor";
            this.miCheckInMinor.Tag = ListItemEditor.CheckOutAction.CheckInMinor;
            this.miCheckInMinor.Text = "Check in m&inor";
            this.miCheckInMinor.Click += new System.EventHandler(this.miCheckOutIn_Click);
            // 
            // miCheckInMajor
            // 
            this.miCheckInMajor.Name = "miCheckInMajor";
            this.miCheckInMajor.Tag = ListItemEditor.CheckOutAction.CheckInMajor;
            this.miCheckInMajor.Text = "Check in m&ajor";
            this.miCheckInMajor.Click += new System.EventHandler(this.miCheckOutIn_Click);
            // 
            // miCheckInOverwrite
            // 
            this.miCheckInOverwrite.Name = "miCheckInOverwrite";
            this.miCheckInOverwrite.Tag = ListItemEditor.CheckOutAction.CheckInOverwrite;
            this.miCheckInOverwrite.Text = "Check in o&verwrite";
            this.miCheckInOverwrite.Click += new System.EventHandler(this.miCheckOutIn_Click);
            // 
            // miModerate
            // 
            this.miModerate.Name = "miModerate";
            this.miModerate.Text = "Mo&derate";
            // 
            // miExploreAttachments
            // 
            this.miExploreAttachments.Name = "miExploreAttachments";
            this.miExploreAttachments.Tag = ListItemEditor.ExploreType.Attachments;
            this.miExploreAttachments.Text = "Explore a&ttachments";
            this.miExploreAttachments.Click += new System.EventHandler(this.miExplore_Click);
            // 
            // toolStrip
            // 
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cbSource,
            this.txtUrl,
            this.btnCredentials,
            this.btnConnect,
            this.lblView,
            this.cbView,
            this.lblRowLimit,
            this.txtRowLimit,
            this.cbScope,
            this.lblFolder,
            this.txtFolder,
            this.btnReload});
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.TabIndex = 1;
            // 
            // cbSource
            // 
            this.cbSource.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSource.Items.AddRange(new object[] {
            "Web services",
            "SiteData",
            "SPQuery",
            "SPQuery (typed columns)"});
            this.cbSource.Name = "cbSource";
            this.cbSource.Size = new System.Drawing.Size(170, 25);
            this.cbSource.SelectedIndexChanged += new System.EventHandler(this.cbSource_SelectedIndexChanged);
            // 
            // txtUrl
            // 
            this.txtUrl.Name = "txtUrl";
            this.txtUrl.Size = new System.Drawing.Size(180, 25);
            this.txtUrl.TextBox.MinimumSize = new System.Drawing.Size(180, 0);
            this.txtUrl.Text = "http://localhost:8080/";
            // 
            // btnCredentials
            // 
            this.btnCredentials.Name = "btnCredentials";
            this.btnCredentials.Text = "Credentials";
            this.btnCredentials.Click += new System.EventHandler(this.btnCredentials_Click);
            // 
            // btnConnect
            // 
            this.btnConnect.Name = "btnConnect";
            this.btnConnect.Text = "Connect";
            this.btnConnect.Click += new System.EventHandler(this.btnConnect_Click);
            // 
            // lblView
            // 
            this.lblView.Name = "lblView";
            this.lblView.Text = "View";
            // 
            // cbView
            // 
            this.cbView.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbView.Name = "cbView";
            this.cbView.Size = new System.Drawing.Size(120, 25);
            // 
            // lblRowLimit
            // 
            this.lblRowLimit.Name = "lblRowLimit";
            this.lblRowLimit.Text = "Rows";
            // 
            // txtRowLimit
            // 
            this.txtRowLimit.Name = "txtRowLimit";
            this.txtRowLimit.Size = new System.Drawing.Size(40, 25);
            this.txtRowLimit.TextBox.MinimumSize = new System.Drawing.Size(40, 0);
            this.txtRowLimit.Text = "0";
            // 
            // cbScope
            // 
            this.cbScope.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbScope.Name = "cbScope";
            this.cbScope.Size = new System.Drawing.Size(100, 25);
            // 
            // lblFolder
            // 
            this.lblFolder.Name = "lblFolder";
            this.lblFolder.Text = "Folder";
            // 
            // txtFolder
            // 
            this.txtFolder.Name = "txtFolder";
            this.txtFolder.Size = new System.Drawing.Size(120, 25);
            this.txtFolder.TextBox.MinimumSize = new System.Drawing.Size(120, 0);
            // 
            // btnReload
            // 
            this.btnReload.Name = "btnReload";
            this.btnReload.Text = "Reload";
            this.btnReload.Click += new System.EventHandler(this.btnReload_Click);
            // 
            // splitContainer
            // 
            this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer.Name = "splitContainer";
            this.splitContainer.Panel1.Controls.Add(this.tree);
            this.splitContainer.Panel2.Controls.Add(this.grid);
            this.splitContainer.Size = new System.Drawing.Size(1200, 628);
            this.splitContainer.SplitterDistance = 250;
            this.splitContainer.TabIndex = 2;
            // 
            // tree
            // 
            this.tree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tree.HideSelection = false;
            this.tree.Name = "tree";
            this.tree.TabIndex = 0;
            this.tree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tree_AfterSelect);
            // 
            // grid
            // 
            this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grid.Name = "grid";
            this.grid.TabIndex = 0;
            this.grid.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.grid_DataError);
            this.grid.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.grid_CellFormatting);
            // 
            // statusStrip
            // 
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblStatus});
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.TabIndex = 3;
            // 
            // lblStatus
            // 
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Text = "Ready";
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1200, 700);
            this.Controls.Add(this.splitContainer);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.toolStrip);
            this.Controls.Add(this.menuStrip);
            this.MainMenuStrip = this.menuStrip;
            this.Name = "Form1";
            this.Text = "List Item Editor";
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            this.splitContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.ToolStripMenuItem miSite;
        private System.Windows.Forms.ToolStripMenuItem miOpenWebList;
        private System.Windows.Forms.ToolStripMenuItem miRefreshNode;
        private System.Windows.Forms.ToolStripMenuItem miExploreWeb;
        private System.Windows.Forms.ToolStripMenuItem miList;
        private System.Windows.Forms.ToolStripMenuItem miSave;
        private System.Windows.Forms.ToolStripMenuItem miResync;
        private System.Windows.Forms.ToolStripMenuItem miSuppressEvents;
        private System.Windows.Forms.ToolStripMenuItem miEditView;
        private System.Windows.Forms.ToolStripMenuItem miUpload;
        private System.Windows.Forms.ToolStripMenuItem miExploreList;
        private System.Windows.Forms.ToolStripMenuItem miExploreFolder;
        private System.Windows.Forms.ToolStripMenuItem miItems;
        private System.Windows.Forms.ToolStripMenuItem miCopy;
        private System.Windows.Forms.ToolStripMenuItem miPaste;
        private System.Windows.Forms.ToolStripMenuItem miNewFolders;
        private System.Windows.Forms.ToolStripMenuItem miMakeFolders;
        private System.Windows.Forms.ToolStripMenuItem miCheckOut;
        private System.Windows.Forms.ToolStripMenuItem miUndoCheckOut;
        private System.Windows.Forms.ToolStripMenuItem miCheckInMinor;
        private System.Windows.Forms.ToolStripMenuItem miCheckInMajor;
        private System.Windows.Forms.ToolStripMenuItem miCheckInOverwrite;
        private System.Windows.Forms.ToolStripMenuItem miModerate;
        private System.Windows.Forms.ToolStripMenuItem miExploreAttachments;
        private System.Windows.Forms.ToolStrip toolStrip;
        private System.Windows.Forms.ToolStripComboBox cbSource;
        private System.Windows.Forms.ToolStripTextBox txtUrl;
        private System.Windows.Forms.ToolStripButton btnCredentials;
        private System.Windows.Forms.ToolStripButton btnConnect;
        private System.Windows.Forms.ToolStripLabel lblView;
        private System.Windows.Forms.ToolStripComboBox cbView;
        private System.Windows.Forms.ToolStripLabel lblRowLimit;
        private System.Windows.Forms.ToolStripTextBox txtRowLimit;
        private System.Windows.Forms.ToolStripComboBox cbScope;
        private System.Windows.Forms.ToolStripLabel lblFolder;
        private System.Windows.Forms.ToolStripTextBox txtFolder;
        private System.Windows.Forms.ToolStripButton btnReload;
        private System.Windows.Forms.SplitContainer splitContainer;
        private System.Windows.Forms.TreeView tree;
        private System.Windows.Forms.DataGridView grid;
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolStripStatusLabel lblStatus;
    }
}
