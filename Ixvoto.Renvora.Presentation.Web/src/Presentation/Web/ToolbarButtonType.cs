/*
 * Declares the toolbar click delegate, taking the sender and ToolbarEventArgs, and the toolbar
 * button types from None (0) to RestoreDatabase (41), numbered without gaps.
 */
namespace Ixvoto.Presentation.Web
{
    /// <summary>
    /// Any method with this sender and ToolbarEventArgs signature can handle a toolbar button
    /// click.
    /// </summary>
    public delegate void ButtonClickEventHandler(object sender, ToolbarEventArgs ea);

    /// <summary>
    /// Values are explicit, so their numbers stay fixed if members are reordered; None at 0 is the
    /// enum's default value.
    /// </summary>
    public enum ToolbarButtonType
    {
        None = 0,
        Back = 1,
        Next = 2,
        Print = 3,
        Export = 4,
        ChartCfg = 5,
        ExecuteCommand = 6,
        SelectAll = 7,
        UnselectAll = 8,
        CopyFromDefault = 9,
        CopyFromDevice = 10,
        Read = 11,
        Write = 12,
        Save = 13,
        Load = 14,
        DataSheet = 15,
        AddRecord = 16,
        DeleteRecord = 17,
        EditRecord = 18,
        SavePage = 19,
        CancelPage = 20,
        GridExpandAll = 21,
        GridCollapseAll = 22,
        GridCancel = 23,
        GridSave = 24,
        GridReset = 25,
        GridManageInterfaces = 26,
        GridApplyTemplate = 27,
        GridManageTemplates = 28,
        ConfirmAlarms = 29,
        RvdMaximize = 30,
        RvdMinimize = 31,
        Duplicate = 32,
        OpenLayoutDesigner = 33,
        LayoutMaximize = 34,
        LayoutMinimize = 35,
        LayoutDuplicate = 36,
        LayoutSave = 37,
        LayoutDelete = 38,
        LayoutCancel = 39,
        LayoutFitObject = 40,
        RestoreDatabase = 41
    }
}
