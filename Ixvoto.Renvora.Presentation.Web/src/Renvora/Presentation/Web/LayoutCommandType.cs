namespace Ixvoto.Renvora.Presentation
{
    /// <summary>
    /// The commands the layout designer lists for an element before the extended commands of the
    /// devices: an element's function code is the command's value + 1. ChangeInstrument,
    /// DoNothing, StartApplication and ExtendedCommands are not offered; the extended commands
    /// (LayoutExtendedCommand) follow ExtendedCommands.
    /// </summary>
    public enum LayoutCommandType
    {
        DoNothing,
        ChangeInstrument,
        ChangeInstrumentDisplayMode,
        ChangeCurrentsControl,
        ChangeCurrentsControlLeft,
        ChangeCurrentsControlMiddle,
        ChangeCurrentsControlRight,
        SwitchVisualisationMode,
        ChangeTelesignalDisplayMode,
        ChangeVoltage,
        CloseWindow,
        StartApplication,
        ExtendedCommands
    }
}
