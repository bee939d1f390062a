/*
 * Converts primitive values to and from bytes, with a numeric type identifier choosing the layout.
 * WriteValue writes varints for the small integer types. It writes fixed layouts for booleans,
 * GUIDs and 64-bit values. ReadValue parses the matching layouts from int slots. Enums travel as
 * identifier 1 through WriteInteger and ReadEnum.
 */
namespace BinaryConversion
{
    using System;

    using Ixvoto.DataAcquisition.Common;
    using Ixvoto.DataAcquisition.Engine;
    using Ixvoto.DataAcquisition.Engine.Binarization;

    internal static class ValueBinaryConverter
    {
        /// <summary>
        /// the byte representation of true
        /// </summary>
        private const byte BOOLEAN_TRUE_VALUE = 1;
        /// <summary>
        /// the byte representation of false
        /// </summary>
        private const byte BOOLEAN_FALSE_VALUE = 0;
        /// <summary>
        /// the length of an uuid
        /// </summary>
        private const uint GUID_LENGTH = 16;
        /// <summary>
        /// the size of a 64 bits integer
        /// </summary>
        private const uint NATIVE_LONG_LONG_SIZE = 8;

        /// <summary>
        /// Reads one value at readPointer, with each source byte held in one 32-bit int slot; the
        /// caller's pointer does not move, as each value is read from its own parsed layout.
        /// Identifiers 9, 12, 13 and 8 have fixed lengths; all others are varints.
        /// </summary>
        internal static unsafe object ReadValue(int* readPointer, uint identifier)
        {
            switch (identifier)
            {
                case 9:
                    return GetGuidFromMemory(&readPointer);

                case 13:
                    return (UInt64)GetUInt64FromMemory(&readPointer);

                // Reads the same big-endian layout as identifier 13 and reinterprets the bits as
                // signed. Eight 0xFF bytes, which WriteValue writes for -1, read back as -1.
                case 12:
                    return (Int64)(UInt64)GetUInt64FromMemory(&readPointer);

                case 8:
                    return ReadBooleanFromMemory(&readPointer);

                default:
                    // Every other identifier shares one varint read. The inner switch then narrows
                    // the uint, so a char keeps the low 16 bits and a byte keeps the low 8.
                    uint value = GetUInt32FromMemory(&readPointer);
                    switch (identifier)
                    {
                        case 1:
                            return (int)value;
                        case 2:
                            return value;
                        case 4:
                            return (char)value;
                        case 5:
                            return (Byte)value;
                        case 10:
                            return (SByte)value;
                        case 11:
                            return (UInt16)value;
                        default:
                            throw new Exception(StringTable.FromEngineTable(BinarizationTextID.BinarizeUnknownTypeIdentification));
                    }
            }
        }

        /// <summary>
        /// Each cast unboxes, so the boxed value must be exactly the listed type. A boxed short
        /// under identifier 11 throws InvalidCastException. Any identifier beyond the ten handled
        /// ones throws the engine's unknown-type message.
        /// </summary>
        internal static byte[] WriteValue(object value, uint identifier)
        {
            switch (identifier)
            {
                case 1:
                    // A negative int is reinterpreted as uint before varint encoding, so -1 is
                    // written as 0xFFFFFFFF and case 1 of ReadValue casts it back to -1.
                    return VarIntEncoder.ToVarIntBytes((uint)(int)value);
                case 2:
                    return VarIntEncoder.ToVarIntBytes((uint)value);
                case 4:
                    return VarIntEncoder.ToVarIntBytes((char)value);
                case 5:
                    return VarIntEncoder.ToVarIntBytes((Byte)value);
                case 10:
                    // The sbyte is sign-extended, so -1 becomes 0xFFFFFFFF. The (SByte) cast in
                    // ReadValue keeps only the low byte, which gives -1 again.
                    return VarIntEncoder.ToVarIntBytes((uint)(SByte)value);
                case 11:
                    return VarIntEncoder.ToVarIntBytes((UInt16)value);
                case 8:
                    return GetByteArrayFromBoolean((bool)value);
                case 9:
                    return GetByteArrayFromGuid((System.Guid)value);
                case 12:
                    return GetByteArrayFromUInt64((UInt64)(Int64)value);
                case 13:
                    return GetByteArrayFromUInt64((UInt64)value);
                default:
                    throw new Exception(StringTable.FromEngineTable(BinarizationTextID.BinarizeUnknownTypeIdentification));
            }
        }

