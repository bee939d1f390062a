/*
 * Static helpers check and parse a hex-text firmware image held in a byte array, where each line
 * is one record that starts with a two-character signature: S0 header, S2 data or S8 end. Each
 * public method wraps the bytes in a MemoryStream, reads them line by line with a StreamReader and
 * calls GetSignature, which uses GetItem to cut fixed-position fields out of a record.
 * CheckStructure enforces record order and checks the S0 and S8 checksums through CRCVerify.
 * ListMemoryAddresses and GetDataRecords take the address and payload from S2 lines, and
 * GetVersion turns the header payload into text. No state is kept between calls.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.IO;
using System.Globalization;

namespace Ixvoto.BiosUpdater {
	
	/// <summary>
	/// A simple class used to grab bios file informations and to check it
	/// </summary>
	internal class BiosFileHelper {
		
		//----------------------------------------------------------------
		// Record items of a file's record
		private enum RecordItem {
			Signature,
			DataLength,
			Address,
			Data,
			CRC
		}
		
		//----------------------------------------------------------------
		// File constants
		private const String HEADER_SIGNATURE = "S0";
		/// <summary>
		/// S2 records carry a three-byte address. An S8 record must come directly after an S2 line
		/// and must be the last line for CheckStructure to pass.
		/// </summary>
		private const String DATA_SIGNATURE = "S2";
		private const String EOF_SIGNATURE = "S8";
		
		//----------------------------------------------------------------
		// Record layout
		private const Int32 DATA_LENGTH_START_INDEX = 2;
		private const Int32 DATA_LENGTH_LENGTH = 2;
		/// <summary>
		/// In an S2 line the count field is characters 2-3 and the address is characters 4-9, which
		/// is six hex digits or 24 bits, so parsed addresses range from 0 to 0xFFFFFF.
		/// </summary>
		private const Int32 DATA_ADDRESS_START_INDEX = 4;
		private const Int32 DATA_ADDRESS_LENGTH = 6;
		
		//----------------------------------------------------------------
		// Check if a filename complies with the predefined pattern
		public static Boolean CheckFilename(String filename) {
			
			Boolean ret = false;
			
			// A null or empty name returns false without running the regex. Otherwise the whole
			// name must match, ignoring case: EWCM8400_MSK123.45 passes and EWCM8500_MSK123.45
			// fails.
			if (!String.IsNullOrEmpty(filename) && filename.Length > 0) {
				
				Regex regEx = new Regex(CommonSettings.FILENAME_REGEX_PATTERN, RegexOptions.IgnoreCase);
				
				if (regEx.IsMatch(filename)) {
					ret = true;
				}
				
			}
			
			return ret;
		}
		
		//----------------------------------------------------------------
		// Check if a file is complies with Micronet bios update standards
		public static Boolean CheckStructure(Byte[] inputData) {
			
			Int32 inputDataLines = 0;
			String signature = String.Empty;
			String previousSignature = String.Empty;
			
			using (MemoryStream inputDataStream = new MemoryStream(inputData)) {
				inputDataStream.Write(inputData, 0, inputData.Length);
				inputDataStream.Position = 0;
				
				StreamReader inputStreamReader = new StreamReader(inputDataStream);
				
				String currentLine = inputStreamReader.ReadLine();
				
				while (currentLine != null) {
					inputDataLines++;
					// A line shorter than two characters makes Substring throw
					// ArgumentOutOfRangeException, which is not caught here.
					signature = GetSignature(currentLine);
					
					switch (signature) {
						case HEADER_SIGNATURE:
							if (inputDataLines != 1) {
								MultiTracer.Trace(Trace.TraceLevel.Error, DictionaryConstants.HEADER_SIGNATURE_NOT_FOUND_AT_FIRST_LINE_IN_BIOS_FILE);
								return false;
							}
							break;
						case DATA_SIGNATURE:
							if (inputDataLines == 1) {
								MultiTracer.Trace(Trace.TraceLevel.Error, DictionaryConstants.DATA_SIGNATURE_FOUND_AT_FIRST_LINE_IN_BIOS_FILE);
								return false;
							}
							break;
						case EOF_SIGNATURE:
							if (! previousSignature.Equals(DATA_SIGNATURE)) {
								MultiTracer.Trace(Trace.TraceLevel.Error, DictionaryConstants.EOF_SIGNATURE_FOUND_AFTER_NO_DATA_IN_BIOS_FILE);
								return false;
							}
							break;
					}
					
					// Only header and end records go through CRCVerify; S2 lines are checked for
					// position only.
					if (signature.Equals(HEADER_SIGNATURE) || signature.Equals(EOF_SIGNATURE)) {
						if (! CRCVerify(currentLine)) {
							MultiTracer.Trace(Trace.TraceLevel.Error, String.Format(DictionaryConstants.CRC_FAILED_AT_LINE_n_IN_BIOS_FILE, inputDataLines));
							return false;
						}
					}
					
					previousSignature = signature;
					currentLine = inputStreamReader.ReadLine();
				}
				
				// Empty input never enters the loop, leaves signature empty and fails here.
				if (! signature.Equals(EOF_SIGNATURE)) {
					MultiTracer.Trace(Trace.TraceLevel.Error, DictionaryConstants.EOF_SIGNATURE_MISSING_IN_BIOS_FILE);
					return false;
				}
				
				inputDataStream.Close();
			}
			
			return true;
		}
		
		//----------------------------------------------------------------
		// List memory addresses to erase segment corresponding to new data
		public static List<UInt32> ListMemoryAddresses(Byte[] inputData) {
			
			List<UInt32> ret = new List<UInt32>();
			
			Int32 lineCounter = 0;
			String signature = String.Empty;
			String address = String.Empty;
			
			using (MemoryStream inputDataStream = new MemoryStream(inputData)) {
				inputDataStream.Write(inputData, 0, inputData.Length);
				inputDataStream.Position = 0;

				StreamReader inputStreamReader = new StreamReader(inputDataStream);
				
				String currentLine = inputStreamReader.ReadLine();
				
				while (currentLine != null) {
					
					lineCounter++;
					signature = GetSignature(currentLine);
					
					// Every S2 address is added in file order, duplicates included, so the field
					// 000010 becomes 16. A non-hex field makes UInt32.Parse throw FormatException.
					if (signature.Equals(DATA_SIGNATURE)) {
						address = currentLine.Substring(DATA_ADDRESS_START_INDEX, DATA_ADDRESS_LENGTH);
						UInt32 addr = UInt32.Parse(address, NumberStyles.HexNumber);
						ret.Add(addr);
					}
					
					currentLine = inputStreamReader.ReadLine();
				}
				
				inputDataStream.Close();
			}
			
			return ret;
		}
		
		//----------------------------------------------------------------
		// Read data records
		public static Dictionary<String, String> GetDataRecords(Byte[] inputData) {
			
			// Dictionary: key = address, value = data
			Dictionary<String, String> ret = new Dictionary<String, String>();
			
			Int32 lineCounter = 0;
			
			String signature = String.Empty;
			
			using (MemoryStream inputDataStream = new MemoryStream(inputData)) {
				inputDataStream.Write(inputData, 0, inputData.Length);
				inputDataStream.Position = 0;

				StreamReader inputStreamReader = new StreamReader(inputDataStream);
				
				String currentLine = inputStreamReader.ReadLine();
				
				while (currentLine != null) {
					
					lineCounter++;
					signature = GetSignature(currentLine);
					
					if (signature.Equals(DATA_SIGNATURE)) {
						// For the line S208000010AABBCCDDxx, the count 08 minus the checksum byte
						// is 7 bytes, times 2 is 14 characters. allData is then 000010AABBCCDD,
						// which splits into the key 000010 and the value AABBCCDD.
						Int32 fullDataLength = Int32.Parse(currentLine.Substring(DATA_LENGTH_START_INDEX, DATA_LENGTH_LENGTH), NumberStyles.HexNumber);
						
						// Remove CRC from record length
						fullDataLength--;

						// From bytes to pz
						fullDataLength = fullDataLength * 2;

						String allData = currentLine.Substring(DATA_ADDRESS_START_INDEX, fullDataLength);
						String dataAddress = allData.Substring(0, DATA_ADDRESS_LENGTH);
						String data = allData.Substring(DATA_ADDRESS_LENGTH, fullDataLength - DATA_ADDRESS_LENGTH);
						
						// Dictionary.Add throws ArgumentException if two S2 lines have the same
						// address text.
						ret.Add(dataAddress, data);
					}

					currentLine = inputStreamReader.ReadLine();
					
				}
				
				inputDataStream.Close();
			}

			return ret;
		}
		
		//----------------------------------------------------------------
		// Utility method
		private static String GetSignature(String currentLine) {
			return GetItem(currentLine, RecordItem.Signature);
		}

		//----------------------------------------------------------------
		// Tool method
		private static String GetItem(String record, RecordItem item) {
			
			String ret = String.Empty;
			
			switch (item) {
				case RecordItem.Signature:
					ret = record.Substring(0, 2);
					break;
				case RecordItem.Address:
					if (GetItem(record, RecordItem.Signature).Equals(HEADER_SIGNATURE)) {
						ret = record.Substring(4, 4);
					} else if (GetItem(record, RecordItem.Signature).Equals(DATA_SIGNATURE)) {
						ret = record.Substring(DATA_ADDRESS_START_INDEX, DATA_ADDRESS_LENGTH);
					}
					break;
				case RecordItem.DataLength:
					ret = record.Substring(DATA_LENGTH_START_INDEX, DATA_LENGTH_LENGTH);
					break;
				case RecordItem.Data:
					if (GetItem(record, RecordItem.Signature).Equals(HEADER_SIGNATURE)) {
						// The count covers address, payload and checksum, so the header payload
						// length is 2*count minus 4 address digits and 2 checksum digits, starting
						// at index 8. Count 05 gives 4 characters.
						ret = record.Substring(8, (2 * Int32.Parse(GetItem(record, RecordItem.DataLength), NumberStyles.HexNumber)) - 6);
					} else if (GetItem(record, RecordItem.Signature).Equals(DATA_SIGNATURE)) {
						// The S2 payload starts at index 10, after the 6-digit address, and is
						// 2*count minus 8 characters long, so count 08 gives 8.
						ret = record.Substring(10, (2 * Int32.Parse(GetItem(record, RecordItem.DataLength), NumberStyles.HexNumber)) - 8);
					}
					break;
				case RecordItem.CRC:
					ret = record.Substring(record.Length - 2, 2);
					break;
			}
			
			return ret;
		}
		
		//----------------------------------------------------------------
		// Read Bios version from Header
		public static String GetVersion(Byte[] inputData) {
			
			String ret = String.Empty;
			
			using (MemoryStream inputDataStream = new MemoryStream(inputData)) {
				inputDataStream.Write(inputData, 0, inputData.Length);
				inputDataStream.Position = 0;
				
				StreamReader inputStreamReader = new StreamReader(inputDataStream);
				
				String currentLine = inputStreamReader.ReadLine();
				
				// Only the first line is read. If it is missing or is not an S0 record, the result
				// is an empty string. Each payload byte becomes one char by its code value, with
				// no text encoding applied.
				if (currentLine != null && GetSignature(currentLine).Equals(HEADER_SIGNATURE)) {
					Byte[] bytes = GetBytesFromString(GetItem(currentLine, RecordItem.Data));
					for (Int32 j = 0; j < bytes.Length; j++) {
						ret += (Char) bytes[j];
					}
				}
				
				inputDataStream.Close();
				
			}
			
			return ret;
		}
		
		//----------------------------------------------------------------
		// Checksum
		private static Boolean CRCVerify(String currentLine) {
			
			// Take the line (S8 or S0) without its signature and its CRC
			String recordExcerpt = currentLine.Substring(2, currentLine.Length - 4);
			
			// Each character represents 4 bits, so
			// 1 Bytes = 2 character
			Byte[] bytes = GetBytesFromString(recordExcerpt);
			
			// For S0030000FC the excerpt 030000 gives the bytes 03, 00 and 00, which sum to 3. ~3
			// masked with 0xFF is 0xFC, which equals the trailing FC, so the line passes.
			UInt32 checksum = 0;
			
			for (Int32 i = 0; i < bytes.Length; i++) {
				checksum += bytes[i];
			}
			
			checksum = ~checksum;
			checksum &= 0xFF;
			
			UInt32 iCRC = UInt32.Parse(currentLine.Substring(currentLine.Length - 2, 2), NumberStyles.HexNumber);
			
			return (checksum == iCRC);
		}
		
		//----------------------------------------------------------------
		// Utility method
		private static Byte[] GetBytesFromString(String hexString) {
			
			// Integer division drops the last character of an odd-length string. A non-hex pair
			// makes Byte.Parse throw FormatException.
			Int32 arrLength = hexString.Length / 2;
			Byte[] bytes = new Byte[arrLength];
			
			for (Int32 i = 0; i < arrLength; i++) {
				String substring = hexString.Substring(i * 2, 2);
				bytes[i] = Byte.Parse(substring, NumberStyles.HexNumber);
			}
			
			return bytes;
		}
		
	}

}
