/*
 * Declares profile data access: a filtered list, one filtered profile, and save and delete calls
 * that report success as a bool.
 */
using Ixvoto.Renvora.Common.BusinessObjects;

namespace Ixvoto.Renvora.Business.DataAccessObjects
{
    /// <summary>
    /// Reads and writes the stored profiles.
    /// </summary>
    public interface IProfilesDAO
    {
        ProfileListDTO GetProfilesList(ProfileFilterDTO profileFilterDTO);

        ProfileDTO GetProfile(ProfileFilterDTO profileFilterDTO);

        bool SaveProfile(ProfileDTO profileDTO);

        bool DeleteProfile(ProfileDTO profileDTO);
    }
}
