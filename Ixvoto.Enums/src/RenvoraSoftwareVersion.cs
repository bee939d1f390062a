namespace Ixvoto.Enums
{
    public enum RenvoraSoftwareVersion
    {
        Invalid,
        RenvoraNet100,
        RenvoraNet150,
        RenvoraNet200,
        RenvoraNet300,
        RenvoraNet400,
        /// <summary>
        /// The jump to 10 means a new member added before this one gets 6.
        /// </summary>
        ParamManager = 10,
        // Name the DAM wrapper (041) uses for the version of an absent licence.
        Supervisor = Invalid
    }
}
