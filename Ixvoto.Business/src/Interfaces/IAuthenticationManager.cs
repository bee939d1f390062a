/*
 * Contract for logging in: it returns an AuthenticationResults value and hands back the user
 * through an out parameter.
 */
using Ixvoto.BusinessObjects.Authentication;
using Ixvoto.Enums;

namespace Ixvoto.Business.Interfaces
{
    public interface IAuthenticationManager
    {
        AuthenticationResults Login(string userName, string userPassword, out IUser user);
    }
}
