/*
 * Holds the connection and query options for one list shown in the grid. The constructor turns
 * ResyncAfterUpdate on and leaves every other option at its type's default.
 */
using System.Collections.Generic;

namespace ListItemEditor
{
    public class GridViewDataSourceSettings
    {
        public GridViewDataSourceSettings()
        {
            ResyncAfterUpdate = true;
        }
        public string WebUrl { get; set; }
        public string ListName { get; set; }
        public string ViewName { get; set; }
        public string Query { get; set; }
        public List<string> ViewFields { get; set; }
        public uint RowLimit { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public bool ResyncAfterUpdate { get; set; }
        public bool SuppressEvents { get; set; }
        public string RootFolder { get; set; }
        public ViewScope ViewScope { get; set; }
        /// <summary>
        /// MemberwiseClone makes a shallow copy, so the clone and the original share the same
        /// ViewFields list instance, and changing that list changes both.
        /// </summary>
        public GridViewDataSourceSettings Clone()
        {
            return (GridViewDataSourceSettings)MemberwiseClone();
        }
    }
}
