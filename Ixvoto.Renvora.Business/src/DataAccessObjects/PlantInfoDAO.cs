/*
 * Fetches plant information by running a DataPlantInfo data-access object on the filter. A
 * DAOException is traced at RELEASE level and rethrown as a BusinessException that wraps it; any
 * other exception passes through unchanged.
 */
using Ixvoto.Renvora.Common;
using Ixvoto.Renvora.Common.BusinessObjects;
using Ixvoto.Renvora.Persistence;
using Ixvoto.Trace;

namespace Ixvoto.Renvora.Business.DataAccessObjects
{
    /// <summary>
    /// Reads the plant information and turns persistence failures into business-layer exceptions.
    /// </summary>
    public class PlantInfoDAO
    {
        public PlantInfoDTO GetPlantInfo(PlantInfoFilterDTO plantInfoFilterDTO)
        {
            try
            {
                DataAccessObject<PlantInfoDTO, PlantInfoFilterDTO> dao = new DataPlantInfo();
                return dao.Run(plantInfoFilterDTO);
            }
            catch (DAOException e)
            {
                Tracer.Trace(TraceLevel.RELEASE, "GetPlantInfo(): Impossible select/process valid data: ", e);
                throw new BusinessException("GetPlantInfo(): Impossible select/process valid data ", e);
            }
        }
    }
}
