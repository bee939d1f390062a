/*
 * Sets FunctionCode on the LayoutObjects row whose ObjectID matches, using two bound parameters
 * and a transaction. Both values are short, so AddWithValue sends them as smallint.
 */
using System.Data.SqlClient;
using Ixvoto.Renvora.LayoutConverter.Common.Interfaces;

namespace Ixvoto.Renvora.LayoutConverter.Common.Commands.PreConverter
{
    public class UpdateCodes : ISQLCommand
    {
        private const string QUERY_TEMPLATE = @"UPDATE LayoutObjects
             SET
             FunctionCode = @FunctionCode           
             WHERE 
             ObjectID = @ObjectID";

        private short _objectID;
        private short _functionCode;
        /// <summary>
        /// The first argument is the row key, not a code: UpdateCodes(5, 12) sets FunctionCode to
        /// 12 where ObjectID is 5.
        /// </summary>
        public UpdateCodes(short id, short functionCode)
        {
            _objectID = id;
            _functionCode = functionCode;
        }

        public SqlCommand Query
        {
            get
            {
                var command = new SqlCommand(QUERY_TEMPLATE); 
                command.Parameters.AddWithValue("@ObjectID", _objectID);
                command.Parameters.AddWithValue("@FunctionCode", _functionCode); 

                return command;
            }
        }

        public bool IsTransactioned
        {
            get { return true; }
        }
    }
}
