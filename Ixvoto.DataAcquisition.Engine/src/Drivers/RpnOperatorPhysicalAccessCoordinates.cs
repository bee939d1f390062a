/*
 * Builds a physical-address operator from text by extracting three numbers: the first two become
 * the start address and register count, and the third is passed with the coordinates to AddMask.
 */
namespace Ixvoto.DataAcquisition.Engine.Drivers
{
    using System;
    using System.Xml.Serialization;
    using Ixvoto.DataAcquisition.Engine.Binarization;

    #region Physical Access Coordinates

    /// <summary>
    /// This RpnOperator extension encapsulates some CoordinatesNavigator methods
    /// </summary>
    [Serializable]
    [ArchiveType(15210)]
    public class RpnOperatorPhysicalAccessCoordinates : RpnOperatorAccessCoordinates
    {
        #region -- CONSTRUCTORS --

        public RpnOperatorPhysicalAccessCoordinates()
            : base()
        {
        }

        #endregion

        #region -- REQUIRED METHODS --

        /// <summary>
        /// Construct the operator by a string, whose format it's to be specified.
        /// </summary>
        public override Boolean ConfigureFromString(String test)
        {
            // A fresh coordinates object is made on every call, so a failed parse still leaves the
            // earlier coordinates replaced.
            _accessCoordinates = new AccessCoordinates();
            PhysicalAddress coords = new PhysicalAddress();

            UInt32[] extractionResult = ExtractCoordsFromString(test);
            if (extractionResult == null)
                return false;

            // The casts drop the high bits in an unchecked context: 70000 becomes 4464 as UInt16,
            // and 300 becomes 44 as Byte.
            coords.StartAddress = (UInt16)extractionResult[0];
            coords.NumberOfRegisters = (Byte)extractionResult[1];

            _accessCoordinates.MemoryAddress = coords;
            // The method's success is whatever AddMask reports once the address is stored.
            return AddMask(extractionResult[2], _accessCoordinates);
        }

        #endregion
    }

    #endregion
}
