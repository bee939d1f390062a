namespace Ixvoto.DataAcquisition.Common.Interfaces
{
    /// <summary>
    /// Enum describing <seealso cref="IRVDElement"/> type 
    /// </summary>
    public enum RVDType
    {
        /// <summary>
        /// <seealso cref="IRVDBackground"/>
        /// </summary>
        Background = 0,

        /// <summary>
        /// <seealso cref="IRVDGraphicItem"/>
        /// </summary>
        GraphicItem = 1,

        /// <summary>
        /// <seealso cref="IRVDButton"/>
        /// </summary>
        Button = 2,

        /// <summary>
        /// <seealso cref="IRVDGeneralInfo"/>
        /// </summary>
        GeneralInfo = 3,

        HostGeneralInfo = GeneralInfo,

        Graphic = GraphicItem,

        General = GeneralInfo
    }
}
