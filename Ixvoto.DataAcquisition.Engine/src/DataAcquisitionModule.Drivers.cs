/*
 * Gives the module lazy access to its driver keeper and builds file descriptions for driver files.
 * The Drivers getter creates the keeper on first use and reloads algorithm drivers whenever the
 * global reload setting is on. GetDriverFileInfo looks a path up in the keeper's file-to-driver
 * map and fills in protocol, id, usage and distinct model names.
 */
namespace Ixvoto.DataAcquisition.Engine
{
    using System.Collections.Generic;

    using Ixvoto.BusinessObjects;
    using Ixvoto.DataAcquisition.Engine.Drivers;
    using Ixvoto.DataAcquisition.Common;
    using Ixvoto.DataAcquisition.Common.Interfaces;
    using Ixvoto.Common;

    public partial class DataAcquisitionModule : IDataAcquisitionModule
    {
        internal Ixvoto.DataAcquisition.Engine.Drivers.DriverKeeper Drivers
        {
            get
            {
                // The current driver folder string serves as the lock object, which serializes
                // creation of the keeper and the reload check.
                string onlyForLock = DriverFolder;
                lock (onlyForLock)
                {
                    if (this._driverKeeper == null)
                    {
                        this._driverKeeper = new Ixvoto.DataAcquisition.Engine.Drivers.DriverKeeper(this.DriverFolder);
                    }

                    // The setting is reset right after reloading, so one request to reload
                    // triggers exactly one reload.
                    if ((bool)GenericSettings.AlgorithmsDriversReloading)
                    {
                        this._driverKeeper.ReloadAlgorithmDrivers();
                        GenericSettings.AlgorithmsDriversReloading.Value = false;
                    }
                }
                return this._driverKeeper;
            }
        }

		public IDriverFileInfo GetDriverFileInfo(string path)
		{
			DriverFileInfo driverFileInfo = new DriverFileInfo(path);

			Driver driver = null;
			// A path with no known driver still yields an info object holding only the path, with
			// IsItADriver left at its default.
			if (this.Drivers.FileToDriverDictionary.ContainsKey(path))
			{
				driver = this.Drivers.FileToDriverDictionary[path];


				driverFileInfo.IsItADriver = true;
				driverFileInfo.NetworkProtocol = driver.Anagraphics.NetworkProtocol;
				driverFileInfo.Id = driver.Anagraphics.GenerationGuid;
				driverFileInfo.IsItInUse = driver.IsItInUse;
				if (driver.Anagraphics != null && driver.Anagraphics.AnagraphicLookup != null)
				{
					// This dictionary only tracks names already seen, so each instrument name is
					// added to Models once; records named A, B, A give Models A, B.
					Dictionary<string, object> clearTempDic = new Dictionary<string, object>();
					foreach (KeyValuePair<IdentityCode, AnagraphicRecord> kvp in driver.Anagraphics.AnagraphicLookup)
					{
						AnagraphicRecord meanRec = kvp.Value;
						if (meanRec == null || meanRec.InstrumentName == null || clearTempDic.ContainsKey(meanRec.InstrumentName))
							continue;

						string meanKey = meanRec.InstrumentName;
						clearTempDic.Add(meanKey, null);
						driverFileInfo.Models.Add(meanKey);
					}
				}
			}

			return driverFileInfo;
		}
    }
}
