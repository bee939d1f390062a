/*
 * Writes an image index into ImageIndex for every LayoutObjects row whose Caption equals the given
 * file name; rows sharing a caption are all updated, and none are when nothing matches.
 */
using System.Data.SqlClient;
using Ixvoto.Renvora.LayoutConverter.Common.Interfaces;

namespace Ixvoto.Renvora.LayoutConverter.Common.Commands.PreConverter
{
    public class UpdateFunctionCode : ISQLCommand
    {
        private const string QUERY_TEMPLATE = @"UPDATE LayoutObjects
             SET
             ImageIndex = @id            
             WHERE 
             Caption = @FileName";

        private short _imageIndex;
        private string _fileName;
        /// <summary>
        /// The short argument becomes the new ImageIndex, not a row key; the string is matched
        /// against Caption.
        /// </summary>
        public UpdateFunctionCode(short id, string filename)
        {
            _imageIndex = id;
            _fileName = filename;
        }

        public SqlCommand Query
        {
            get
            {
                var command = new SqlCommand(QUERY_TEMPLATE); 
                command.Parameters.AddWithValue("@Id", _imageIndex);
                command.Parameters.AddWithValue("@FileName", _fileName);

                return command;
            }
        }

        public bool IsTransactioned
        {
            get { return true; }
        }
    }
}
