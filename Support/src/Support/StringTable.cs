/*
 * Holds one byte block decoded from an embedded resource, loaded once in the static constructor,
 * and reads length-prefixed UTF-16 strings from it by offset.
 */
namespace Support {
	internal class StringTable {
		internal static readonly byte[] stringData;

		static StringTable() {
			if (stringData == null) {
				System.Reflection.Assembly assembly = System.Reflection.Assembly.GetExecutingAssembly();
				System.IO.Stream st = assembly.GetManifestResourceStream(assembly.GetName().Name + assembly.GetName().Name);
				stringData = ResourceDecoder.DecodeResource(st);
			}
		}

		public StringTable() {
		}
		internal static string ReadString( int offset) {
			int length = 0;
			// The top bits choose a 1-, 2- or 4-byte length prefix: a first byte of 0x0A means 10
			// bytes (5 characters), and 0x81 0x02 means 258 bytes. A length of zero returns Empty.
			if ((stringData[offset] & 0x80) == 0) {
				length =   stringData[offset];
				offset++;
			} else
				if ((stringData[offset] & 0x40) == 0) {
					length =  (stringData[offset] & ~0x80) << 8;
					length |= stringData[offset + 1];
					offset += 2;
				} else {
					length =  (stringData[offset] & ~0xc0) << 24;
					length |= stringData[offset + 1] << 16;
					length |= stringData[offset + 2] << 8;
					length |= stringData[offset + 3];
					offset += 4;
				}
			if (length < 1) return string.Empty;
			string s = System.Text.Encoding.Unicode.GetString(stringData, offset, length);
			return string.Intern(s);
		}
	}
}
