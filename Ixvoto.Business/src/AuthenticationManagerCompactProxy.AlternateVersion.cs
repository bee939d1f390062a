/*
 * Serves login requests by handing them to an IAuthenticationManager found by reflection in the
 * assembly named by ASSEMBLY_NAME; that instance is resolved on first use and then reused.
 */
using Ixvoto.Business.Interfaces;

using Ixvoto.Enums;
using Ixvoto.BusinessObjects.Authentication;

namespace Ixvoto.Business
{
    /// <summary>
    /// Proxy with .NET Compact
    /// </summary>
    class AuthenticationManagerCompactProxy : IAuthenticationManager
    {
        protected const string ASSEMBLY_NAME = "Ixvoto.Compact.Supervisor";

        protected IAuthenticationManager _lateBound;
        protected IAuthenticationManager LateBound
        {
            get {
                // The lookup runs only while the field is null, so a non-null value assigned
                // through the setter replaces it. If the lookup returns null, the next access
                // tries again.
                if (_lateBound == null)
                {
                    System.Reflection.Assembly assembly = Ixvoto.Common.AssemblyHelper.GetAssembly(ASSEMBLY_NAME);
                    _lateBound = Ixvoto.Common.AssemblyHelper.GetInstanceOfInterface<IAuthenticationManager>(assembly);
                }
                return _lateBound; 
            }
            set { _lateBound = value; }
        }

        #region IAuthenticationManager Members

        public AuthenticationResults Login(string userName, string userPassword, out IUser user)
        {
            return this.LateBound.Login(userName, userPassword, out user);
        }
        #endregion
    }
}
