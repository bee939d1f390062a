using Ixvoto.Business.Interfaces;
using Ixvoto.BusinessObjects.Authentication;
using Ixvoto.Common;
using Ixvoto.Enums;

namespace Ixvoto.Business
{
    /// <summary>
    /// Renvora back end for login. It forwards to the authentication manager in the Renvora
    /// business assembly.
    /// </summary>
    class AuthenticationManagerRenvoraProxy : IAuthenticationManager
    {
        #region private members

        // internal service proxy
        private IAuthenticationManager _AuthenticationManager = null;

        #endregion

        #region ctor
        public AuthenticationManagerRenvoraProxy()
        {
            // This is resolved in the constructor, so a missing assembly surfaces when the proxy
            // is created, not at login.
            _AuthenticationManager = ManagerHelper.ManagerProxyFactory.GetManager<IAuthenticationManager>("Ixvoto.Renvora.Business.dll");
        }
        #endregion

        #region IAuthenticationManager Members

        public AuthenticationResults Login(string userName, string userPassword, out IUser user)
        {
            return _AuthenticationManager.Login(userName, userPassword, out user);            
        }

        #endregion
    }
}
