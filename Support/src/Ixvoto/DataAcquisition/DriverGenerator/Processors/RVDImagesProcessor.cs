/*
 * Packs the image files that a driver's RVD body requires into an in-memory zip archive and
 * attaches the archive to the driver. Run collects the image paths under the RVD folder, zips them
 * with GatherArchive, and records the image names next to the bytes. It also flags the RVD body as
 * having an images body. Problems found on the way are added as Error notifications, and Run
 * returns false.
 */
using System.Collections.Generic;
using Ixvoto.DataAcquisition.DriverGenerator.Excel;
using Ixvoto.DataAcquisition.Engine.Drivers;
using Ixvoto.Compact.ZipManager;
using System.IO;
using System.Security.Cryptography;
using Ixvoto.Common;
using System;
using Ixvoto.DataAcquisition.DriverGenerator.Common;
using Ixvoto.BusinessObjects;
using Support;

namespace Ixvoto.DataAcquisition.DriverGenerator.Processors
{
  public class RVDImagesProcessor : DriverBuilderProcessor
  {
    public RVDImagesProcessor() : base() { }
    public override bool Run(ref Dictionary<string, ExcelSheet> sheetCollection, ref Driver driver)
    {
      RVDBody body = driver.RVDBody;
      // A driver without an RVD body, or with an empty one, is left untouched and counts as
      // success.
      if (body == null || body.Items.Count == 0) return true; // no rvd
      List<string> imagesFilenames = body.GetRequiredImagesFilenames(WellKnownFolders.RVD_FOLDER, error => { AddNotification(new Error(StringTable.ReadString(5040), error)); });        
      // An RVD body that needs no image files, or whose list could not be built, fails the step.
      if (imagesFilenames == null || imagesFilenames.Count == 0) return false; // no files
      byte[] archive = this.GatherArchive(imagesFilenames, WellKnownFolders.RVD_FOLDER);
      // The second call passes no root folder and yields the names stored alongside the archive.
      List<string> imagesNames = body.GetRequiredImagesFilenames(null, error => { AddNotification(new Error(StringTable.ReadString(5040), error)); });
      foreach (object c in new object[] { imagesFilenames, archive, imagesNames }) { if (c == null) return false; }
      RVDImagesBody imagesBody = new RVDImagesBody();
      imagesBody.ImagesNames = imagesNames;
      imagesBody.ImagesArchive = archive;
      driver.RVDImagesBody = imagesBody;
      driver.RVDBody.ImagesBodyPresence = true;
      return true;
    }    
    /// <summary>
    /// Returns the zip bytes, or null when any file cannot be read, when a file does not start with
    /// root, or when an exception occurs; each entry is named by its path with root chopped off.
    /// </summary>
    protected byte[] GatherArchive(List<string> filePaths, string root)
    {
      MemoryStream ms = null;
      ZipOutputStream zipOut = null;
      byte[] archive = null;
      try
      {
        bool success = true;
        ms = new MemoryStream();
        zipOut = new Ixvoto.Compact.ZipManager.ZipOutputStream(ms);
        // Level 1 favours speed over size.
        zipOut.SetLevel(1);// 0 no compression, 1 best speed
        foreach (string fileName in filePaths)
        {
          byte[] data = FileSystemHelper.ManagedRead(fileName, error => { this.AddNotification(new Error(error.Message)); });
          if (data == null) { success = false; break; }
          string entryName = fileName;
          if (root != null)
          {
            entryName = StringHelper.ConditionalChop(fileName, root, String.Empty);
            if (entryName == null) { success = false; break; }
          }
          ZipEntry entry = new ZipEntry(entryName);
          // Stamping entries with the current time means two builds from the same files produce
          // different archive bytes.
          entry.DateTime = DateTime.Now;
          entry.Size = data.Length;          
          Crc32 crc = new Crc32();
          crc.Reset();
          crc.Update(data);
          entry.Crc = crc.Value;
          zipOut.PutNextEntry(entry);
          zipOut.Write(data, 0, data.Length);
          data = null;
        }
        // Finish writes the zip trailer, so the stream holds a complete archive before it is
        // copied out.
        zipOut.Finish();
        if (success)
        {
          // The stream is rewound because writing left the position at the end.
          long position = ms.Seek(0, SeekOrigin.Begin);
          archive = new byte[ms.Length];
          int bytesRead = ms.Read(archive, 0, archive.Length);
        }
      }
      catch (System.Exception e)
      {
        archive = null;
        this.AddNotification(new Error(e.Message));
      }
      finally
      {
        if (ms != null) { ms.Close(); ms = null; }
        if (zipOut != null) { zipOut.Flush(); zipOut.Close(); zipOut = null;}
      }
      return archive;
    }
  }
}
