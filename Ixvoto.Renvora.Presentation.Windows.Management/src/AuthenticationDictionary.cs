using Ixvoto.Constants;

namespace Ixvoto.Renvora.Presentation.Windows.Management
{
    /// <summary>
    /// Labels of the authentication module (ModuleCodes.AUTHENTICATION) shown by the administrator
    /// password change.
    /// </summary>
    public enum AuthenticationDictionary
    {
        WARNING_PASSWORD_CHANGE_SUCCESS = DictionaryConstants.USER_PASSWORD_CHANGED_10,
        WARNING_PASSWORD_CHANGE_ERROR = DictionaryConstants.WRONG_PASSWORD_10
    }
}
