/*
 * Gets licence data from an ILicenceManager found at run time in the compact supervisor assembly.
 * The Remote property loads it on first use and caches it in _remote, or it can take one by
 * assignment. Both methods read through Remote and return its result unchanged.
 */
using System.Reflection;
using Ixvoto.BusinessObjects;
using Ixvoto.Common;
using Ixvoto.Business.Interfaces;

namespace Ixvoto.Business
{
    class LicenceManagerCompactProxy : ILicenceManager
    {
        private const string ASSEMBLY_NAME = "Ixvoto.Compact.Supervisor";

        protected ILicenceManager _remote;
        protected ILicenceManager Remote
        {
            get
            {
                // A load happens only while _remote is null; an assigned or previously loaded
                // instance is reused.
                if (_remote == null)
                {
                    Assembly theAssembly = AssemblyHelper.GetAssembly(ASSEMBLY_NAME);
                    _remote = AssemblyHelper.GetInstanceOfInterface<ILicenceManager>(theAssembly);
                }
                return _remote;
            }
            set { _remote = value; }
        }

        #region ILicenceManager Members

        public int GetLicensedControllers()
        {
            return Remote.GetLicensedControllers();
        }

        public LicencePermissions GetLicensePermissions() 
        {
            return Remote.GetLicensePermissions();
        }
        
        #endregion
    }
}
