/*
 * Supplies a SELECT of every LayoutImages row for ExecuteReader; LayoutImage reads the columns by
 * position, so their table order matters.
 */
using System.Data.SqlClient;
using Ixvoto.Renvora.LayoutConverter.Common.Interfaces;

namespace Ixvoto.Renvora.LayoutConverter.Common.Commands
{
    public class LoadImages : ISQLCommand
    {
        public SqlCommand Query
        {
            get { return new SqlCommand("SELECT * FROM LayoutImages"); }
        }

        public bool IsTransactioned
        {
            get { return false; }
        }
    }
}
