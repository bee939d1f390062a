using System.Reflection;

using Ixvoto.Enums;
using Ixvoto.BusinessObjects.Authentication;
using Ixvoto.Business.Interfaces;
using Ixvoto.Common;

namespace Ixvoto.Business
{
    /// <summary>
    /// Proxy methods and field accessors for AuthenticationManager under the compact framework.
    /// </summary>
    /// <remarks>In the compact framework, it will delegate its calls to imports from the P2000 supervisor assembly.</remarks>
    internal class AuthenticationManagerCompactProxy : IAuthenticationManager
    {
        #region Constants

        /// <summary>
        /// AuthenticationManager currently resides in the Supervisor class assembly
        /// but AuthenticationManagerCompactProxy is in another assembly.
        /// </summary>
        protected const string ASSEMBLY_NAME = "Ixvoto.Compact.Supervisor"; 
        #endregion
        #region Internal State
        /// <summary>
        /// Imported proxy for the true AuthenticationManager implementation
        /// </summary>
        protected IAuthenticationManager _remote;

        /// <summary>
        /// Lazily instatiate the specific proxy for the Compact framework, turning it off if remote
        /// instantiation failed.
        /// </summary>
        protected IAuthenticationManager Remote
        {
            // The assembly is resolved only when Login first needs it.
            get
            {
                //Implements as "Lazy" type
                if (_remote == null)
                {
                    Assembly compactAssemb = AssemblyHelper.GetAssembly(ASSEMBLY_NAME);
                    // A null instance is not cached, so each login retries the load until it
                    // succeeds.
                    _remote = AssemblyHelper.GetInstanceOfInterface<IAuthenticationManager>(compactAssemb);
                }
                return _remote;
            }
            // Assigning an instance skips the reflection load.
            set { _remote = value; }
        }
        #endregion

        #region Proxy Methods


        /// <summary>
        /// Check user name and password and return an authentication 
        /// result.
        /// </summary>
        /// <param Name="userName">User name to connect.</param>
        /// <param Name="userPassword">Password.</param>
        /// <param Name="user">The resulting user</param>
        /// <returns>Authentication result</returns>
        public AuthenticationResults Login(string userName, string userPassword, out IUser user)
        {
            // The out user and the result come straight from the remote implementation.
            return Remote.Login( userName,  userPassword, out user);
        }

        #endregion

    }
}
