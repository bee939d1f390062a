/*
 * Stores a unit string on one LayoutObjects row, picked by ObjectID, and resets that row's
 * ResourceID to 0 in the same statement, so both changes commit or roll back together.
 */
using System.Data.SqlClient;

using Ixvoto.Renvora.LayoutConverter.Common.Interfaces;

namespace Ixvoto.Renvora.LayoutConverter.Common.Commands.UpdateParamTable
{
    public class UpdateParamsTable : ISQLCommand
    {
        private const string QUERY_TEMPLATE = @"UPDATE LayoutObjects
             SET
             Unit = @Unit,
             ResourceID = 0           
             WHERE 
             ObjectID = @ObjectID";

        private short _objectId;
        private string _unit;

        public UpdateParamsTable(short objectId, string Unit)
        {
            _objectId = objectId;
            _unit = Unit;
        }

        public SqlCommand Query
        {
            get
            {
                var command = new SqlCommand(QUERY_TEMPLATE); 
                command.Parameters.AddWithValue("@ObjectID", _objectId);
                // Unit is bound as a string, so AddWithValue sends it as nvarchar with its length
                // taken from the value.
                command.Parameters.AddWithValue("@Unit", _unit); 

                return command;
            }
        }

        public bool IsTransactioned
        {
            get { return true; }
        }
    }
}
