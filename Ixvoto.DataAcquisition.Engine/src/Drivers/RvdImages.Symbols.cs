/*
 * Carries a list of image names and a zip archive of images, both archived by property id, and
 * extracts the archive's entries into a folder on request. Extraction reads each entry fully into
 * memory, rejects entries whose resolved path leaves the target folder, and writes the file. It
 * stops at the first rejection or write failure, leaving earlier files in place. Errors are logged
 * under the RVD images log class and reported as false.
 */
using Ixvoto.Common;
using System;
using Ixvoto.DataAcquisition.Common;
using System.IO;
using Ixvoto.Compact.ZipManager;
using System.Collections.Generic;
using Ixvoto.DataAcquisition.Engine.Binarization;

namespace Ixvoto.DataAcquisition.Engine.Drivers
{
	/// <summary>
	/// Class that stores the new RVD images.
	/// </summary>
	[ArchiveType(20007)]
	[Serializable]
	public class RVDImagesBody
	{
		#region Private Constants

		private const uint IMAGES_NAMES_PID = 1;
		private const uint IMAGES_ARCHIVE_PID = 2;

		#endregion

		#region Variables

		private List<string> _imagesNames;
		private byte[] _imagesArchive;

		#endregion

		#region Public Methods

		public RVDImagesBody()
		{
		}

		public bool InstallImagesToFolder(string folder)
		{
			// Without an archive nothing is installed, and the call reports false.
			if (_imagesArchive != null)
			{
				return UnpackPackedArchive(_imagesArchive, folder);
			}
			return false;
		}

		#endregion

		#region Properties

		[ArchiveProperty(IMAGES_NAMES_PID)]
		public List<string> ImagesNames
		{
			get
			{
				return _imagesNames;
			}
			set
			{
				_imagesNames = value;
			}
		}

		[ArchiveProperty(IMAGES_ARCHIVE_PID)]
		public byte[] ImagesArchive
		{
			get
			{
				return _imagesArchive;
			}
			set
			{
				_imagesArchive = value;
			}
		}

		#endregion

		#region Private Methods

		private static bool UnpackPackedArchive(byte[] archive, string folder)
		{
			bool returnStatus = true;
			MemoryStream msArchive = new MemoryStream(archive);
			MemoryStream ms = null;
			ZipFile zipFile = null;
			try
			{
				zipFile = new ZipFile(msArchive);
				foreach (ZipEntry entry in zipFile)
				{
					ChainOfArrays<byte> chain = new ChainOfArrays<byte>();
					Stream infile = zipFile.GetInputStream(entry);
					byte[] localBuffer = new byte[1024];
					ms = new MemoryStream();
					while (true)
					{
						int bytesRead = infile.Read(
							localBuffer,
							0,
							localBuffer.Length
							);
						if (bytesRead > 0)
						{
							ms.Write(localBuffer, 0, bytesRead);
						}
						else
						{
							break;
						}
					}
					// The archive parameter is reused as the buffer for the current entry's bytes;
					// msArchive still references the original array.
					archive = new byte[ms.Length];
					long position = ms.Seek(0, SeekOrigin.Begin);
					ms.Read(archive, 0, archive.Length);
					string outPath = Path.Combine(folder, entry.Name);
					// An entry named "../x.png" resolves outside the folder and ends extraction
					// with false.
					if (!IsPathInsideFolder(folder, outPath))
					{
						returnStatus = false;
						break;
					}
					if (!FileSystemHelper.ManagedWrite(outPath, archive, delegate(Exception exception)
					{
						TraceExceptionForError(exception);
					})
					)
					{
						returnStatus = false;
						break;
					}
				}
			}
			catch (Exception exception)
			{
				returnStatus = false;
				TraceExceptionForError(exception);
			}
			finally
			{
				if (zipFile != null)
				{
					zipFile.Close();
				}
				if (ms != null)
				{
					ms.Close();
					ms = null;
				}
				if (msArchive != null)
				{
					msArchive.Close();
					msArchive = null;
				}
			}
			return returnStatus;
		}

		private static bool IsPathInsideFolder(string folder, string path)
		{
			// An empty folder means the current directory. The trailing separator keeps "C:\img"
			// from accepting "C:\images\a.png", and the comparison ignores case.
			string baseFull = Path.GetFullPath(string.IsNullOrEmpty(folder) ? "." : folder);
			if (!baseFull.EndsWith(Path.DirectorySeparatorChar.ToString()))
			{
				baseFull += Path.DirectorySeparatorChar;
			}
			string full = Path.GetFullPath(path);
			return full.StartsWith(baseFull, StringComparison.OrdinalIgnoreCase);
		}

		private static void TraceExceptionForError(Exception exception)
		{
			EngineLog.AddMessage(EngineLogClass.RVDImages, new string[] { @"UnpackPackedArchive" });
			EngineLog.TraceException(EngineLogClass.RVDImages, exception);
		}

		#endregion
	}
}
