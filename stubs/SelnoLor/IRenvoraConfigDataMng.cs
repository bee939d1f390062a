// Stand-in for the SelnoLor RenvoraDBMng COM server (see SelnoLor.csproj): the members of its
// configuration interface that the project calls, with the interop's signatures.
using System;

namespace SelnoLor
{
    public interface IRenvoraConfigDataMng
    {
        bool OpenConnection(out int nIndexConnection, string bstrServer, string bstrDatabaseName, bool bLogFile);
        bool CloseConnection(int ConnectionIndex, bool bLogFile);
        bool SelectSQL_ReadRecordset(out object pRecset, string SQLCommand, int ConnectionIndex, bool bLogFlag);
        bool SelectSQL_ReadWriteRecordset(out object pRecset, string SQLCommand, int ConnectionIndex, bool bLogFlag, bool bForceExecute);
        bool ExecuteSQLOnly(out int AffectedRec, string SQLCommand, int ConnectionIndex, bool bLogFlag, bool bForceExecute);
        bool FreeExecuteSQLOnly(out int lAffectedRec, string SQLCommand, int ConnectionIndex, bool bLogFlag, bool bForceExecute);
        bool FreeExecuteSQLOnlyNoTransaction(out int lAffectedRec, string SQLCommand, int ConnectionIndex, bool bLogFlag, bool bForceExecute);
        bool ExecuteSPOnly(out int lAffectedRec, object pParams, string bstrSPName, int ConnectionIndex, bool bLogFlag);
        bool SaveVirtualPhysConfig(int ConnectionIndex, ref Array pInSelectedInstruments, bool saveContext);
        bool CheckNewPhysConf(int nConnectionIndex, ref Array pInNetDescList, ref Array pInInstDescList, ref Array pInResDescList, out Array pOutNetDescList, out Array pOutInstDescList, out Array pOutResDescList);
    }

    /// <summary>
    /// The coclass interface: `new RenvoraDBMngClass()` is what callers hold as RenvoraDBMng.
    /// </summary>
    public interface RenvoraDBMng : IRenvoraConfigDataMng
    {
    }
}
