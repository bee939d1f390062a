using System;

namespace Ixvoto.DataAcquisition.Engine.Drivers
{
    /// <summary>
    /// Picks the bytes of a device's identification reply that make up a detection rule's key.
    /// </summary>
    public class DetectionMatchKeyBuilder
    {
        private readonly int[] _positions;

        public DetectionMatchKeyBuilder(int[] positions)
        {
            _positions = positions ?? new int[0];
        }

        /// <summary>
        /// The bytes at the key's positions, in that order; null when the reply is too short.
        /// </summary>
        public byte[] GetMatchKeyValue(byte[] receivedData)
        {
            if (receivedData == null)
            {
                return null;
            }
            byte[] key = new byte[_positions.Length];
            for (int index = 0; index < _positions.Length; index++)
            {
                int position = _positions[index];
                if (position < 0 || position >= receivedData.Length)
                {
                    return null;
                }
                key[index] = receivedData[position];
            }
            return key;
        }
    }
}
