namespace Ixvoto.DataAcquisition.Engine
{
    /// <summary>
    /// Turns a numbered log message into the text logged for it: its number, since the texts are
    /// not held here.
    /// </summary>
    internal static class DiagnosticTools
    {
        internal static string CodeToMessage(EngineLogMessages code)
        {
            return code.ToString();
        }
    }
}
