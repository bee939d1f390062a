using System.Reflection;
using Ixvoto.Common;
using Ixvoto.Business.Interfaces;

namespace Ixvoto.Business
{
    /// <summary>
    /// Proxy methods and field accessors for ExecuteSqlScriptManager under the compact framework.
    /// </summary>
    /// <remarks>In the compact framework, it will delegate its calls to imports from the P2000 supervisor assembly.</remarks>
    class ExecuteSqlScriptManagerCompactProxy : IExecuteSqlScriptManager
    {
        /// <summary>
        /// The assembly named here is resolved on the first call of ExecuteFile.
        /// </summary>
        protected const string ASSEMBLY_NAME = "Ixvoto.Compact.Supervisor";

        /// <summary>
        /// Stays null until the first access; a failed load is retried on the next call.
        /// </summary>
        protected IExecuteSqlScriptManager _remote;

        /// <summary>
        /// Not locked, so concurrent first calls may each load an instance.
        /// </summary>
        protected IExecuteSqlScriptManager Remote
        {
            get
            {
                //Implements as "Lazy" type
                if (_remote == null)
                {
                    Assembly remoteAssembly = AssemblyHelper.GetAssembly(ASSEMBLY_NAME);
                    _remote = AssemblyHelper.GetInstanceOfInterface<IExecuteSqlScriptManager>(remoteAssembly);
                }
                return _remote;
            }
            set { _remote = value; }
        }

        #region IExecuteSqlScriptManager Proxy Members

        public bool ExecuteFile(string user, string password, string fileName, bool showLogfile)
        {
            // The user, password and file name are passed on unchanged; the showLogfile flag is
            // passed with them.
            return Remote.ExecuteFile(user, password, fileName, showLogfile);

        }

        #endregion
    }
}
