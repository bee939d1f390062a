// Stand-in for System.Data.OleDb.OleDbCommand over the Jet provider: holds the text of a sheet query.
namespace JetOleDb
{
    public class OleDbCommand
    {
        public OleDbCommand(string commandText)
        {
            CommandText = commandText;
        }

        public string CommandText { get; set; }

        public OleDbConnection Connection { get; set; }
    }
}
