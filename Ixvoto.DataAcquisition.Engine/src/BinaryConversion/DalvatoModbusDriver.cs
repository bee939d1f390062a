/*
 * Defines a driver that finds devices with three detection rules, each built with a null argument,
 * grouped as an Or-type sequence and bound to the DalvatoModBus network protocol.
 */
namespace BinaryConversion
{
    using Ixvoto.Constants;
    using Ixvoto.DataAcquisition.Engine.Drivers;

    #region Supported Dalvato Devices

    internal class DalvatoModbusDriver : Anagraphics
    {
        public DalvatoModbusDriver()
        {
            //Create the detection process (Hierarchic Rule)
            DetectionSequence detectionSequence = new DetectionSequence();

            detectionSequence.Add(new DalvatoModbusFamilyRule(null));
            detectionSequence.Add(new DalvatoModbusReleaseRule(null));
            detectionSequence.Add(new DalvatoModbusPolyRule(null));
            detectionSequence.SequenceType = DetectionSequenceType.Or;

			// The sequence is fully filled and typed before it is assigned, so the driver only
			// ever holds the finished rule set.
			DetectionSequence = detectionSequence;

            NetworkProtocol = NetworkProtocol.DalvatoModBus;
			}
		}

    #endregion
}
