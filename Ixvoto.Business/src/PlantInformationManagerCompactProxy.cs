/*
 * Implements IPlantInformationManager by passing both calls to an instance from
 * Ixvoto.Compact.Supervisor, reached through the Remote property.
 */
using Ixvoto.Business.Interfaces;
using System.Reflection;
using Ixvoto.Common;
using Ixvoto.BusinessObjects;

namespace Ixvoto.Business
{
    /// <summary>
    /// Forwards plant information queries to Ixvoto.Compact.Supervisor, looked up once per
    /// instance on first use.
    /// </summary>
    class PlantInformationManagerCompactProxy : IPlantInformationManager
    {
        protected const string ASSEMBLY_NAME = "Ixvoto.Compact.Supervisor";
        protected IPlantInformationManager _remote;
        protected IPlantInformationManager Remote
        {
            // A null result from GetInstanceOfInterface is not stored, so every Remote read
            // repeats the assembly lookup until an instance is found.
            get
            {
                // Costruzione IPlantInformationManager correlato alla dll Ixvoto.Compact.Supervisor.
                if (_remote == null)
                {
                    Assembly assembly = AssemblyHelper.GetAssembly(ASSEMBLY_NAME);
                    _remote = AssemblyHelper.GetInstanceOfInterface<IPlantInformationManager>(assembly);
                }
                return _remote;
            }
            // Assigning through the setter replaces the looked-up instance; assigning null forces
            // a fresh lookup on the next read.
            set
            {
                _remote = value;
            }
        }


        #region IPlantInformationManager Members

        public PlantInformation GetPlantInformation()
        {
            return Remote.GetPlantInformation();
        }

        public string GetDevelopmentStage()
        {
            return Remote.GetDevelopmentStage();
        }

        #endregion
    }
}
