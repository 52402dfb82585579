using System.Collections.Generic;
using System.Data;
using System.Linq;
using Microsoft.SharePoint;

namespace ListItemEditor
{
	#region GridViewDataSourceSPQuery
	/// <summary>
	/// This one loads all list items from sharepoint list.
	/// </summary>
	public class GridViewDataSourceSPQuery : GridViewDataSourceSiteData
	{
		#region common overrides
		/// <summary>
		/// Loads items with an SPQuery built from the settings and turns them into a table.
		/// </summary>
		protected override DataTable InternalGetDataTable(SPWeb web, SPList list)
		{
			SPListItemCollection items = InternalGetListItems(web, list);
			return GetDataTableFromItems(items);
		}

		protected override bool IsFieldTypeNotAllowed(SPField field)
		{
			//calculated fields are not allowed
			return field is SPFieldCalculated;
		}

		protected override string GetEffectiveRootFolder(GridViewDataSourceSettings settings)
		{
			// The configured folder is used as is, so child folders are honoured.
			return settings.RootFolder;	//root folder of child folder
		}

		#endregion

		#region local helpers

		protected virtual DataTable GetDataTableFromItems(SPListItemCollection items)
		{
			return items.GetDataTable();
		}

		protected virtual SPListItemCollection InternalGetListItems(SPWeb web, SPList list)
		{
			SPQuery query = new SPQuery();
			// Scope comes from the setting; ModerationType Moderator is requested with it.
			query.ViewAttributes = "Scope=\"" + Settings.ViewScope + "\" " + "ModerationType=\"Moderator\"";
			// A folder is set for every scope; recursive scopes run from that folder down.
			if (!string.IsNullOrEmpty(Settings.RootFolder))
			{
				query.Folder = web.GetFolder(Settings.RootFolder);
			}
			if (!string.IsNullOrEmpty(Settings.Query))
				query.Query = Settings.Query;
			// A row limit of 0 means no limit is set.
			if (Settings.RowLimit != 0)
				query.RowLimit = Settings.RowLimit;

			//we want to make sure the columns we excpected
			List<string> columns = GetEffectiveViewFields(list is SPDocumentLibrary);
			if (columns != null && columns.Count > 0)
				query.ViewFields = FormatQueryViewFields(columns); 

			SPListItemCollection items = list.GetItems(query);
			return items;
		}

		protected string FormatQueryViewFields(List<string> viewFields)
		{
			return string.Concat(viewFields.Select(s => string.Format(@"<FieldRef Name=""{0}"" />", s)).ToArray());
		}

		#endregion
	}
	#endregion
}
