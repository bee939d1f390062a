/*
 * Declares a yes/no field access switch and the RVD kinds. It also declares the instrument tables
 * and unit conversions as combinable flags, archived as type 15246.
 */
namespace Ixvoto.DataAcquisition.Engine.Drivers
{
    using System;
    using Ixvoto.DataAcquisition.Engine.Binarization;

    public enum AllowFieldAccess
    {
        No = 0,
        Yes = 1,
    }

    /// <summary>
    /// tables and conversions available on the instrument
    /// </summary>
    [Serializable]
    [ArchiveType(15246u)]
    [Flags]
    public enum EWCM9000Tables
    {
        None = 0,
        Temperature = 1,
        R22 = 2,
        R134A = 4,
        R404A = 8,
        R502 = 16,
        R717 = 32,
        ToCelsius = 64,
        ToFahrenheit = 128,
        ToBar = 256,
        /// <summary>
        /// AllTables is 63 and AllConversions is 448 (64 + 128 + 256). AllFlags is their union,
        /// 511.
        /// </summary>
        AllTables = Temperature | R22 | R134A | R404A | R502 | R717,
        AllConversions = ToCelsius | ToFahrenheit | ToBar,
        AllFlags = AllTables | AllConversions,
    }

    public enum InternalRVDType
    {
        None = 0,
        Public = 1,
        Initialization = 2,
        BufferDisplayPreread = 3,
        Refresher = 4,
    }
}
