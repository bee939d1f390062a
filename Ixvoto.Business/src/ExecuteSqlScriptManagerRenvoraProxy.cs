/*
 * Hands SQL script execution to the IExecuteSqlScriptManager in the Renvora persistence assembly,
 * resolved once when this wrapper is constructed.
 */
using Ixvoto.BusinessObjects;
using Ixvoto.Enums;

namespace Ixvoto.Business
{
    class ExecuteSqlScriptManagerRenvoraProxy : IExecuteSqlScriptManager
    {        
        #region Fields

        private IExecuteSqlScriptManager _executeManager = null;

        #endregion


        #region Constructors

        public ExecuteSqlScriptManagerRenvoraProxy()
        {
            // Uses RENVORA_PERSISTENCE_ASSEMBLY, unlike the other Renvora wrappers, which load the
            // service proxy assembly.
            _executeManager = ManagerHelper.ManagerProxyFactory.GetManager<IExecuteSqlScriptManager>(ManagerHelper.ManagerProxyFactory.RENVORA_PERSISTENCE_ASSEMBLY);            
        }

        #endregion


        #region IExecuteSqlScriptManager Members

        public bool ExecuteFile(string user, string password, string fileName, bool showLogfile)
        {
            return _executeManager.ExecuteFile(user, password, fileName, showLogfile);
        }

        #endregion
    }
}
