namespace Ixvoto.DataAcquisition.Engine.DataModels
{
    using System;

    public delegate bool DataValueComparisonFunction(DataValue item);

    /// <summary>
    /// visibility of an element for the user
    /// </summary>
    [Flags]
    public enum UserVisibility
    {
        /// <summary>
        /// DontCare matches All, so it includes both Hidden and Visible.
        /// </summary>
        None = 0,
        Hidden = 1,
        Visible = 2,
        All = Hidden | Visible,
        DontCare = All,
    }
}
