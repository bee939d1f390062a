using System;
using System.Data.SqlClient;
using Ixvoto.Dictionary.Config;

namespace Ixvoto.Renvora.Persistence.Dictionary
{
    /// <summary>
    /// Opens the connection the dictionary configuration names (its DataSource, a DataSourceType
    /// name such as ConfigDB).
    /// </summary>
    internal static class DictionaryDataSource
    {
        internal static SqlConnection Open()
        {
            DataSourceType dataSource = (DataSourceType)Enum.Parse(typeof(DataSourceType), DictionaryConfig.Instance.DataSource, true);
            return ADONETHelper.SQLServer.GetConnection(dataSource);
        }
    }
}
