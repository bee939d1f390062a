using System;
using System.IO;
using System.Security.Cryptography;
using Ixvoto.Trace;

namespace Ixvoto.BiosUpdater.Configurator {

	/// <summary>
	/// Encrypts clear bios files (.shx) into bios update files (.ehx) and decrypts them back
	/// </summary>
	internal static class CryptoHelper {

		// Placeholder values.
		private static readonly Byte[] ENCRYPTION_KEY = new Byte[] { 0x01, 0x23, 0x45, 0x67, 0x89, 0xAB, 0xCD, 0xEF };
		private static readonly Byte[] INITIALIZATION_VECTOR = new Byte[] { 0x12, 0x34, 0x56, 0x78, 0x90, 0xAB, 0xCD, 0xEF };

		/// <summary>
		/// Clear content of the last file decrypted by DecryptFile
		/// </summary>
		public static Byte[] ClearBiosData { get; private set; }

		//----------------------------------------------------------------
		// Decrypt a bios update file into ClearBiosData
		public static Boolean DecryptFile(String filePath) {
			ClearBiosData = null;
			if (!File.Exists(filePath)) {
				MultiTracer.Trace(TraceLevel.Error, DictionaryConstants.ERR_NO_FILE);
				return false;
			}
			try {
				using (DESCryptoServiceProvider crypto = new DESCryptoServiceProvider())
				using (ICryptoTransform decryptor = crypto.CreateDecryptor(ENCRYPTION_KEY, INITIALIZATION_VECTOR)) {
					Byte[] cryptedData = File.ReadAllBytes(filePath);
					ClearBiosData = decryptor.TransformFinalBlock(cryptedData, 0, cryptedData.Length);
				}
				return true;
			}
			catch (Exception e) {
				MultiTracer.Trace(TraceLevel.Error, DictionaryConstants.THE_FOLLOWING_EXCEPTION_OCCURRED_DURING_DECRYPTION + e.Message);
				return false;
			}
		}

		//----------------------------------------------------------------
		// Encrypt a clear bios file into a bios update file
		public static Boolean EncryptFile(String clearFilePath, String cryptedFilePath) {
			try {
				using (DESCryptoServiceProvider crypto = new DESCryptoServiceProvider())
				using (ICryptoTransform encryptor = crypto.CreateEncryptor(ENCRYPTION_KEY, INITIALIZATION_VECTOR)) {
					Byte[] clearData = File.ReadAllBytes(clearFilePath);
					File.WriteAllBytes(cryptedFilePath, encryptor.TransformFinalBlock(clearData, 0, clearData.Length));
				}
				return true;
			}
			catch (Exception e) {
				MultiTracer.Trace(TraceLevel.Error, DictionaryConstants.ERR_FILE_WRITE + ": " + e.Message);
				return false;
			}
		}

	}

}
