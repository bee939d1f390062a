/*
 * Keeps the set of available drivers, loaded from driver files in a folder plus three built-in
 * drivers, and indexes them both by generation guid and by file name. The constructor creates the
 * collections and loads the folder, reading only the anagraphics part of each file.
 * ReloadAlgorithmDrivers later brings just the algorithm drivers in line with the folder. It drops
 * those whose guid no longer appears among the algorithm files, and when new guids appear it
 * rebuilds the guid dictionary from the list before adding them. DriversList is the lock object
 * for both loading and reloading.
 */
using System;
using System.Collections.Generic;
using System.IO;
using BinaryConversion;
using Ixvoto.BusinessObjects;
using Ixvoto.DataAcquisition.Common;

namespace Ixvoto.DataAcquisition.Engine.Drivers
{
	/// <summary>
	/// Summary description for DriverKeeper. The engine has a main DriverKeeper
	/// that keeps track of all available Drivers. 
	/// </summary>
	public class DriverKeeper
	{
		private const Tool toolUsed = Tool.Librarian;
		/// <summary>
		/// String contaning the folder content with drivers
		/// </summary>
		private string _driversFolder;
		/// <summary>
		/// Drivers indexed by their file name
		/// </summary>
		private Dictionary<string, Driver> _fileToDriverDictionary;
		/// <summary>
		/// Mirrors DriversList keyed by Anagraphics.GenerationGuid;
		/// ReBuildDictionaryFromDriversList restores that match from the list.
		/// </summary>
		private Dictionary<Guid, Driver> _driversDictionary;
		private List<Driver> _driversList;

		public DriverKeeper(string driversFolder)
		{
			DriversDictionary = new Dictionary<Guid, Driver>();
			FileToDriverDictionary = new Dictionary<string,Driver>();
			DriversList = new List<Driver>();

			DriversFolder = driversFolder;
			LoadFromFolder();
		}

		/// <summary>
		/// The folder in which drivers .dll are contained
		/// </summary>
		public string DriversFolder
		{
			get { return _driversFolder; }
			set { _driversFolder = value; }
		}
		/// <summary>
		/// Drivers indexed by their file name
		/// </summary>
		public Dictionary<string, Driver> FileToDriverDictionary
		{
			get { return _fileToDriverDictionary; }
			set { _fileToDriverDictionary = value; }
		}

		public Dictionary<Guid, Driver> DriversDictionary
		{
			get { return _driversDictionary; }
			private set { _driversDictionary = value; }
		}

		public List<Driver> DriversList
		{
			get { return _driversList; }
			private set { _driversList = value; }
		}

		/// <summary>
		/// Loads the drivers in the given folder into an internal list. 
		/// </summary>
		private void LoadFromFolder()
		{
			// A missing folder is created, so a new or empty folder yields only the built-in
			// drivers.
			DirectoryInfo folderInfo = new DirectoryInfo(DriversFolder);
			if (!folderInfo.Exists)
				folderInfo.Create();

			lock (DriversList)
			{
				//cycle all drivers files
				foreach (FileInfo file in folderInfo.GetFiles("*" + GenericSettings.DriverFileNameExtension))
				{
					Driver newDriver = new Driver();
					if (!newDriver.LoadBinaryDriverParts(file.FullName, DriverParts.Anagraphics))
						continue;

					if (!newDriver.IsAnagraphicsLoaded) //also check that the driver loaded is correct
						continue;

					Guid driverGuid = newDriver.Anagraphics.GenerationGuid;

					// When two files carry the same guid, the first one enumerated wins and the
					// later one is skipped without a log entry.
					if (DriversDictionary.ContainsKey(driverGuid))
						continue;

					newDriver.ToolInUse = Tool.Librarian;

					DriversList.Add(newDriver);
					DriversDictionary.Add(driverGuid, newDriver);
					// File entries loaded here are keyed by the full path of the file.
					if (!FileToDriverDictionary.ContainsKey(file.FullName))
						FileToDriverDictionary.Add(file.FullName, newDriver);

					string sentence = string.Format("File: {0}\t drivers id {1}", file.Name, driverGuid);
					EngineLog.AddMessage(EngineLogClass.Information, sentence);
				}
			}

            // Runs after the file drivers; Dictionary.Add throws if a file driver has already used
            // one of the built-in guids.
            LoadALlBuiltInDrivers();
		}

