using System;
using System.Collections.Generic;

namespace Ixvoto.Common
{
    /// <summary>
    /// Block codec shared by the BaseXX encoders (see Base64Codec): each block of input octets
    /// becomes a fixed number of output characters of a given bit width, mapped through ranges.
    /// </summary>
    public class BaseXXCodec
    {
        #region Fields

        private readonly int _blockSize;
        private readonly int _outputSize;
        private readonly int _rightShift;
        private readonly int _mask;
        private readonly byte _paddingByte;

        /// <summary>
        /// Each entry is { exclusive upper bound of the value range, first output byte of the range };
        /// a range starts where the previous entry ends.
        /// </summary>
        private readonly byte[][] _encodingMap;

        #endregion

        #region Construction

        public BaseXXCodec(int blockSize, int outputSize, int rightShift, int mask, byte paddingByte, byte[][] encodingMap)
        {
            _blockSize = blockSize;
            _outputSize = outputSize;
            _rightShift = rightShift;
            _mask = mask;
            _paddingByte = paddingByte;
            _encodingMap = encodingMap;
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Encodes the octets; the last block is padded with the padding byte.
        /// </summary>
        public byte[] ToBaseXX(byte[] originalBytes)
        {
            if (originalBytes == null)
                throw new ArgumentNullException("originalBytes");

            List<byte> result = new List<byte>();
            for (int offset = 0; offset < originalBytes.Length; offset += _blockSize)
            {
                int available = Math.Min(_blockSize, originalBytes.Length - offset);
                ulong block = 0;
                for (int i = 0; i < _blockSize; i++)
                    block = (block << 8) | (i < available ? originalBytes[offset + i] : (byte)0);

                int meaningful = (available * 8 + _rightShift - 1) / _rightShift;
                for (int i = 0; i < _outputSize; i++)
                {
                    int shift = (_outputSize - 1 - i) * _rightShift;
                    result.Add(i < meaningful ? Encode((int)((block >> shift) & (ulong)_mask)) : _paddingByte);
                }
            }
            return result.ToArray();
        }

        /// <summary>
        /// Decodes the message; a length that is no multiple of the output size or a character
        /// outside the map raises FormatException.
        /// </summary>
        public byte[] FromBaseXX(string message)
        {
            if (message == null)
                throw new ArgumentNullException("message");
            if (message.Length % _outputSize != 0)
                throw new FormatException("Invalid length of the encoded message.");

            List<byte> result = new List<byte>();
            for (int offset = 0; offset < message.Length; offset += _outputSize)
            {
                ulong block = 0;
                int meaningful = 0;
                for (int i = 0; i < _outputSize; i++)
                {
                    char c = message[offset + i];
                    int value = 0;
                    if (c == _paddingByte && offset + _outputSize == message.Length)
                        value = 0;
                    else if (meaningful == i)
                    {
                        value = Decode(c);
                        meaningful++;
                    }
                    else
                        throw new FormatException("Invalid character in the encoded message.");
                    block = (block << _rightShift) | (ulong)value;
                }

                int octets = meaningful * _rightShift / 8;
                for (int i = 0; i < octets; i++)
                    result.Add((byte)(block >> ((_outputSize * _rightShift) - 8 * (i + 1))));
            }
            return result.ToArray();
        }

        #endregion

        #region Private methods

        private byte Encode(int value)
        {
            for (int i = 1; i < _encodingMap.Length; i++)
            {
                if (value < _encodingMap[i][0])
                    return (byte)(_encodingMap[i][1] + value - _encodingMap[i - 1][0]);
            }
            throw new FormatException("Value outside the encoding map.");
        }

        private int Decode(char character)
        {
            for (int i = 1; i < _encodingMap.Length; i++)
            {
                int first = _encodingMap[i][1];
                int count = _encodingMap[i][0] - _encodingMap[i - 1][0];
                if (character >= first && character < first + count)
                    return _encodingMap[i - 1][0] + character - first;
            }
            throw new FormatException("Invalid character in the encoded message.");
        }

        #endregion
    }
}
