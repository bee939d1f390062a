/*
 * Wraps one parameterised insert into LayoutImages. The constructor captures id, status, file name
 * and image bytes, and each read of Query binds them to a fresh SqlCommand that SQLManager then
 * connects and runs inside a transaction.
 */
using Ixvoto.Renvora.LayoutConverter.Common.Interfaces;
using System.Data.SqlClient;

namespace Ixvoto.Renvora.LayoutConverter.Common.Commands
{
    public class InsertImage : ISQLCommand
    {
        private const string QUERY_TEMPLATE = @"INSERT INTO LayoutImages 
            (ID_IMAGE,
             ImageStatus,
             ImageBmp,
             ImageName)
             VALUES
            (@Id,
             @Status,
             @Image,
             @FileName)";

        private int _id;
        private short _status;
        private string _fileName;
        private byte[] _image;

        /// <summary>
        /// Stores a one-byte array in ImageBmp instead of image data; ButtonDumper and StaticDumper
        /// both use this form, since their pixels go to a file.
        /// </summary>
        public InsertImage(int id, short status, string fileName)
            : this(id, status, fileName, new byte[1])
        {

        } 

        public InsertImage(int id, short status, string fileName, byte[] image)
        {
            _id = id;
            _status = status;
            _fileName = fileName;
            _image = image;
        }

        public SqlCommand Query
        {
            get
            {
                // A new command per read means no connection or transaction state carries over
                // between executions.
                var command = new SqlCommand(QUERY_TEMPLATE); 
                command.Parameters.AddWithValue("@Id", _id);
                command.Parameters.AddWithValue("@Status", _status);
                command.Parameters.AddWithValue("@Image", _image);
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
