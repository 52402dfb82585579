/*
 * Dialog for entering a web URL, loading the names of its lists and picking one. Load lists
 * chooses the web-service or the direct provider by UseWebSvc, stores the URL in CurrentSettings,
 * and rebuilds the list view from CurrentWebListData. A caller can preset CurrentWebListData so
 * the controls are filled again when the form loads. OK is enabled only while a list is selected,
 * and callers read SelectedListName after the dialog closes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
namespace ListItemEditor.UI
{
    public partial class SelectWebListForm : Form
    {
        public SelectWebListForm()
        {
            InitializeComponent();
        }

        private GridViewDataSourceSettings _currentSettings;
        /// <summary>
        /// The getter creates the settings on first read and replaces null credentials with empty
        /// strings, so the credentials prompt always receives non-null values.
        /// </summary>
        public GridViewDataSourceSettings CurrentSettings
        {
            get
            {
                if (_currentSettings == null)
                    _currentSettings = new GridViewDataSourceSettings();
                if (_currentSettings.UserName == null)
                    _currentSettings.UserName = string.Empty;
                if (_currentSettings.Password == null)
                    _currentSettings.Password = string.Empty;
                return _currentSettings;
            }
            set
            {
                _currentSettings = value;
            }
        }        
        public WebListData CurrentWebListData { get; set; }
        public bool UseWebSvc { get; set; }
        
        public string SelectedListName
        {
            get
            {
                return lvLists.SelectedItems == null || lvLists.SelectedItems.Count==0 ? null : lvLists.SelectedItems[0].Text;
            }
        }

        /// <summary>
        /// OK starts disabled because the list view has no selection yet. The Credentials button is
        /// shown only when the web-service provider is used.
        /// </summary>
        private void SelectWebListForm_Load(object sender, EventArgs e)
        {
            btnOK.Enabled = false;
            btnCredentials.Visible = UseWebSvc;
            SetControlsFromWebListData();
        }

        /// <summary>
        /// A provider failure is shown in a message box and leaves CurrentWebListData and the list
        /// view as they were, although CurrentSettings.WebUrl already holds the typed URL.
        /// </summary>
        private void btnLoadLists_Click(object sender, EventArgs e)
        {
            try
            {
                IListDataProvider dataProvider = UseWebSvc ? (IListDataProvider)new ListDataProviderWebSvc() : new ListDataProvider();
                CurrentSettings.WebUrl = txtWebUrl.Text;
                CurrentWebListData = new WebListData()
                {
                    WebUrl = CurrentSettings.WebUrl,
                    ListNames = dataProvider.GetListNamesFromWeb(CurrentSettings)
                };
                SetControlsFromWebListData();
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(this, ex.Message);
            }
        }

        private void lvLists_SelectedIndexChanged(object sender, EventArgs e)
        {
            btnOK.Enabled = lvLists.SelectedIndices != null && lvLists.SelectedIndices.Count != 0;
        }
        /// <summary>
        /// Does nothing when no data is set. Otherwise it refills the URL box and replaces every
        /// list view item, and leaves the view empty when ListNames is null.
        /// </summary>
        private void SetControlsFromWebListData()
        {
            if (CurrentWebListData != null)
            {
                txtWebUrl.Text = CurrentWebListData.WebUrl;
                lvLists.Items.Clear();
                if(CurrentWebListData.ListNames!=null)
                lvLists.Items.AddRange(CurrentWebListData.ListNames.Select(l => new ListViewItem(l)).ToArray());
            }
        }

        public class WebListData
        {
            public string WebUrl { get; set; }
            public List<string> ListNames { get; set; }
        }

        /// <summary>
        /// The current values go into a list that the prompt edits, and they are read back from
        /// that same list. They are copied to CurrentSettings only on OK, so Cancel keeps the old
        /// credentials.
        /// </summary>
        private void btnCredentials_Click(object sender, EventArgs e)
        {
            var userCredentials = new List<string> { CurrentSettings.UserName, CurrentSettings.Password };

            var dialogResult = Prompt.ShowMultiplePrompt(this, "Enter credentials", userCredentials, new List<string> { "username", "password" },
                new List<bool> { false, true });
            if (dialogResult != DialogResult.OK)
                return;
            CurrentSettings.UserName = userCredentials[0];
            CurrentSettings.Password = userCredentials[1];
        }

        /// <summary>
        /// Double-clicking while a list is selected closes the dialog with OK, just as the OK
        /// button does.
        /// </summary>
        private void lvLists_DoubleClick(object sender, EventArgs e)
        {
            if (lvLists.SelectedItems != null && lvLists.SelectedItems.Count > 0)
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }
    }
}
