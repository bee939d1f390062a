using System;
using System.Data;

namespace Ixvoto.Renvora.Common.BusinessObjects
{
    /// <summary>
    /// The plant information: the network rows and the generic plant settings rows, or the error
    /// met while reading them.
    /// </summary>
    [Serializable()]
    public class PlantInfoDTO
    {
        #region Private fields
        private DataTable _plantInfoNetworkData;
        private DataTable _plantInfoPlantData;
        private BusinessException _plantInfoBusinessException;
        #endregion

        #region Properties

        public DataTable PlantInfoNetworkData
        {
            get { return _plantInfoNetworkData; }
            set { _plantInfoNetworkData = value; }
        }

        public DataTable PlantInfoPlantData
        {
            get { return _plantInfoPlantData; }
            set { _plantInfoPlantData = value; }
        }

        public BusinessException PlantInfoBusinessException
        {
            get { return _plantInfoBusinessException; }
            set { _plantInfoBusinessException = value; }
        }

        #endregion
    }
}
