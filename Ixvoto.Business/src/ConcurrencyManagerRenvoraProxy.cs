/*
 * Fulfils the concurrency contract with fixed answers. Registration returns an empty string and
 * release does nothing, whatever user or function ID is given. A Remote property can lazily load
 * an IConcurrencyManager from the assembly named in ASSEMBLY_NAME and cache it in _remote, or it
 * can take one by assignment.
 */
using System.Reflection;
using Ixvoto.Enums;
using Ixvoto.Common;
using Ixvoto.Business.Interfaces;
using Ixvoto.BusinessObjects.Authentication;

namespace Ixvoto.Business
{
    class ConcurrencyManagerRenvoraProxy : IConcurrencyManager
    {
        protected IConcurrencyManager Remote
        {
            get
            {
                // A load happens only while _remote is null; after that the cached object is
                // returned.
                if (_remote == null)
                {
                    Assembly theAssembly = AssemblyHelper.GetAssembly(ASSEMBLY_NAME);
                    _remote = AssemblyHelper.GetInstanceOfInterface<IConcurrencyManager>(theAssembly);
                }
                return _remote;
            }
            set { _remote = value; }
        }
        private const string ASSEMBLY_NAME = "Ixvoto.Compact.Supervisor";

        protected IConcurrencyManager _remote;
        
        #region IConcurrencyManager Members

        public string RegisterToBusinessFunction(string cultureCode, int businessFunctionId, IUser user)
        {
            // Every caller gets the same empty string, no matter the culture, function ID or user.
            return string.Empty;
        }

        public void ReleaseBusinessFunction(int businessFunctionId, IUser user)
        {
            
        }

        #endregion
    }
}
