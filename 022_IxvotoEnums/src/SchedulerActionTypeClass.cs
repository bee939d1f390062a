namespace Ixvoto.Enums
{
    public enum SchedulerActionTypeClass
    {
        /// <summary>
        /// Undefined is zero, so a default action class reads as Undefined.
        /// </summary>
        Undefined,
        Print,
        ExportToExcelFile,
        ExportToTextFile,
        NetworkCommand,
        ExtendedCommand,

        ExportExcel = ExportToExcelFile,
        ExportText = ExportToTextFile
    }
}
