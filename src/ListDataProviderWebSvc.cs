/*
 * Answers the editor's questions about a list through WscHelper.Current. Most public methods fetch
 * the list's ListData for the given settings and read fields, views, URLs or view data from it,
 * returning an empty or default result when no list comes back. The check-out and moderation
 * helpers read state straight from DataRow columns and make no remote call. GetSpecialFieldData
 * walks the requested columns and marks each as a lookup/user field or a link field. Lookup tables
 * it fetches are cached in a static map that every instance shares.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace ListItemEditor
{
    public class ListDataProviderWebSvc: IListDataProvider
	{
		#region IListDataProvider
		
		/// <summary>
		/// Cache of fetched lookup tables, keyed by the web URL, the lookup list id and the display
		/// field joined with "%%". Entries are never removed, so later calls with the same key get
		/// the same DataTable object.
		/// </summary>
		static Dictionary<string, DataTable> _lookupTableMap = new Dictionary<string, DataTable>();
		static Dictionary<string, Dictionary<string, int>> _webUserMap = new Dictionary<string, Dictionary<string, int>>();

		public bool IsDocumentLibrary(GridViewDataSourceSettings settings)
		{
			ListData list = WscHelper.Current.GetListData(settings);
			return list == null? false: list.IsDocLib;
		}

		public List<string> GetListFields(GridViewDataSourceSettings settings)
		{
			ListData list = WscHelper.Current.GetListData(settings);
			return list == null? new List<string>(): list.Fields.Select(f => f.Name).ToList();
		}

		public List<string> GetListViews(GridViewDataSourceSettings settings)
		{
			ListData list = WscHelper.Current.GetListData(settings);
			return list == null ? new List<string>() : list.Views.Select(v => v.Name).ToList();
		}

		public string GetListUrl(GridViewDataSourceSettings settings)
		{
			ListData list = WscHelper.Current.GetListData(settings);
			if (list == null)
				return string.Empty;

			//construct absolute URL from web and root folder URL
			Uri webUri = new Uri(settings.WebUrl);
			// Only the scheme and host are kept from the web URL, because the list's RootFolder is
			// server-relative. The two parts are joined with exactly one slash, whatever slashes
			// either side carries.
			string webPath = webUri.GetComponents(UriComponents.SchemeAndServer, UriFormat.Unescaped);
			string rootFolder = list.RootFolder;
			return webPath.TrimEnd('/') + "/" + rootFolder.TrimStart('/');
		}

		public bool Explore(GridViewDataSourceSettings settings, ExploreType exploreType, DataRow row)
		{
			string url;
			switch (exploreType)
			{
				case ExploreType.Web:
					url = settings.WebUrl;
					break;
				case ExploreType.Folder:
					url = GetListUrl(settings);
					if (!string.IsNullOrEmpty(settings.RootFolder))
					{
						// For folders the list URL is extended with the root folder's path
						// relative to that list. That path is trimmed of slashes on both ends so
						// no double slash appears.
						url = url.TrimEnd('/') + "/" + Utility.GetFolderListRelativePath(url, settings.RootFolder).Trim('/');
					}
					break;
				case ExploreType.List:
				default:
					url = GetListUrl(settings);
					break;
			}

			return Utility.Explore(url, exploreType, row);
		}

		public CheckOutStatus GetCheckOutStatusFromDataRow(GridViewDataSourceSettings settings, DataRow row)
		{
			if (!row.Table.Columns.Contains("CheckoutUser") || !row.Table.Columns.Contains("_Level"))
				return CheckOutStatus.None;

			string checkOutUserId = row["CheckoutUser"].ToString();
			if (string.IsNullOrEmpty(checkOutUserId))
				return CheckOutStatus.None;

			//who checked out?
			int level;
			// A checked-out row whose _Level is not a number counts as checked out by the current
			// user. A parsed level of 255 also means the current user, and any other number means
			// another user.
			if (!int.TryParse(row["_Level"].ToString(), out level))
				return CheckOutStatus.CheckedOutCurrentUser;

			return level == 255 ? CheckOutStatus.CheckedOutCurrentUser : CheckOutStatus.CheckedOutOtherUser;
		}

		public ModerationStatus GetModerationStatusFromDataRow(GridViewDataSourceSettings settings, DataRow row)
		{
			if (!row.Table.Columns.Contains("_ModerationStatus"))
				return ModerationStatus.Approved;

			string text = row["_ModerationStatus"].ToString();
			if (string.IsNullOrEmpty(text))
				return ModerationStatus.Approved;

			int status;
			if (!int.TryParse(text, out status))
				return ModerationStatus.Approved;

			// Missing, empty, non-numeric or out-of-range values all fall back to Approved. For
			// example, "2" becomes (ModerationStatus)2, while "-1" or "abc" become Approved.
			if (status < 0 || status > (int)ModerationStatus.Scheduled)
				return ModerationStatus.Approved;

			return (ModerationStatus)status;
		}

		public List<SpecialFieldData> GetSpecialFieldData(GridViewDataSourceSettings settings, List<string> columnNames, bool fetchLookupData)
		{
			List<SpecialFieldData> list = new List<SpecialFieldData>();
			ListData lc = WscHelper.Current.GetListData(settings);
			Dictionary<string, FieldData> fieldMap = lc.Fields.ToDictionary(f => f.Name);
			foreach (string columnName in columnNames)
			{
				if (!fieldMap.ContainsKey(columnName))
					continue;

				FieldData field = fieldMap[columnName];
				// Columns the list doesn't know, and those listed in UIReadonlyFields, produce no
				// entry. Lookup detection runs first, so a field is tested as a link only when it
				// is not a lookup or user field, or when its lookup data could not be loaded.
				if (Utility.UIReadonlyFields.Contains(columnName)) //those fields should be hidden by view
				{
					continue;
				}

				SpecialFieldData fieldData;
				fieldData = this.CheckIsLookupField(settings, lc, field, fetchLookupData);
				if (fieldData != null)
				{
					list.Add(fieldData);
					continue;
				}

				//create a link
				fieldData = this.CheckIsLinkField(lc, field);
				if (fieldData != null)
				{
					list.Add(fieldData);
					continue;
				}
			}

			return list;
		}

		public List<string> GetListNamesFromWeb(GridViewDataSourceSettings settings)
		{
			return WscHelper.Current.GetWebListsTitles(settings);
		}

		public void ModifyView(GridViewDataSourceSettings settings, ViewData oldViewData, ViewData newViewData)
		{
			WscHelper.Current.CreateModifyView(settings, oldViewData, newViewData);
		}

		public ViewData GetViewData(GridViewDataSourceSettings settings, string viewName)
		{
			ListData list = WscHelper.Current.GetListData(settings);
			// View names are compared case-sensitively. When nothing matches, null is returned
			// without a second remote call.
			ListData.ViewData view = list.Views.FirstOrDefault(v => string.Compare(v.Name, viewName, false) == 0);
			if (view != null)
				return WscHelper.Current.GetViewData(settings, view.ID);

			return null;
		}

		#endregion

		#region local helpers
		/// <summary>
		/// Returns null for fields that are not lookup or user types, for non-user lookups whose
		/// LookupList doesn't parse as a GUID, and when fetching lookup data fails. The returned
		/// table is set only when fetchLookupData is true.
		/// </summary>
		private SpecialFieldData CheckIsLookupField(GridViewDataSourceSettings settings, ListData list, FieldData field, bool fetchLookupData)
		{
			if (field.FieldType != FieldType.Lookup 
				&& field.FieldType != FieldType.LookupMulti
				&& field.FieldType != FieldType.User
				&& field.FieldType != FieldType.UserMulti)
				return null;

			string displayField = field.LookupField;
			string lookupListId = field.LookupList;

			bool isUserField = field.FieldType == FieldType.User || field.FieldType == FieldType.UserMulti;
			Guid guid = Guid.Empty;
			if (!isUserField)
			{
				if (lookupListId.IndexOf("-") < 0)
					return null;	//not a GUID

				try
				{
					guid = new Guid(field.LookupList);
				}
				catch
				{
					return null;
				}
			}
			else
			{
				if (string.IsNullOrEmpty(displayField))
					displayField = "ImnName";
			}

			FieldDisplayType dt = (field.FieldType == FieldType.User || field.FieldType == FieldType.Lookup) ? FieldDisplayType.DropDown : FieldDisplayType.MultiSelect;
			#region look up the cache for fetched lookup table
			DataTable table = null;
			if (fetchLookupData)
			{
				string key = settings.WebUrl.TrimEnd('/') + "%%" + lookupListId + "%%" + displayField;
				if (_lookupTableMap.ContainsKey(key))
				{
					table = _lookupTableMap[key];
				}
				else
				{
					try
					{
						//fetch data from this web list
						GridViewDataSourceSettings tempSettings = settings.Clone();
						// User fields pass LookupList through unchanged as the list name, and
						// other lookups use the parsed GUID's string. The cache key still uses the
						// raw LookupList text.
						tempSettings.ListName = isUserField? lookupListId: guid.ToString();
						//fetch all items from all folders
						tempSettings.ViewScope = ViewScope.RecursiveAll;
						tempSettings.RootFolder = null;
						ListData tempList = WscHelper.Current.GetListData(tempSettings);
						//always fetch ID here since we are sure it will be unique. If the displayField 
						//are the same, we can reuse the data
						tempSettings.ViewFields = new List<string> { "ID"};
						if (displayField != "ID")
							tempSettings.ViewFields.Add(displayField);
						tempSettings.Query = string.Format("<OrderBy><FieldRef Name='{0}' /></OrderBy>", displayField);

						table = WscHelper.Current.GetListItemData(tempSettings, tempList, Guid.Empty, false);
					}
					catch
					{
						//if web svc error occured, it might be cross site which is not allowed
						return null;
					}

					// A failed fetch caches nothing, so the next call tries again.
					if (table == null || !table.Columns.Contains(displayField))
						return null;
					//add SID as STSID;#RealDisplayValue just like SPFieldLookupValue
					table.Columns.Add(new DataColumn("SID", typeof(string)));
					foreach (DataRow row in table.Rows)
						row["SID"] = row["ID"].ToString() + ";#" + row[displayField].ToString();
					_lookupTableMap[key] = table;
				}
			}
			#endregion

			return new SpecialFieldData { FieldName = field.Name, DataTable = table, DisplayFieldName = displayField, FieldDisplayType = dt };
		}

		private SpecialFieldData CheckIsLinkField(ListData list, FieldData field)
		{
			// The link column is FileLeafRef in document libraries and Title elsewhere, matched
			// case-sensitively against the field name.
			string linkFieldName = list.IsDocLib ? "FileLeafRef" : "Title";
			if (field.Name.Equals(linkFieldName))
				return new SpecialFieldData { FieldName = field.Name, DataTable = null, DisplayFieldName = null, FieldDisplayType = FieldDisplayType.Link };
			return null;
		}

		#endregion
	}
}
