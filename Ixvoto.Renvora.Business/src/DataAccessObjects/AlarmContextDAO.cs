/*
 * Fetches an alarm context for a filter through a new DataAlarmContext on each call, keeps the
 * latest result in a field and turns persistence failures into business exceptions.
 */
using Ixvoto.Renvora.Common;
using Ixvoto.Renvora.Persistence;
using Ixvoto.Trace;

namespace Ixvoto.Renvora.Business.DataAccessObjects
{
    public class AlarmContextDAO : IAlarmContextDAO
    {
        #region Data member

        /// <summary>
        /// Overwritten by every successful call and returned as the same reference.
        /// </summary>
        private AlarmContextDTO _alarmContextDTO = null;

        #endregion

        #region IAlarmContextDAO members

        public AlarmContextDTO GetAlarmContext(AlarmContextFilterDTO alarmContextFilterDTO)
        {
            try
            {
                DataAccessObject<AlarmContextDTO, AlarmContextFilterDTO> dao = new DataAlarmContext();
                _alarmContextDTO = dao.Run(alarmContextFilterDTO);
                return _alarmContextDTO;
            }
            catch (DAOException e)
            {
                // Only DAOException is caught: it is traced at RELEASE level and rethrown as a
                // BusinessException that wraps it, and other exceptions pass through unchanged.
                Tracer.Trace(TraceLevel.RELEASE, "GetAlarmContext(): Impossible select/process valid data: ", e);
                throw new BusinessException("GetAlarmContext(): Impossible select/process valid data ", e);
            }
        }

        #endregion
    }
}
