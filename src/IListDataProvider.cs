/*
 * Contract for list-level queries and actions, each taking the data source settings explicitly:
 * library detection, field and view names, special field data, check-out and moderation status per
 * row, the list URL, exploring a web, list, folder or attachments, a web's list names, and reading
 * or changing a view.
 */
using System.Collections.Generic;
using System.Data;

namespace ListItemEditor
{
    public interface IListDataProvider
    {
        bool IsDocumentLibrary(GridViewDataSourceSettings settings);

        List<string> GetListFields(GridViewDataSourceSettings settings);

        List<string> GetListViews(GridViewDataSourceSettings settings);

        List<SpecialFieldData> GetSpecialFieldData(GridViewDataSourceSettings settings, List<string> columnNames, bool fetchLookupData);

        CheckOutStatus GetCheckOutStatusFromDataRow(GridViewDataSourceSettings settings, DataRow row);

        ModerationStatus GetModerationStatusFromDataRow(GridViewDataSourceSettings settings, DataRow row);

        string GetListUrl(GridViewDataSourceSettings settings);

        bool Explore(GridViewDataSourceSettings settings, ExploreType exploreType, DataRow row);

        List<string> GetListNamesFromWeb(GridViewDataSourceSettings settings);

        void ModifyView(GridViewDataSourceSettings settings, ViewData oldViewData, ViewData newViewData);

        ViewData GetViewData(GridViewDataSourceSettings settings, string viewName);
    }
}
