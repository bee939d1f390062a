/*
 * Builds a command that deletes every row from LayoutImages, with no filter, and has SQLManager
 * run it inside a transaction.
 */
using System.Data.SqlClient;
using Ixvoto.Renvora.LayoutConverter.Common.Interfaces;

namespace Ixvoto.Renvora.LayoutConverter.Common.Commands
{
    public class DeleteImages : ISQLCommand
    {
        private const string QUERY_TEMPLATE = "DELETE FROM LayoutImages";

        public SqlCommand Query
        {
            get { return new SqlCommand(QUERY_TEMPLATE); }
        }

        public bool IsTransactioned
        {
            get { return true; }
        }
    }
}
