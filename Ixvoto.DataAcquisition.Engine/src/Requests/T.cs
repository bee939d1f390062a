namespace Ixvoto.DataAcquisition.Engine.Requests
{
    /// <summary>
    /// The engine's text tables. A text is looked up by its key elsewhere; the tables give the key
    /// back as it is and hold no text.
    /// </summary>
    internal static class T
    {
        internal static readonly TextTable Engine = new TextTable();

        internal sealed class TextTable
        {
            internal string GetString(string key)
            {
                return key;
            }
        }
    }
}
