/*
 * Kinds of scheduled action; the later names are aliases for the six base values, so a switch can
 * use only one name per value.
 */
namespace Ixvoto.Enums
{
    public enum SchedulerActionTypeClass
    {
        Undefined,
        Print,
        ExportToExcelFile,
        ExportToTextFile,
        NetworkCommand,
        ExtendedCommand,

        ExportExcel = ExportToExcelFile,
        ExportText = ExportToTextFile,
        // Names the scheduler pages use.
        File = ExportToTextFile,
        /// <summary>
        /// Export maps to the Excel export, while File maps to the text export.
        /// </summary>
        Export = ExportToExcelFile,
        Printer = Print,
        Service = NetworkCommand,
        ExternalApplication = ExtendedCommand,
        Export_XLS = ExportToExcelFile,
        Export_TXT = ExportToTextFile,
        Command = NetworkCommand,
        Command_Extended = ExtendedCommand
    }
}
