using Ixvoto.DataAcquisition.Common.Interfaces;

namespace Ixvoto.DataAcquisition.Common
{
    /// <summary>Helper static class to hold callbacks for encoding and decoding data.</summary>
    public static class DamRemoteHelpers
    {
        /// <summary>
        /// Both handlers start null and stay null until a caller assigns them, so callers must
        /// check for null before invoking.
        /// </summary>
        private static DamRemoteEncoder _Encoder = null;
        private static DamRemoteDecoder _Decoder = null;

        /// <summary>Get or set an encoding handler of the specified type.</summary>
        public static DamRemoteEncoder Encoder { get { return _Encoder; } set { _Encoder = value; } }
        /// <summary>Get or set a decoding handler of the specified type.</summary>
        public static DamRemoteDecoder Decoder { get { return _Decoder; } set { _Decoder = value; } }
    }
}
