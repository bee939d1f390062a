using System;
using System.Collections.Generic;

/// <summary>
/// Conversions between numbers and byte arrays, and operations on byte arrays.
/// </summary>
public static class ByteConversions
{
    /// <summary>
    /// True when both arrays hold the same bytes (two nulls are equal).
    /// </summary>
    public static bool Compare(byte[] first, byte[] second)
    {
        if (first == null || second == null)
        {
            return first == second;
        }
        if (first.Length != second.Length)
        {
            return false;
        }
        for (int index = 0; index < first.Length; index++)
        {
            if (first[index] != second[index])
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Copies source into target; false when the lengths differ.
    /// </summary>
    public static bool Fill(byte[] target, byte[] source)
    {
        if (target == null || source == null || target.Length != source.Length)
        {
            return false;
        }
        Array.Copy(source, target, source.Length);
        return true;
    }

    /// <summary>
    /// The arrays one after the other; null arrays add nothing.
    /// </summary>
    public static byte[] Merge(params byte[][] arrays)
    {
        List<byte> merged = new List<byte>();
        foreach (byte[] array in arrays)
        {
            if (array != null)
            {
                merged.AddRange(array);
            }
        }
        return merged.ToArray();
    }

    public static byte[] FromUInt32(uint value, Endianness endianness)
    {
        return FromUInt32(value, 4, endianness);
    }

    /// <summary>
    /// The low <paramref name="size"/> bytes of the value.
    /// </summary>
    public static byte[] FromUInt32(uint value, int size, Endianness endianness)
    {
        byte[] bytes = new byte[size];
        for (int index = 0; index < size; index++)
        {
            byte current = index < 4 ? (byte)(value >> (8 * index)) : (byte)0;
            bytes[endianness == Endianness.Little ? index : size - 1 - index] = current;
        }
        return bytes;
    }

    /// <summary>
    /// Null when the array is null, empty or longer than four bytes.
    /// </summary>
    public static uint? ToUInt32(this byte[] bytes, Endianness endianness)
    {
        if (bytes == null || bytes.Length == 0 || bytes.Length > 4)
        {
            return null;
        }
        uint value = 0;
        for (int index = 0; index < bytes.Length; index++)
        {
            byte current = bytes[endianness == Endianness.Little ? bytes.Length - 1 - index : index];
            value = (value << 8) | current;
        }
        return value;
    }

    /// <summary>
    /// The number written in ASCII decimal digits; null when a byte is not a digit.
    /// </summary>
    public static uint? ToInt32FromASCIIBytes(byte[] bytes)
    {
        if (bytes == null || bytes.Length == 0)
        {
            return null;
        }
        uint value = 0;
        foreach (byte current in bytes)
        {
            if (current < (byte)'0' || current > (byte)'9')
            {
                return null;
            }
            value = checked(value * 10 + (uint)(current - '0'));
        }
        return value;
    }
}
