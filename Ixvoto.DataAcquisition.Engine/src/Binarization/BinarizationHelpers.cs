using System;
using BinaryConversion;

namespace Ixvoto.DataAcquisition.Engine.Binarization
{
    /// <summary>
    /// Turns archived objects into bytes and back.
    /// </summary>
    public static class BinarizationHelpers
    {
        /// <summary>
        /// One key for a property of a type: the type id in the high half, the property id in the low half.
        /// </summary>
        public static uint ComputeMixedKey(uint typeId, uint propertyId)
        {
            return (typeId << 16) ^ propertyId;
        }

        public static byte[] BinarySerialize(object value)
        {
            ObjectBinarizer binarizer = new ObjectBinarizer();
            binarizer.SerializeObject(value);
            return binarizer.ToBytes();
        }

        public static unsafe object BinaryDeserialize(byte[] data)
        {
            if (data == null || data.Length == 0)
            {
                return null;
            }
            // The reader walks the buffer as int*, so it is copied into an int array that covers it.
            int[] buffer = new int[data.Length];
            for (int index = 0; index < data.Length; index++)
            {
                buffer[index] = data[index];
            }
            fixed (int* start = buffer)
            {
                BinaryObjectReader reader = new BinaryObjectReader();
                reader.ParseLayout(start, 0);
                return reader.ReadObject();
            }
        }

        public static object BinaryClone(object value)
        {
            return BinaryDeserialize(BinarySerialize(value));
        }
    }
}
