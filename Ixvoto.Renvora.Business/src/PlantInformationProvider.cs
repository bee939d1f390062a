using System;
using System.Data;
using Ixvoto.Business.Interfaces;
using Ixvoto.BusinessObjects;
using Ixvoto.Renvora.Business.DataAccessObjects;
using Ixvoto.Renvora.Common.BusinessObjects;

namespace Ixvoto.Renvora.Business
{
    /// <summary>
    /// The plant information of Renvora (loaded by Ixvoto.Business.PlantInformationManager):
    /// the database version and plant notes from the generic settings, and the number of devices
    /// of the configured networks.
    /// </summary>
    public class PlantInformationProvider : IPlantInformationManager
    {
        private const string DB_VERSION_SETTING = "DB_VERSION";
        private const string PLANT_NOTES_SETTING = "Notes";
        private const string DEVELOPMENT_STAGE_SETTING = "DevelopmentStage";
        private const string DEVICE_COUNT_COLUMN = "DeviceCount";

        #region IPlantInformationManager Members

        public PlantInformation GetPlantInformation()
        {
            PlantInformation information = new PlantInformation();
            information.DbVersion = SettingValue(DB_VERSION_SETTING);
            information.PlantNotes = SettingValue(PLANT_NOTES_SETTING);

            PlantInfoDTO plantInfo = new PlantInfoDAO().GetPlantInfo(new PlantInfoFilterDTO());
            foreach (DataRow row in plantInfo.PlantInfoNetworkData.Rows)
                information.NetworksDeviceCount += Convert.ToInt32(row[DEVICE_COUNT_COLUMN]);
            return information;
        }

        /// <summary>
        /// The stage named by the DevelopmentStage setting; empty for a released program.
        /// </summary>
        public string GetDevelopmentStage()
        {
            return SettingValue(DEVELOPMENT_STAGE_SETTING);
        }

        #endregion

        private static string SettingValue(string name)
        {
            GenericSetting setting = GenericSettingsManager.GetGenericSetting(name);
            return setting == null || setting.Value == null ? string.Empty : setting.Value;
        }
    }
}
