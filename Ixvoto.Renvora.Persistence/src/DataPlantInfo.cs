/*
 * Reads plant-wide configuration: network settings and generic settings, both from the
 * configuration database. Select runs two fixed queries into separate DataSets, and Process gives
 * the first table of each to the DTO.
 */
using System;
using Ixvoto.Renvora.Common.BusinessObjects;
using System.Data;
using Microsoft.ApplicationBlocks.Data;
using Ixvoto.Trace;

namespace Ixvoto.Renvora.Persistence
{
    public class DataPlantInfo : DataAccessObject<PlantInfoDTO, PlantInfoFilterDTO>
    {

        #region Data Members

        DataSet _dsNetworkInfo;
        DataSet _dsGenericSettings;
        #endregion Data Members
        
        /// <summary>
        /// Created once per object, so successive runs refill and return the same DTO.
        /// </summary>
        PlantInfoDTO _plantInfoDto = new PlantInfoDTO();

        protected override void Select(PlantInfoFilterDTO _paramObject)
        {
            string sql = DatabaseConstants.NetworkInfo;
            Tracer.Trace(TraceLevel.Verbose, this, "DataPlantInfo : Select() - Executing query" + sql);
            
            // Both queries use the configuration connection that Run opened before calling Select.
            _dsNetworkInfo = SqlHelper.ExecuteDataset(_connectionConfig, CommandType.Text, sql);


            sql = DatabaseConstants.GenericSettings;
            Tracer.Trace(TraceLevel.Verbose, this, "DataPlantInfo : Select() - Executing query" + sql);

            _dsGenericSettings = SqlHelper.ExecuteDataset(_connectionConfig, CommandType.Text, sql);
            
        }

        protected override PlantInfoDTO Process()
        {
            _plantInfoDto.PlantInfoNetworkData = _dsNetworkInfo.Tables[0];
            _plantInfoDto.PlantInfoPlantData = _dsGenericSettings.Tables[0];
            
            // Disposing the DataSets does not clear their tables, so the DTO keeps its data.
            if (_dsNetworkInfo != null)
            {
                _dsNetworkInfo.Dispose();
            }
            
            if (_dsGenericSettings != null)
            {
                _dsGenericSettings.Dispose();
            }
            return _plantInfoDto;
        }

        protected override bool Update(PlantInfoFilterDTO paramObject)
        {
            throw new Exception("The method or operation is not implemented.");
        }

    }
}
