/*
 * Declares the plain enumerations shared by the grid data source, the list data provider and the
 * UI: check-out actions and states, explore targets, field display kinds, field types, moderation
 * states and view scopes. Each member has an explicit number, so reordering the declarations does
 * not change any member's integer value.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ListItemEditor
{
    /// <summary>
    /// Passed as the action to IGridViewDataSource.CheckOutInFiles.
    /// </summary>
    public enum CheckOutAction
    {
        CheckOut = 0,
        UndoCheckOut = 1,
        CheckInMinor = 2,
        CheckInMajor = 3,
        CheckInOverwrite = 4,
    }

    /// <summary>
    /// Returned by IListDataProvider.GetCheckOutStatusFromDataRow for one row.
    /// </summary>
    public enum CheckOutStatus
    {
        None = 0,
        CheckedOutCurrentUser = 1,
        CheckedOutOtherUser = 2,
    }

    /// <summary>
    /// Tells IListDataProvider.Explore which target to open.
    /// </summary>
    public enum ExploreType
    {
        Web = 0,
        List = 1,
        Folder = 2,
        Attachments = 3,
    }

    public enum FieldDisplayType
    {
        DropDown = 0,
        MultiSelect = 1,
        Link = 2,
    }

    public enum FieldType
    {
        Invalid = 0,
        Integer = 1,
        Text = 2,
        Note = 3,
        DateTime = 4,
        Counter = 5,
        Choice = 6,
        Lookup = 7,
        Boolean = 8,
        Number = 9,
        Currency = 10,
        URL = 11,
        Computed = 12,
        Threading = 13,
        Guid = 14,
        MultiChoice = 15,
        GridChoice = 16,
        Calculated = 17,
        File = 18,
        Attachments = 19,
        User = 20,
        Recurrence = 21,
        CrossProjectLink = 22,
        ModStat = 23,
        Error = 24,
        ContentTypeId = 25,
        PageSeparator = 26,
        ThreadIndex = 27,
        WorkflowStatus = 28,
        AllDayEvent = 29,
        WorkflowEventType = 30,
        MaxItems = 31,
        LookupMulti = 32,
        UserMulti = 33,
    }

    /// <summary>
    /// Used both to set moderation on rows and to read it back from a row.
    /// </summary>
    public enum ModerationStatus
    {
        Approved = 0,
        Denied = 1,
        Pending = 2,
        Draft = 3,
        Scheduled = 4,
    }

    /// <summary>
    /// Written by name into CAML as Scope="...", so the names must stay as SharePoint spells them.
    /// </summary>
    public enum ViewScope
    {
        Default = 0,
        Recursive = 1,
        RecursiveAll = 2,
        FilesOnly = 3,
    }
}
