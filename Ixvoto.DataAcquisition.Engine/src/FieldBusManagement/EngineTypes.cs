/*
 * Groups internal string constants whose values spell out their own identifiers, for use as lookup
 * keys. Because they are const fields, their values are compiled into each place that uses them,
 * so a changed value takes effect only once those places are rebuilt.
 */
namespace Ixvoto.DataAcquisition.Engine.FieldBusManagement
{
    /// <summary>
    /// Keys of engine texts that are looked up elsewhere; the texts themselves are not held here.
    /// </summary>
    internal static class EngineTypes
    {
        /// <summary>
        /// A constant's value is typed out separately from its name, so renaming the field keeps
        /// the key it passes.
        /// </summary>
        internal const string string_6681939967AC68F41501D26B1025C7A1 = "string_6681939967AC68F41501D26B1025C7A1";

        internal const string string_82C1E39B5C62E0DA9EE51B693A52B0B8 = "string_82C1E39B5C62E0DA9EE51B693A52B0B8";

        internal const string string_9F989F6E5AFE798E7210B27A56099D26 = "string_9F989F6E5AFE798E7210B27A56099D26";

        internal const string string_AE8CA52E93C27DC1C40FD121C474F637 = "string_AE8CA52E93C27DC1C40FD121C474F637";

        internal const string string_DB158D806C093F02D38DF697D8FB9604 = "string_DB158D806C093F02D38DF697D8FB9604";

        internal const string string_E010D0EF090466883F6448F673057E23 = "string_E010D0EF090466883F6448F673057E23";

        internal const string string_F5154CC05827BB9A0261E9817B19FC5A = "string_F5154CC05827BB9A0261E9817B19FC5A";

        internal const string string_F9EB16F316FDE4EFAFDD30D8C6D3C003 = "string_F9EB16F316FDE4EFAFDD30D8C6D3C003";

        internal const string string_F9F223466E0BFB7DB99F7AD8E0F891F8 = "string_F9F223466E0BFB7DB99F7AD8E0F891F8";
    }
}
