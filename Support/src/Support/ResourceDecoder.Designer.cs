using System;

namespace Support {
	internal class ResourceDecoder {
		private static System.IO.MemoryStream decryptedStream;
		private static System.IO.MemoryStream inflatedStream;
		private static object syncRoot;
		private static int decryptedCapacity;
		private static int inflatedCapacity;

		static ResourceDecoder() {
			decryptedCapacity = int.MaxValue;
			inflatedCapacity = int.MinValue;
			decryptedStream = null;
			inflatedStream = null;
			syncRoot = new object();
		}

		public ResourceDecoder() {
		}
		internal static byte[] DecodeResource(System.IO.Stream stream) {
			lock (syncRoot) {
				System.IO.Stream st = stream;
				System.IO.MemoryStream ms = null;
				byte secureFlags = (byte)stream.ReadByte();
				if ((secureFlags & 1) != 0) {
					#region Stream Encryption
					System.Security.Cryptography.DESCryptoServiceProvider desc = new System.Security.Cryptography.DESCryptoServiceProvider();
					byte[] iv = new byte[8];
					int intRead = stream.Read(iv, 0, 8);
					desc.IV = iv;
					byte[] key = new byte[8];
					stream.Read(key, 0, 8);

					bool allZeros = true;
					foreach (byte b in key) if (b != 0) { allZeros = false; break; }
					if (allZeros) key = System.Reflection.Assembly.GetExecutingAssembly().GetName().GetPublicKeyToken();
					desc.Key = key;
					if (decryptedStream == null) if (decryptedCapacity == int.MaxValue) decryptedStream = new System.IO.MemoryStream((int)stream.Length); else decryptedStream = new System.IO.MemoryStream(decryptedCapacity);
					decryptedStream.Position = 0L;
					System.Security.Cryptography.ICryptoTransform decryptor = desc.CreateDecryptor();
					int inBufferSize = decryptor.InputBlockSize;
					int outBufferSize = decryptor.OutputBlockSize;

					byte[] tempmsg = new byte[decryptor.OutputBlockSize];
					byte[] inBuffer = new byte[decryptor.InputBlockSize];
					int ooffset = 0;
					int totalRead = (int)stream.Position;
					while (totalRead + inBufferSize < stream.Length) {
						int read = stream.Read(inBuffer, 0, inBufferSize);
						ooffset = decryptor.TransformBlock(inBuffer, 0, inBufferSize, tempmsg, 0);
						decryptedStream.Write(tempmsg, 0, ooffset);
						totalRead += inBufferSize;
					}
					int read2 = stream.Read(inBuffer, 0, (int)(stream.Length - totalRead));
					byte[] finalBlock = decryptor.TransformFinalBlock(inBuffer, 0, (int)(stream.Length - totalRead));
					decryptedStream.Write(finalBlock, 0, finalBlock.Length);
					st = decryptedStream;
					st.Position = 0L;
					ms = decryptedStream;
					#endregion
				}
				if ((secureFlags & 2) != 0) {
					#region Deflate Stream
					try {
						if (inflatedStream == null) if (inflatedCapacity == int.MinValue) inflatedStream = new System.IO.MemoryStream((int)st.Length * 2); else inflatedStream = new System.IO.MemoryStream(inflatedCapacity);
						inflatedStream.Position = 0L;
						System.IO.Compression.DeflateStream ds = new System.IO.Compression.DeflateStream(st, System.IO.Compression.CompressionMode.Decompress);
						int buffsize = 1000;
						byte[] buffer = new byte[buffsize];
						int read;
						do {
							read = ds.Read(buffer, 0, buffsize);
							if (read > 0) inflatedStream.Write(buffer, 0, read);
						} while (read >= buffsize);
						ms = inflatedStream;
					}
					catch (System.Exception) { }
					#endregion
				}
				if (ms != null) return ms.ToArray();
				byte[] b64 = new byte[stream.Length - stream.Position];
				int readRemaining = stream.Read(b64, 0, b64.Length);
				return b64;
			}
		}
	}
}
