using System;
using System.Xml.Serialization;

using Ixvoto.Common;
using Ixvoto.Constants;
using Ixvoto.DataAcquisition.Common;
using Ixvoto.DataAcquisition.Common.Interfaces;
using Ixvoto.DataAcquisition.Engine.Binarization;
using Ixvoto.DataAcquisition.Engine.DataModels;
using Ixvoto.DataAcquisition.Engine.ProtocolCodecs;

namespace Ixvoto.DataAcquisition.Engine.Drivers
{
    /// <summary>
    /// Base class for all Engine supported detection rules types.
    /// </summary>
    [Serializable]
    [XmlInclude(typeof(DalvatoModbusFamilyRule))]
    [XmlInclude(typeof(MicronetFamilyRule))]
    [XmlInclude(typeof(DalvatoModbusPolyRule))]
    [XmlInclude(typeof(DalvatoModbusPCHRule))]
    [XmlInclude(typeof(MicronetPolyRule))]
    [XmlInclude(typeof(MicronetReleaseRule))]
    [XmlInclude(typeof(MicronetPCHRule))]
    [XmlInclude(typeof(DalvatoModbusReleaseRule))]
    [XmlInclude(typeof(MemoryAddressDetectionRule))]
    [ArchiveType(20102u)]
    public abstract class StandardDetectionRule : DetectionRule
    {


        /// <summary>
        /// archive PID used to (de)serialize <see cref="ValuesToMatch"/>.
        /// </summary>
        private const uint VALUES_TO_MATCH_PID = 2;
        /// <summary>
        /// Values to match
        /// </summary>
        private uint[] _valuesToMatch;
        /// <summary>
        /// Match key builder
        /// </summary>
        protected DetectionMatchKeyBuilder MatchKeyBuilder { get; set; }

        /// <summary>
        /// Returns null when the key bytes cannot be read as a number; IsSatisfied then reports no
        /// match.
        /// </summary>
        protected abstract uint? ConvertMatchKeyValueToUInt32(byte[] keyValue);
        /// <summary>
        /// Runs first in both constructors, so an override must not depend on fields set by the
        /// constructor body.
        /// </summary>
        protected abstract void HardcodedInitializations();
        /// <summary>
        /// Read by the base constructor right after HardcodedInitializations, before any derived
        /// constructor body runs; return static data.
        /// </summary>
        protected abstract int[] MatchKeyPositionsToMatch { get; }

        /// <summary>
        /// Default constructor.
        /// </summary>
        public StandardDetectionRule()
        {
            // Must run before MatchKeyPositionsToMatch is read, so that a derived rule is fully
            // set up when the key builder is made.
            HardcodedInitializations();
            MatchKeyBuilder = new DetectionMatchKeyBuilder(MatchKeyPositionsToMatch);
        }
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="valuesToMatch">array of expected values in the detection command reply.</param>
        public StandardDetectionRule(uint[] valuesToMatch)
        {
            HardcodedInitializations();
            MatchKeyBuilder =new DetectionMatchKeyBuilder(MatchKeyPositionsToMatch);
            // The array is kept by reference, not copied, so later changes made by the caller
            // affect matching.
            _valuesToMatch = valuesToMatch;
        }

        /// <summary>
        /// Checks whether or not the provided detection reply data corresponds to 
        /// this rule. Calls the override in the implementing class.
        /// </summary>
        /// <param name="receivedData">detection reply.</param>
        /// <param name="workspace">current workspace.</param>
        /// <returns>true if is satisfied.</returns>
        public override bool IsSatisfied(byte[] receivedData, EWorkspace workspace)
        {
            // A missing reply never matches, even when no values to match are set.
            if (receivedData == null)
            {
                return false;
            }

            // build the match key value from the detection command answer.
            byte[] matchKeyValue = MatchKeyBuilder.GetMatchKeyValue(receivedData);

            // about to try to convert the match key value to int value
            uint? matchKeyValueInt = ConvertMatchKeyValueToUInt32(matchKeyValue);
            // An unconvertible key fails the rule, even when ValuesToMatch is null.
            if (!matchKeyValueInt.HasValue)
            {
                // if int conversion fails we return false;
                return false;
            }

            bool result = false;
            // A null ValuesToMatch acts as a wildcard: any reply whose key converts is accepted.
            // An empty array never matches.
            if (_valuesToMatch != null)
            {
                // check the match key value against the values to match
                for (int i = 0; i < _valuesToMatch.Length; ++i)
                {
                    // Duplicates in ValuesToMatch are harmless; the first hit ends the search.
                    if (_valuesToMatch[i] == matchKeyValueInt.Value)
                    {
                        result = true;
                        break;
                    }
                }
            }
            else
            {
                if (receivedData != null)
                {
                    result = true;
                }
            }

            return result;
        }

