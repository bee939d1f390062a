/*
 * Writes a built driver to disk as a binary file and as an XML file, then reads them back to check
 * them. It can also pack the binary with its required images into a zip. Run builds both file
 * names from the configured output directory and the driver's original filename, then calls the
 * steps in a fixed order. It combines their results with &=, so every step runs even after an
 * earlier one fails. Each step reports, through AddNotification, either a milestone with elapsed
 * milliseconds or an error.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using Support;

namespace Ixvoto.DataAcquisition.DriverGenerator.Processors
{
    public class SaveFileProcessor : DriverBuilderProcessor
    {
        /// <summary>
        /// Folder under the application folder that the binary is copied into before zipping. It is
        /// joined to the filename by plain concatenation.
        /// </summary>
        private static string DriverImageDirectory = Ixvoto.Common.FileSystemHelper.ApplicationFolder + StringTable.ReadString(23475);

        public override bool Run(ref Dictionary<string, Excel.ExcelSheet> sheetCollection, ref Engine.Drivers.Driver driver)
        {
            string filenameWithoutExtension;
            string filenameBinary;
            string filenameXml;

            // Both outputs share this base path and differ only in the suffix appended to it.
            filenameWithoutExtension = CompilerConfiguration.AutoDriverDirectory + @"\" + driver.Anagraphics.OriginalFilename;
            filenameBinary = filenameWithoutExtension + StringTable.ReadString(22865);
            filenameXml = filenameWithoutExtension + StringTable.ReadString(22874);

            bool success = true;
            // The binary must be written first, because the next two steps load parts back from
            // this same file.
            success &= saveBinaryProtocolDefinition(driver, filenameBinary);
            success &= saveBinaryAnagraphics(filenameBinary);
            success &= saveBinaryTree(filenameBinary);
            // The XML is reloaded from the file just written, not compared with the in-memory
            // driver.
            success &= saveXmlProtocolDefinition(driver, filenameXml);
            success &= reloadXmlProtocolDefinition(filenameXml);

            if (CompilerConfiguration.CreateZipInstaller == true)
            {
                // The archive name is the binary file name with a further suffix appended.
                success &= createZipInstaller(driver, filenameBinary, filenameBinary + StringTable.ReadString(22883));
            }

            return success;
        }

        private bool saveXmlProtocolDefinition(Engine.Drivers.Driver driver, string filenameXml)
        {
            long startTicks = DateTime.Now.Ticks;
            if (driver.SaveXml(filenameXml) == false)
            {
                Common.Error error = new Common.Error(StringTable.ReadString(22892));
                AddNotification(error);

                return false;
            }
            else
            {
                long endTicks = DateTime.Now.Ticks;
                // Ticks are 100 ns, so dividing by TicksPerMillisecond gives whole milliseconds.
                // For example, 25,000,000 ticks gives 2500.
                long elapsedMillisec = (endTicks - startTicks) / TimeSpan.TicksPerMillisecond;
                Common.Milestone milestone = new Common.Milestone(StringTable.ReadString(22961), elapsedMillisec.ToString());
                AddNotification(milestone);

                return true;
            }
        }

        private bool reloadXmlProtocolDefinition(string filenameXml)
        {
            Engine.Drivers.Driver driver = null;

            long startTicks = DateTime.Now.Ticks;
            // A null result from LoadXml counts as failure and reports the same error text as a
            // failed save.
            driver = Engine.Drivers.Driver.LoadXml(filenameXml);
            if (driver == null)
            {
                Common.Error error = new Common.Error(StringTable.ReadString(22892));
                AddNotification(error);

                return false;
            }
            else
            {
                long endTicks = DateTime.Now.Ticks;
                long elapsedMillisec = (endTicks - startTicks) / TimeSpan.TicksPerMillisecond;
                Common.Milestone milestone = new Common.Milestone(StringTable.ReadString(23010), elapsedMillisec.ToString());
                AddNotification(milestone);

                return true;
            }
        }

        private bool saveBinaryTree(string filename)
        {
            // Writes nothing. It loads the tree, tag and device parts from the binary into a fresh
            // Driver and succeeds only if they load.
            Engine.Drivers.Driver driver = new Engine.Drivers.Driver();
            long startTicks = DateTime.Now.Ticks;
            if (driver.LoadBinaryDriverParts(filename, (Engine.Drivers.DriverParts.TreeData | Engine.Drivers.DriverParts.Tags | Engine.Drivers.DriverParts.Devices)) == false)
            {
                Common.Error error = new Common.Error(StringTable.ReadString(23075));
                AddNotification(error);

                return false;
            }
            else
            {
                long endTicks = DateTime.Now.Ticks;
                long elapsedMillisec = (endTicks - startTicks) / TimeSpan.TicksPerMillisecond;
                Common.Milestone milestone = new Common.Milestone(StringTable.ReadString(23146), elapsedMillisec.ToString());
                AddNotification(milestone);

                return true;
            }
        }

        private bool saveBinaryAnagraphics(string filename)
        {
            // Like saveBinaryTree, this only reads back, checking that the anagraphics part loads.
            // It adds no milestone on success.
            Engine.Drivers.Driver driver = new Engine.Drivers.Driver();
            if (driver.LoadBinaryDriverParts(filename, (Engine.Drivers.DriverParts.Anagraphics)) == false)
            {
                Common.Error error = new Common.Error(StringTable.ReadString(23217));
                AddNotification(error);

                return false;
            }

            return true;
        }

        private bool saveBinaryProtocolDefinition(Engine.Drivers.Driver driver, string filename)
        {
            try
            {
                // Delete the file if present
                bool ret = Ixvoto.Common.FileSystemHelper.SafeDelete(filename);

                long startTicks = DateTime.Now.Ticks;
                // Any exception from deleting or writing is caught and reported as one error.
                driver.SaveBinary(filename);
                long endTicks = DateTime.Now.Ticks;
                long elapsedMillisec = (endTicks - startTicks) / TimeSpan.TicksPerMillisecond;
                Common.Milestone milestone = new Common.Milestone(StringTable.ReadString(23300), elapsedMillisec.ToString());
                AddNotification(milestone);
            }
            catch (System.Exception)
            {
                Common.Error error = new Common.Error(StringTable.ReadString(23355));
                AddNotification(error);
                return false;
            }

            return true;
        }

        private bool createZipInstaller(Engine.Drivers.Driver driver, string filenameBinary, string driverArchiveName)
        {
            string driverBinaryName;
            List<string> fileNames;
            Ixvoto.Compact.ZipManager.ZipManager zipManager;
            ZipCallbackState state = new ZipCallbackState();

            // The copy in the image folder, not the original output, is the file added to the
            // archive.
            driverBinaryName = copyDriverFileForArchiving(driver, filenameBinary);
            if (driverBinaryName == null)
            {
                Common.Error error = new Common.Error(StringTable.ReadString(23430));
                AddNotification(error);
                return false;
            }

            fileNames = createListOfInstallerFileContents(driver);
            // A null list, which comes back when the driver has no RVD body, ends the zip step
            // with false and no error of its own.
            if (fileNames == null)
            {
                return false;
            }

            fileNames.Add(driverBinaryName);

            state.ZipSucceeded = false;
            zipManager = new Ixvoto.Compact.ZipManager.ZipManager();
            // Created unsignaled. The callback sets it when the zip manager reports Completed.
            state.zipCompleted = new AutoResetEvent(false);
            zipManager.ZipManagerEvtHandler += new EventHandler(state.OnZipManagerEvent);
            zipManager.ZipFiles(driverArchiveName, fileNames.ToArray(), Ixvoto.Compact.ZipManager.Deflater.DEFAULT_COMPRESSION, Ixvoto.Common.FileSystemHelper.ApplicationFolder);
            // Waits at most 10 seconds. If no Completed event arrives by then, ZipSucceeded is
            // still false and the step fails.
            state.zipCompleted.WaitOne(10000);

            return state.ZipSucceeded;
        }

        private List<string> createListOfInstallerFileContents(Engine.Drivers.Driver driver)
        {
            List<string> filenames = null;
            if (driver.RVDBody != null)
            {
                // Each image that cannot be found is reported as an error naming that file. This
                // alone does not make the zip step fail.
                filenames = driver.RVDBody.GetRequiredImagesFilenames(Common.WellKnownFolders.RVD_FOLDER,
                    delegate(string filenameNotFound)
                    {
                        Common.Error error = new Common.Error(StringTable.ReadString(5040), filenameNotFound);
                        AddNotification(error);
                        
                    });
            }

            return filenames;
        }

        private string copyDriverFileForArchiving(Engine.Drivers.Driver driver, string filenameBinary)
        {
            // create the directory
            if (Directory.Exists(DriverImageDirectory) == false)
            {
                try
                {
                    DirectoryInfo di = Directory.CreateDirectory(DriverImageDirectory);
                }

                catch (System.Exception ex)
                {
                    return null;
                }
            }

            // Copy the file
            string filenameCopy = DriverImageDirectory + driver.Anagraphics.OriginalFilename + StringTable.ReadString(22865);
            try
            {
                // Any existing copy is deleted first, because File.Copy without overwrite throws
                // when the target exists. File.Delete does not throw when the file is absent.
                File.Delete(filenameCopy);
                File.Copy(filenameBinary, filenameCopy);
            }
            catch (System.Exception ex)
            {
                return null;
            }

            return filenameCopy;
        }

        /// <summary>
        /// Shared between the waiting thread and the zip manager's callback. The callback writes
        /// ZipSucceeded before setting zipCompleted, so the waiter reads the result after the event
        /// fires.
        /// </summary>
        private sealed class ZipCallbackState
        {
            public bool ZipSucceeded;
            public AutoResetEvent zipCompleted;

            public void OnZipManagerEvent(object sender, EventArgs e)
            {
                Ixvoto.Compact.ZipManager.ZipManagerEventArgs zipEvent = e as Ixvoto.Compact.ZipManager.ZipManagerEventArgs;
                if (zipEvent != null)
                {
                    // Only Completed events count. Any other event type is ignored, which leaves
                    // the waiter to time out.
                    if (zipEvent.EventType == Ixvoto.Compact.ZipManager.ZipManagerEventType.Completed)
                    {
                        ZipSucceeded = true;
                        zipCompleted.Set();
                    }
                }
            }
        }
    }
}
