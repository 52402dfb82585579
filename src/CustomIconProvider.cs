/*
 * Supplies per-row icons and click handling for an icon column in a grid whose rows are bound to
 * DataRowView rows. GetCustomIconProvider caches one provider per control and per list-or-library
 * kind, so repeated calls for the same control share one instance. Icon lookup and click handling
 * both resolve the grid row first, then read the row's FSObjType to tell folders from items. The
 * click path also reads FileRef to build the URL it passes to the callback.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using ListItemEditor.UI;

namespace ListItemEditor
{
    public class CustomIconProvider : DataGridViewTextBoxIconColumn.IIconProvider
    {
        public delegate void OnItemClicked(string itemUrl, bool isFolder);

        [ThreadStatic]
        private static Dictionary<Control, CustomIconProvider> _listIconProviderMap = new Dictionary<Control, CustomIconProvider>();
        [ThreadStatic]
        private static Dictionary<Control, CustomIconProvider> _libraryIconProviderMap = new Dictionary<Control, CustomIconProvider>();

        private bool _isLibrary;
        private OnItemClicked _itemClicked;
        private CustomIconProvider(bool isLibrary, OnItemClicked itemClicked)
        {
            _isLibrary = isLibrary;
            _itemClicked = itemClicked;
       }

        /// <summary>
        /// An existing entry is returned unchanged, so a callback passed on a later call for the
        /// same control and kind is not used.
        /// </summary>
        public static CustomIconProvider GetCustomIconProvider(Control ctrl, bool isLibrary, OnItemClicked itemClicked)
        {
            // A disposed control leaves both maps, so closed forms are not kept alive.
            if (!_libraryIconProviderMap.ContainsKey(ctrl) && !_listIconProviderMap.ContainsKey(ctrl))
                ctrl.Disposed += delegate { _libraryIconProviderMap.Remove(ctrl); _listIconProviderMap.Remove(ctrl); };
            if (isLibrary)
            {
                if(!_libraryIconProviderMap.ContainsKey(ctrl))
                    _libraryIconProviderMap[ctrl] = new CustomIconProvider(true, itemClicked);
                return _libraryIconProviderMap[ctrl];
            }
            else
            {
                if (!_listIconProviderMap.ContainsKey(ctrl))
                    _listIconProviderMap[ctrl] = new CustomIconProvider(false, itemClicked);
                return _listIconProviderMap[ctrl];
            }
        }

        private DataGridViewRow GetGridRow(DataGridViewCell cell, int rowIndex)
        {
            DataGridViewRow gridRow;
            DataGridView gridView = cell.DataGridView;
            // Falls back to the cell's own row when rowIndex lies outside 0 to RowCount - 1, for
            // example when it is -1.
            if (rowIndex >= 0 && rowIndex < gridView.RowCount)
                gridRow = gridView.Rows[rowIndex];
            else
                gridRow = cell.OwningRow;
            return gridRow;
        }

        private bool IsFolder(DataRowView row)
        {
            // A DBNull value turns into an empty string here, which counts as not a folder. After
            // parsing, only the exact text "1" marks a folder.
            string fsObjType = row["FSObjType"].ToString();
            if (string.IsNullOrEmpty(fsObjType))
                return false;

            fsObjType = Utility.ParseLookupValue(fsObjType);
            return fsObjType.Equals("1");
        }

        public int GetIconIndex(DataGridViewCell cell, int rowIndex)
        {
            DataGridViewRow row = GetGridRow(cell, rowIndex);
            if (row == null || row.IsNewRow || row.DataBoundItem == null)
                return -1;

            DataRowView dataRow = row.DataBoundItem as DataRowView;
            if (dataRow != null)
            {
                // Folders get index 0 in lists and libraries alike, and other library rows get 1.
                // List items, new rows and rows not bound to a DataRowView get -1.
                if (IsFolder(dataRow))
                    return 0;
                if (_isLibrary)
                    return 1;
            }

            return -1;
        }

        public void OnIconMouseClick(DataGridViewCell cell, int rowIndex)
        {
            if (_itemClicked == null)
                return;

            DataGridViewRow row = GetGridRow(cell, rowIndex);
            if (row == null || row.IsNewRow || row.DataBoundItem == null)
                return;

            DataRowView dataRow = row.DataBoundItem as DataRowView;
            // Rows in the Added state are skipped, so clicking an unsaved row raises no callback.
            if (dataRow != null && dataRow.Row.RowState != DataRowState.Added)
            {
                string url = Utility.ParseLookupValue(dataRow["FileRef"].ToString());
                // The callback always receives a rooted path, so "Docs/a.txt" becomes
                // "/Docs/a.txt".
                if (!url.StartsWith("/")) url = "/" + url;
                bool isFolder = IsFolder(dataRow);
                _itemClicked(url, (isFolder));
            }
        }
    }
}
