namespace Ixvoto.DataAcquisition.Engine.FieldBusManagement
{
      /// <summary>
      /// A set of useful tools to manage UDP packets using a sequence number.
      /// </summary>
      public static class UDPTools
      {
            /// <summary>
            /// the default value when no sequence.
            /// </summary>
            public const ushort InvalidSequenceNumber = 0;

            /// <summary>
            /// the first sequence to use.
            /// </summary>
            public const ushort StartingSequenceNumber = 1;

            /// <summary>
            /// Sequence numbers are two bytes in big-endian order at the start of each datagram.
            /// </summary>
            private const int SizeOfSequenceNumber = 2;


            /// <summary>
            /// Remove the sequence number, if any, at the beginning of a datagram.
            /// </summary>
            /// <param name="datagram">input stream containing the datagram</param>
            /// <returns>datagram without the sequence number</returns>
            public static byte[] ExtractPacketFromDatagram(byte[] datagram)
            {
                  // Always strips two bytes, even if they were never a sequence number. Returns
                  // null for datagrams shorter than 2 bytes and throws on a null datagram.
                  byte[] resultStream = null;

                  if (datagram.Length < SizeOfSequenceNumber)
                        return null;

                  resultStream = new byte[datagram.Length - SizeOfSequenceNumber];
                  for (int i = SizeOfSequenceNumber; i < datagram.Length; i++)
                  {
                        resultStream[i - SizeOfSequenceNumber] = datagram[i];
                  }

                  return resultStream;
            }


            /// <summary>
            /// Get the sequence number, if any, at the beginning of a datagram.
            /// </summary>
            /// <param name="datagram">input stream to extract the value from</param>
            /// <returns>Invalid sequence number if not found</returns>
            public static ushort ExtractSequenceNumberFromDatagram(byte[] datagram)
            {
                  if (datagram.Length < SizeOfSequenceNumber)
                        return InvalidSequenceNumber;

                  // Big-endian decode, e.g. bytes 0x01 0x02 give 258. A stored 0 is
                  // indistinguishable from InvalidSequenceNumber.
                  ushort sequenceNumber = (ushort)(256 * datagram[0] + datagram[1]);

                  return sequenceNumber;
            }


            /// <summary>
            /// Prepend a sequence number to a stream of bytes.
            /// </summary>
            /// <param name="originalStream">input byte array</param>
            /// <param name="sequenceNumber">sequence number to add</param>
            /// <returns>datagram with the embedded sequence number</returns>
            public static byte[] EmbedSequenceNumberIntoDatagram(byte[] originalStream, ushort sequenceNumber)
            {
                  if (originalStream == null)
                        return null;

                  // Example: value 258 writes 0x01 then 0x02 ahead of the original bytes. A null
                  // input gives null; an empty input gives a 2-byte datagram.
                  byte[] resultStream = new byte[originalStream.Length + SizeOfSequenceNumber];
                  resultStream[0] = (byte)(sequenceNumber / 256);
                  resultStream[1] = (byte)(sequenceNumber % 256);

                  for (int i = 0; i < originalStream.Length; i++)
                  {
                        resultStream[i + SizeOfSequenceNumber] = originalStream[i];
                  }
                  return resultStream;
            }

      }

}
