/*
 * Holds one LayoutImages row decoded into an Image and picks, from its status, the dumper that
 * later writes it out. The constructor reads a positioned reader row, decodes the bytes by file
 * extension and binds a dumper; DumpToFileSystem and WriteToDB just forward to that dumper.
 */
using System.Data.SqlClient;
using System.Drawing;
using System.IO;

using Ixvoto.Renvora.LayoutConverter.Common.ImageStreamConverters;
using Ixvoto.Renvora.LayoutConverter.Common.Interfaces;
using Ixvoto.Renvora.LayoutConverter.Common.Operations.Dumpers;

namespace Ixvoto.Renvora.LayoutConverter.Common
{
    public class LayoutImage
    {
        /// <summary>
        /// Ordinals follow the LayoutImages column order, the same order InsertImage writes and
        /// SELECT * returns.
        /// </summary>
        private const int COLUMNS_ID = 0;
        private const int COLUMNS_STATUS = 1;
        private const int COLUMNS_IMAGE = 2;
        private const int COLUMNS_FILENAME = 3;
        
        private int _id;
        private short _status;
        private Image _image;
        private string _fileName;
        private IDumper _dumper;
        
        public int Id
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
            }
        }
        
        public short Status
        {
            get
            {
                return _status;
            }
            set
            {
                _status = value;
            }
        }
        
        public Image Image
        {
            get
            {
                return _image;
            }
            set
            {
                _image = value;
            }
        }
        
        public string FileName
        {
            get
            {
                return _fileName;
            }
            set
            {
                _fileName = value;
            }
        }

        /// <summary>
        /// The reader must already be positioned on a row; a NULL in any column makes the typed
        /// getters throw.
        /// </summary>
        public LayoutImage(SqlDataReader reader)
        {
            _id = reader.GetInt32(COLUMNS_ID);
            _status = reader.GetInt16(COLUMNS_STATUS);
            _fileName = reader.GetString(COLUMNS_FILENAME);
            // The file name is read first because the decoder is chosen from its extension.
            _image = ImageDataConverter.Convert(_fileName, new MemoryStream(reader.GetSqlBinary(COLUMNS_IMAGE).Value));

            // Status 0 selects the button dumper, 1 and 2 share the dynamic path, 3 uses the
            // static path; the paths are read from Params now, so they must be set before any row
            // is loaded.
            if(_status == 0)
            {
                _dumper = new ButtonDumper(Params.BUTTONS_PATH, Params.STATIC_PICTURES_PATH);
            }

            if(_status == 1)
            {
                _dumper = new OffDumper(Params.DYNAMIC_PICTURES_PATH);
            }

            if (_status == 2)
            {
                _dumper = new OnDumper(Params.DYNAMIC_PICTURES_PATH);
            }

            if(_status == 3)
            {
                _dumper = new StaticDumper(Params.STATIC_PICTURES_PATH);
            }

            // Any other status, e.g. 7, falls to FakeDumper, which only logs.
            if(_dumper == null)
            {
                _dumper = new FakeDumper();
            }
        }

        public void DumpToFileSystem()
        {
            _dumper.DumpToFileSystem(this);
        }

        public void WriteToDB()
        {
            _dumper.WriteRowToDB(_id, _fileName);
        }
    }
}
