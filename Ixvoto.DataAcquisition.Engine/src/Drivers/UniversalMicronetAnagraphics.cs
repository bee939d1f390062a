/*
 * Sets up anagraphics for Micronet devices: a detection sequence of Micronet family, release and
 * poly rules, joined with the Or sequence type, and the Micronet network protocol.
 */
using Ixvoto.DataAcquisition.Common;

namespace Ixvoto.DataAcquisition.Engine.Drivers
{
	/// <summary>
	/// Summary description for UniversalMicronetAnagraphics.
	/// </summary>
    public class UniversalMicronetAnagraphics : Anagraphics
	{
        public UniversalMicronetAnagraphics() : base()
        {
            DetectionSequence detectionSequence = new DetectionSequence();
            detectionSequence.Add(new MicronetFamilyRule(null));
            detectionSequence.Add(new MicronetReleaseRule(null));
            detectionSequence.Add(new MicronetPolyRule(null));

            detectionSequence.SequenceType = DetectionSequenceType.Or;
            DetectionSequence = detectionSequence;

            NetworkProtocol = Constants.NetworkProtocol.Micronet;
        }
    }
}
