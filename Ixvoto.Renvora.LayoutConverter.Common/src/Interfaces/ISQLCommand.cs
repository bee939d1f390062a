/*
 * Each command supplies an unconnected SqlCommand plus a flag telling SQLManager whether to wrap
 * it in a transaction.
 */
using System.Data.SqlClient;

namespace Ixvoto.Renvora.LayoutConverter.Common.Interfaces
{
    public interface ISQLCommand
    {
        SqlCommand Query { get;}

        bool IsTransactioned { get; }
    }
}
