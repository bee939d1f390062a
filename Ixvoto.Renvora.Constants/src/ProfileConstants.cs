/*
 * Sentinel values for profile selection and for a new profile's ID.
 */
namespace Ixvoto.Renvora.Constants
{
    public class ProfileConstants
    {
        public const string NO_PROFILE_SELECTED = "";
        public const short NEW_PROFILE_ID = -1;
    }
}
