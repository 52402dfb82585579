/*
 * Contract for a grid data source that loads a DataTable based on its Settings, writes an edited
 * table back, and checks files in or out or moderates them for selected rows.
 */
using System.Collections.Generic;
using System.Data;

namespace ListItemEditor
{
    public interface IGridViewDataSource
    {
        GridViewDataSourceSettings Settings { get; set; }

        DataTable GetData();

        void ApplyDataChanges(DataTable table);

        void CheckOutInFiles(List<DataRow> selectedRows, CheckOutAction checkOutAction);

        void Moderate(List<DataRow> selectedRows, ModerationStatus moderationStatus);
    }
}
