/*
 * Authenticates a login by building a WebUser from the name and password, then returns Ok with
 * that user when it reports IsValidated, or Failed with a null user otherwise.
 */
using Ixvoto.Business.Interfaces;
using Ixvoto.BusinessObjects.Authentication;
using Ixvoto.Enums;

namespace Ixvoto.Renvora.Business
{
    public class AuthenticationProvider : IAuthenticationManager
    {
        public Ixvoto.Enums.AuthenticationResults Login(string userName, string userPassword, out IUser user)
        {
            WebUser anUser = new WebUser(userName, userPassword);

            if (anUser.IsValidated)
            {
                user = anUser;
                return Ixvoto.Enums.AuthenticationResults.Ok;
            }
            else
            {
                user = null;
                return Ixvoto.Enums.AuthenticationResults.Failed;
            }
        }
    }
}
