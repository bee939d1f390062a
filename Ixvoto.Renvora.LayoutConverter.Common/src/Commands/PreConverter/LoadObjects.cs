/*
 * Supplies a SELECT of every LayoutObjects row, run without a transaction; LayoutObjectDTO reads
 * these columns by ordinal, so table order matters.
 */
using System.Data.SqlClient;
using Ixvoto.Renvora.LayoutConverter.Common.Interfaces;

namespace Ixvoto.Renvora.LayoutConverter.Common.Commands.PreConverter
{
    public class LoadObjects : ISQLCommand
    {
        public SqlCommand Query
        {
            get { return new SqlCommand("SELECT * FROM LayoutObjects"); }
        }

        public bool IsTransactioned
        {
            get { return false; }
        }
    }
}
