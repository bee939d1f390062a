namespace Ixvoto.DataAcquisition.Engine.ProtocolCodecs
{
    /// <summary>
    /// type infor of the identification command register
    /// </summary>
    public enum MicronetIdentificationCommandInfoType
    {
        /// <summary>
        /// responds with the instrument model, family and software release
        /// </summary>
        FamilyAndRelease = 0,
        /// <summary>
        /// responds with emission date
        /// </summary>
        EmissionDate = 1,
        /// <summary>
        /// responds with the model PCH version
        /// </summary>
        PCH = 10,
        /// <summary>
        /// respond with the model polycarbonate version
        /// </summary>
        Polycarbonate = 2,
    }
}
