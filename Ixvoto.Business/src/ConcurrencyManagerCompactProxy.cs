/*
 * Forwards business function registration and release for a user to an IConcurrencyManager
 * instance created by reflection from the assembly named in ASSEMBLY_NAME. That instance is looked
 * up on the first access to Remote and kept in _remote for later calls.
 */
using Ixvoto.Business.Interfaces;
using Ixvoto.BusinessObjects.Authentication;
using Ixvoto.BusinessObjects;
using System.Reflection;
using Ixvoto.Common;

namespace Ixvoto.Business
{
    /// <summary>
    /// Proxy with .NET Compact
    /// </summary>
    class ConcurrencyManagerCompactProxy : IConcurrencyManager
    {
        protected const string ASSEMBLY_NAME = "Ixvoto.Compact.Presentation.Common";

        protected IConcurrencyManager _remote;
        protected IConcurrencyManager Remote
        {
            get 
            {
                // Assigning through the setter before first use bypasses the lookup; setting it
                // back to null makes the next access resolve the assembly again.
                if (_remote == null)
                {
                    Assembly assembly = AssemblyHelper.GetAssembly(ASSEMBLY_NAME);
                    _remote = AssemblyHelper.GetInstanceOfInterface<IConcurrencyManager>(assembly);
                }
                return _remote; 
            }
            set { _remote = value; }
        }

        #region IConcurrencyManager Members

        public string RegisterToBusinessFunction(string cultureCode, int businessFunctionId, IUser user)
        {
            return this.Remote.RegisterToBusinessFunction(cultureCode, businessFunctionId, user);
        }

        public void ReleaseBusinessFunction(int businessFunctionId, IUser user)
        {
            this.Remote.ReleaseBusinessFunction(businessFunctionId, user);
        }
        #endregion
    }
}
