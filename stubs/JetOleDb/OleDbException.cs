// Stand-in for System.Data.OleDb.OleDbException: raised where the Jet provider would fail a query.
using System;

namespace JetOleDb
{
    public class OleDbException : Exception
    {
        public OleDbException(string message) : base(message)
        {
        }
    }
}
