/*
 * Contract for running a SQL script file under given credentials, with a bool result.
 */
namespace Ixvoto.Business
{
    public interface IExecuteSqlScriptManager
    {
        bool ExecuteFile(string user, string password, string fileName, bool showLogfile);
    }
}