        /// <summary>
        /// get an Identity code from from the received data.
        /// </summary>
        /// <param name="receivedData"></param>
        /// <param name="workspace"></param>
        /// <returns></returns>
        public override IdentityCode AsIdentityCode(byte[] receivedData, EWorkspace workspace)
        {
            //the rule is not mandatory to give an identity code.
            if (IdentityCodeClass == IdentityCodeClass.NotAnIdentityCode)
            {
                // A rule of class NotAnIdentityCode yields null, so callers must handle a null
                // identity code.
                return null;
            }
            // build the match key value from the detection command answer.
            byte[] matchKeyValue = MatchKeyBuilder.GetMatchKeyValue(receivedData);
            // Unlike IsSatisfied, this does not check receivedData for null and does not use
            // ValuesToMatch; the raw key bytes go into the code.
            IdentityCode identityCode = IdentityCode.GetNewIdentityCode(IdentityCodeType, matchKeyValue, IdentityCodeClass);
            return identityCode;
        }

        /// <summary>
        /// Utility function for debug purposes.
        /// </summary>
        /// <returns>String representing the contents of this detection rule.</returns>
        public override string ToString()
        {
            // For example, values {3, 7} give the class name, then "3, 7" and a trailing space; a
            // null array prints "null".
            string returnValue = string.Empty;
            returnValue += IdentityCodeClass.ToString() + " ";
            if (ValuesToMatch == null)
            {
                returnValue += "null";
            }
            else
            {

                bool first = true;
                foreach (uint @int in ValuesToMatch)
                {
                    if (first)
                    {
                        first = false;
                    }
                    else
                    {
                        returnValue += ", ";
                    }
                    returnValue += @int.ToString();
                }
            }
            returnValue += " ";
            return returnValue;
        }

        ///<summary>
        /// Values to match
        /// </summary>
        [ArchiveProperty(VALUES_TO_MATCH_PID)]
        public uint[] ValuesToMatch
        {
            get
            {
                return _valuesToMatch;
            }
            set
            {
                _valuesToMatch = value;
            }
        }
    }

    /// <summary>
    /// A class represents the rules extracted from the detection replies for 
    /// Dalvato devices in Modbus.
    /// </summary>
    [Serializable]
    [ArchiveType(20110u)]
    public class DalvatoModbusReleaseRule : StandardDetectionRule
    {
        /// <summary>
        /// Default constructor.
        /// </summary>
        public DalvatoModbusReleaseRule()
            : base()
        {

        }
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="valuesToMatch">array of expected values in the detection command reply.</param>

        public DalvatoModbusReleaseRule(uint[] valuesToMatch)
            : base(valuesToMatch)
        {

        }
        /// <summary>
        /// Positions in the data to use when building the match key.
        /// </summary>
        private static int[] MATCH_KEY_POSITION_TO_MATCH 
            = { 5, 6, 7, 8 };

        /// <summary> 
        /// Generate the detction command associated to this rule.
        /// </summary>
        /// <param name="networkCoordinates"></param>
        /// <returns></returns>
        protected override CommandCodec SpecializedGenerateIdentificationCommand(NetworkCoordinates networkCoordinates)
        {
            // Family and release replies share one identification command; only the key positions
            // and values set the rules apart.
            ModbusDalvatoFamilyAndReleaseIdentificationCommand command 
                = new ModbusDalvatoFamilyAndReleaseIdentificationCommand(networkCoordinates);
            return command;
        }
        /// <summary>
        /// Convert the build match key value into an int value for matching
        /// against the values to match
        /// </summary>
        /// <param name="keyValue">match key value to convert.</param>
        /// <returns>the converted value, or null if the match key value cannot be converted.</returns>
        protected override uint? ConvertMatchKeyValueToUInt32(byte[] keyValue)
        {
            // The key is read as ASCII digits, so positions 5 to 8 hold up to four characters of
            // text, not a binary number.
            return ByteConversions.ToInt32FromASCIIBytes(keyValue);
        }
        /// <summary>
        /// hard coded initializations
        /// </summary>
        protected override void HardcodedInitializations()
        {
            // Set from both constructors, so these values replace whatever the base class held
            // before.
            IdentityCodeClass = IdentityCodeClass.AsRevisionCode;
            IdentityCodeType = typeof(ASCIIIdentityCode);
        }
        /// <summary>
        /// Positions in the data to use when building the match key.
        /// </summary>
        protected override int[] MatchKeyPositionsToMatch
        {
            get { return MATCH_KEY_POSITION_TO_MATCH; }
        }
    }
}
