namespace Ixvoto.DataAcquisition.Engine.Resources
{
    /// <summary>
    /// Resource keys of the engine's program texts. Each property gives the key under which the
    /// text is looked up; the texts themselves are not held here.
    /// </summary>
    internal static class RES_PROGRAMS
    {
        internal static string STRING_ARGS_NOT_ALLOWED
        {
            get { return "STRING_ARGS_NOT_ALLOWED"; }
        }
    }
}