		public void ReloadAlgorithmDrivers()
		{
			DirectoryInfo folderInfo = new DirectoryInfo(DriversFolder);
			if (!folderInfo.Exists)
				folderInfo.Create();

			lock (DriversList)
			{
				//Load all new drivers
				FileInfo[] currentFiles = folderInfo.GetFiles("*" + GenericSettings.DriverFileNameExtension);
				// Algorithm drivers are recognised by AlgorithmsDriversIdentifier in the file name
				// here, and in OriginalFilename for drivers already loaded.
				List<FileInfo> algorithmFiles = new List<FileInfo>();
				foreach (FileInfo file in currentFiles)
					if(file.Name.Contains(GenericSettings.AlgorithmsDriversIdentifier))
						algorithmFiles.Add(file);

				List<Driver> currentAlgorithmDrivers = DriversList.FindAll(DriverIsAlgorithmDriver);

				//Added algorithm drivers
				List<Driver> addedAlgorithmDrivers = new List<Driver>();
				foreach (FileInfo file in algorithmFiles)
				{
					Driver newDriver = new Driver();
					newDriver.ToolInUse = toolUsed;
					// Files that fail to load are ignored, and only guids not yet in the
					// dictionary count as added.
					if (!newDriver.LoadBinaryDriverParts(file.FullName, DriverParts.Anagraphics))
						continue;
					// Different guid in folder
					if (!DriversDictionary.ContainsKey(newDriver.Anagraphics.GenerationGuid))
					{
						addedAlgorithmDrivers.Add(newDriver);
					}
				}

				//Deleted algorithm drivers
				List<Driver> deletedAlgorithmDrivers = new List<Driver>();
				foreach (Driver driver in currentAlgorithmDrivers)
				{
					bool isRemoved = false;
					// Every algorithm file is reloaded for each current algorithm driver. A driver
					// whose guid matches any loadable file is kept, since isRemoved here means
					// still present, and a driver with no match is deleted.
					foreach (FileInfo file in algorithmFiles)
					{
						Driver tmpDriver = new Driver();
						if (!tmpDriver.LoadBinaryDriverParts(file.FullName, DriverParts.Anagraphics))
							continue;

						if (driver.Anagraphics.GenerationGuid == tmpDriver.Anagraphics.GenerationGuid)
							isRemoved = true;
					}

					if (isRemoved)
						continue;

					deletedAlgorithmDrivers.Add(driver);
				}

				foreach (Driver driver in deletedAlgorithmDrivers)
				{
					// When nothing is added, these direct removals are the only update, and the
					// guid dictionary is not rebuilt.
					bool removedFromList = DriversList.Remove(driver);
					bool removedFromID = DriversDictionary.Remove(driver.Anagraphics.GenerationGuid);
					bool removedFromName = FileToDriverDictionary.Remove(driver.Anagraphics.ActualFilename);
				}

				//Conditionally re-load drivers dictionary
				if(addedAlgorithmDrivers.Count > 0)
				{
					// Rebuilding the dictionary from the list keeps the built-in drivers already
					// in the list, so they are reloaded below only if they are no longer there.
					ReBuildDictionaryFromDriversList();

					string generalMessage = string.Empty;
					foreach (Driver driver in addedAlgorithmDrivers)
					{
						Guid driverGuid = driver.Anagraphics.GenerationGuid;
						DriversList.Add(driver);
						DriversDictionary.Add(driverGuid, driver);
						string actualFileName = driver.Anagraphics.ActualFilename;
						if (!FileToDriverDictionary.ContainsKey(actualFileName))
							FileToDriverDictionary.Add(actualFileName, driver);

						// Entries are joined with no separator, so all added drivers end up in one
						// log message.
						generalMessage += string.Format("File: {0}\t drivers id {1}", actualFileName, driverGuid);
					}
					EngineLog.AddMessage(EngineLogClass.Information, generalMessage);

					// DriverFromBeyond.Instance stands in as the marker for all three built-ins.
					if (!DriversList.Contains(DriverFromBeyond.Instance))
						LoadALlBuiltInDrivers();
				}
			}
		}

		/// <summary>
		/// Built-ins go into the list and the guid dictionary only, never into the file map, and
		/// they take the same tool as the file drivers.
		/// </summary>
		private void LoadALlBuiltInDrivers()
		{
			// Build in Micronet Drivers
			Driver universal = new UniversalMicronetDriver();
			universal.ToolInUse = toolUsed;
			DriversList.Add(universal);
			DriversDictionary.Add(universal.Anagraphics.GenerationGuid, universal);

            Driver genericDriver = new GenericDriver();
            genericDriver.ToolInUse = toolUsed;
            DriversList.Add(genericDriver);
            DriversDictionary.Add(genericDriver.Anagraphics.GenerationGuid, genericDriver);

			Driver driverOutOfBeyond = DriverFromBeyond.Instance;
            driverOutOfBeyond.ToolInUse = toolUsed;
			DriversList.Add(driverOutOfBeyond);
			DriversDictionary.Add(driverOutOfBeyond.Anagraphics.GenerationGuid, driverOutOfBeyond);
		}

		private bool DriverIsAlgorithmDriver(Driver element)
		{
			// A driver with a null or empty OriginalFilename is never treated as an algorithm
			// driver, so reloads leave it in place.
			if (!string.IsNullOrEmpty(element.Anagraphics.OriginalFilename) && element.Anagraphics.OriginalFilename.Contains(GenericSettings.AlgorithmsDriversIdentifier))
				return true;
			return false;
		}

		private void ReBuildDictionaryFromDriversList()
		{
			// Drivers without anagraphics or without an AnagraphicLookup are dropped from the list
			// first, so they disappear from both collections.
			DriversList.RemoveAll(
				delegate(Driver d)
				{
					if (d.Anagraphics == null || d.Anagraphics.AnagraphicLookup == null)
						return true;
					return false;
				});

			lock (DriversDictionary)
			{
				DriversDictionary.Clear();
				// Add throws if two list entries share a guid.
				foreach (Driver driver in DriversList)
				{
					DriversDictionary.Add(driver.Anagraphics.GenerationGuid, driver);
				}
			}
		}
	}
}
