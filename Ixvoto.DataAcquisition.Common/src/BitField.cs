using System;

namespace Ixvoto.DataAcquisition.Common
{
	/// <summary>
	/// A run of Size bits from bit Start of Data; bit n sits in byte n/8 at position n%8, counted
	/// from the least significant bit.
	/// </summary>
	public class BitField
	{
		public BitField(byte[] data, int start, int size)
		{
			// copy the byte buffer
			byte[] temp = new byte[data.Length];
			// The field owns its copy, so later writes to the caller's array don't reach it.
			Array.Copy(data, temp, data.Length);
			Data = temp;
                
			Start = start;
			Size = size;
		}

		public BitField(BitField copy) : this(copy.Data, copy.Start, copy.Size)
		{
		}

		public BitField Append(BitField other)
		{
			// ShiftToBase yields a fresh buffer starting at bit 0, so masking appData below never
			// changes other.
			BitField append = other.ShiftToBase();

			// calculate total length of bit data as number of bits
			int l = this.Size + other.Size;
        
			// calculate the bit index in appended array where the first bit of appended array starts
			int jBit = this.Start + this.Size;
			int endBit = Start + l;

			// calculate the bit index of first append byte in appended array
			int inByte = jBit % 8;
                
			// complimentary index accounting for limitation of byte at index >> 8 positions  
			int cinByte = 8 - inByte;

			// create masks to use when shifting bits between bytes
			byte mask = (byte)(0xff >> cinByte);
			// With inByte 3, mask 0x07 keeps this field's bits in the shared byte and anti 0xF8
			// takes the appended ones; with inByte 0, appended bytes land whole.
			byte anti = (byte)~mask;
                
			// data to append
			byte[] appData = append.Data;
			int appLen = appData.Length;
                
			// count bits number to copy, starting from Size
			int i = append.Size;

			// byte index in appending byte array
			int appIndex = 0;

			// calculate the byte index where the first appended bit goes
			int iByteIndx = jBit/8;
        
			// jByteIndx is the length of the result array
			int jByteIndx = (endBit + 7)/8;

			// result array to return
			byte[] buffer = new byte[jByteIndx];
        
			// copy all extended bytes from the start to the new array
			Array.Copy(Data, buffer, (jBit+7)/8);
        
			// continue copying rest of bits as full bytes
			while(i > 0)
			{
				// strip the last bit in case of bits number is not the multiple of 8
				if(i < 8)
				{   
					byte m = (byte)(0xff >> (8 - i));
					appData[appIndex] = (byte)(m & appData[appIndex]);
				}

				i-=8;
                    

				// move left byte in case Result array contains start bits in the last one
				if(iByteIndx < jByteIndx)
				{   
					byte left = appData[appIndex];
					left = (byte)(left << inByte);
					left = (byte)(left & anti);
					buffer[iByteIndx] = (byte)(buffer[iByteIndx] & mask);
					buffer[iByteIndx] = (byte)(buffer[iByteIndx] + left);

				}
				iByteIndx++;

				// move right byte and merge it with the next byte in the buffer
				if(iByteIndx < jByteIndx)
				{   
					byte right = appData[appIndex];
					right = (byte)(right >> cinByte);
					right = (byte)(right & mask);
					// This byte lies past the copied ones and is still zero, so adding acts as OR.
					buffer[iByteIndx] = (byte)(buffer[iByteIndx] + right);
				}
				appIndex++;
			}
			// Data must hold (Start+Size+7)/8 bytes, else the copy above throws.
			return new BitField(buffer, Start , l );
		}            
        
		public BitField ShiftToBase()
		{
			// calculate shift
			int shift = Start%8;

			// calculate mask for right bits in the first byte
			byte mask = (byte)(0xFF >> shift);

			// calculate complementary shift due to shifting circular
			byte anti = (byte)~mask;
			int cshift = 8-shift;

			// calculate index for the first byte
			int index = Start/8;

			// reference Data as byte array
			byte[] bytes = Data;

			// calculate length for the array
			int len = bytes.Length;

			// create new array
			int i = Size;
			int z = 0;
			// Example: Start 3, Size 10 gives 2 bytes; byte 0 is bytes[0]>>3 plus bytes[1]<<5, and
			// byte 1 keeps only its low 2 bits.
			byte[] return_bytes = new byte[(Size+7)/8];

			while(i > 0)
			{
				// shifting right part of byte
				if(index < len)
				{
					byte shifted = bytes[index];
					shifted = (byte)(shifted >> shift);
					shifted = (byte)(shifted & mask);
					return_bytes[z] = (byte)(return_bytes[z] + shifted);
				}
				// moving shift from next byte
				index++;

				// shifting left part of byte
				if(index < len && shift != 0)
				{
					byte shifted = bytes[index];
					shifted = (byte)(shifted << cshift);

					shifted = (byte)(shifted & anti);
					return_bytes[z] = (byte)(return_bytes[z] + shifted);
				}
        
				// mask the remained bits
				if(i < 8)
				{   
					byte m = (byte)(0xff >> (8 - i));
					return_bytes[z] = (byte)(m & return_bytes[z]);
				}
				z++;
				i-=8;
			}
			return new BitField(return_bytes, 0, Size);
		}

		public byte[]               Data {get{return m_data;} set{m_data = value;}}
		public int                 Start {get{return m_start;} set{m_start = value;}}
		public int                  Size {get{return m_size;} set{m_size = value;}}

		private byte[] m_data;
		private int m_start;
		private int m_size;
	}
}
