/*
 * Business-layer access to profiles that hands filter and profile DTOs to a DataProfileList data
 * access object. Listing and saving delegate to that object. A DAOException is traced at ERROR
 * level and rethrown wrapped in a BusinessException, and other exceptions pass through unchanged.
 */
using System.Data.SqlClient;
using System.Data.Common;

using Ixvoto.Renvora.Common;
using Ixvoto.Renvora.Common.BusinessObjects;
using Ixvoto.Renvora.Enums;
using Ixvoto.Renvora.Persistence;

namespace Ixvoto.Renvora.Business.DataAccessObjects
{
    public class ProfilesDAO: IProfilesDAO
    {

        #region IProfilesDAO Members

        #region private RefSequ Variables
        /// <summary>
        /// Holds the most recent list and save result; each call overwrites them, so they reflect
        /// only the last call on this instance.
        /// </summary>
        private ProfileListDTO _profileListDTO;
        private bool result;
        #endregion
        /// <summary>
        /// Runs the filter through a fresh DataProfileList and returns its result as is, without
        /// checking it for null.
        /// </summary>
        public ProfileListDTO GetProfilesList(ProfileFilterDTO profileFilterDTO)
        {           
            try
            {
                DataAccessObject<ProfileListDTO, object> dao;
                dao = new DataProfileList();
                _profileListDTO = dao.Run(profileFilterDTO);
                return _profileListDTO;
            }
            catch (DAOException daoEx)
            {
                // The trace keeps the inner message, and the wrapped exception keeps the original
                // as its inner exception for callers.
                Trace.Tracer.Trace(Trace.TraceLevel.ERROR, this, string.Format("GetProfilesList(): Impossible select/process valid data: " + daoEx.Message), daoEx);
                throw new BusinessException("GetProfilesList(): Impossible select/process valid data ", daoEx);
            }
        }

        public ProfileDTO GetProfile(ProfileFilterDTO profileFilterDTO)
        {
            return null;
        }

        public bool SaveProfile(ProfileDTO profileDTO)
        {
            try
            {
                DataAccessObject<ProfileListDTO, object> dao;
                dao = new DataProfileList();             
                // The same DataProfileList type that lists profiles also performs the update; the
                // returned flag is passed through unchanged.
                result = dao.ExecuteUpdate(profileDTO);
                return result;
            }
            catch (DAOException daoEx)
            {
                Trace.Tracer.Trace(Trace.TraceLevel.ERROR, this, string.Format("SaveProfile(): Impossible select/process valid data: " + daoEx.Message), daoEx);
                throw new BusinessException("SaveProfile(): ", daoEx);
            }
        }

        public bool DeleteProfile(ProfileDTO profileDTO)
        {
            return false;
        }
        #endregion
    }
}