        /// <summary>
        /// Reads an int as identifier 1 and builds an enumType value from it. Enum.ToObject also
        /// accepts numbers that match no declared member.
        /// </summary>
        internal static unsafe object ReadEnum(int* readPointer, Type enumType)
        {
            object valueAsObject = ReadValue(readPointer, 1);

            return Enum.ToObject(enumType, valueAsObject);
        }

        /// <summary>
        /// Unboxing to int also accepts a boxed enum whose underlying type is int. The value is
        /// then written as identifier 1, the layout that ReadEnum reads.
        /// </summary>
        internal static byte[] WriteInteger(object value)
        {
            value = (int)value;
            return WriteValue(value, 1);
        }

        private static unsafe uint GetUInt32FromMemory(int** readPointer)
        {
            return VarIntEncoder.ReadVarInt(readPointer);
        }

        private static unsafe object ReadBooleanFromMemory(int** readPointer)
        {
            int val = **readPointer;
            (*readPointer)++; //La taille d'un booléen est 32 bits.
            // Only 0 and 1 are accepted, matching the single byte written by
            // GetByteArrayFromBoolean. Any other slot value throws instead of counting as true.
            if (val == BOOLEAN_TRUE_VALUE)
            {
                return true;
            }
            else if (val == BOOLEAN_FALSE_VALUE)
            {
                return false;
            }
            else
            { 
                throw new Exception(StringTable.FromEngineTable(BinarizationTextID.BinarizeAWrongValueWasUnserializedAsBoolean));
            }
        }

        private static byte[] GetByteArrayFromBoolean(bool value)
        {
            byte[] res;
            if (value)
            {
                res = new byte[1];
                res[0] = 1;
                return res;
            }
            else
            {
                res = new byte[1];
                return res;
            }
        }

        /// <summary>
        /// Takes the low byte of each of 16 slots. Guid(byte[]) uses the same byte order as
        /// Guid.ToByteArray, so a written GUID reads back equal.
        /// </summary>
        private static unsafe object GetGuidFromMemory(int** readPointer)
        {
            byte[] guidArray = new byte[GUID_LENGTH];
            for (int i = 0; i < guidArray.Length; i++)
            {
                guidArray[i] = (byte)(**readPointer);
                (*readPointer)++;
            }
            return new Guid(guidArray);
        }

        private static byte[] GetByteArrayFromGuid(System.Guid value)
        {
            return value.ToByteArray();
        }

        /// <summary>
        /// Builds the value most significant byte first by shifting left 8 and then adding each
        /// byte. Slots 0,0,0,0,0,0,1,2 give 0x0102, which is 258.
        /// </summary>
        private static unsafe object GetUInt64FromMemory(int** readPointer)
        {
            UInt64 result = 0;
            for (int i = 0; i < NATIVE_LONG_LONG_SIZE; i++)
            {
                byte val = (byte)(**readPointer);
                (*readPointer)++;
                result = result << 8;
                result += val;
            }
            return result;
        }

        /// <summary>
        /// Fills the array from the last index backwards with the low byte of value, giving
        /// big-endian order. For example, 258 yields 0,0,0,0,0,0,1,2.
        /// </summary>
        private static byte[] GetByteArrayFromUInt64(UInt64 value)
        {
            byte[] res = new byte[NATIVE_LONG_LONG_SIZE];
            for (int i = 0; i < NATIVE_LONG_LONG_SIZE; i++)
            {
                res[NATIVE_LONG_LONG_SIZE - 1 - i] = (byte)(value & 0xFF);
                value = value >> 8;
            }
            return res;
        }
    }
}
