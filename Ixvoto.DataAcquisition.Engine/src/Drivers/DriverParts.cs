namespace Ixvoto.DataAcquisition.Engine.Drivers
{
    using System;

    /// <summary>
    /// flag to indicate part of BE driver wanted by client instance
    /// </summary>
    [Flags]
    public enum DriverParts
    {
        /// <summary>
        /// the part of the driver identifying instrument
        /// </summary>
        Anagraphics = 1,
        /// <summary>
        /// the body part of the driver related to auto acquisition
        /// </summary>
        AutoAcquisitionBody = 2,
        /// <summary>
        /// the body part of the driver related to parameters
        /// </summary>
        ParametersBody = 4,
        /// <summary>
        /// part of the driver related to RVD
        /// </summary>
        RVD = 8,
        /// <summary>
        /// all other part of the receipt
        /// </summary>
        Auxiliary = 16,
        /// <summary>
        /// RVD images
        /// </summary>
        RVDImages = 32,
        /// <summary>
        /// flags used by the client detection
        /// </summary>
        ClientDetection = AutoAcquisitionBody | RVD,
        /// <summary>
        /// all parts of the driver but Anagraphics
        /// </summary>
        NotAnagraphic = AutoAcquisitionBody | ParametersBody | RVD | Auxiliary | RVDImages,
        /// <summary>
        /// all parts of the driver
        /// </summary>
        All = Anagraphics | NotAnagraphic,
        // Names the driver generator uses.
        AllAlgoDependent = NotAnagraphic,
        Devices = Anagraphics,
        Tags = AutoAcquisitionBody,
        TreeData = ParametersBody,
    }
}
