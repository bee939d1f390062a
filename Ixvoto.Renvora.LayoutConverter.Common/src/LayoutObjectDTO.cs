/*
 * Copies the columns the converter needs from one LayoutObjects reader row into settable
 * properties. Values are read once in the constructor and the properties never touch the reader
 * again, so the object stays usable after the reader moves on or closes.
 */
using System.Data.SqlClient;

namespace Ixvoto.Renvora.LayoutConverter.Common
{
    public class LayoutObjectDTO
    {
        /// <summary>
        /// Ordinals index the SELECT * column order from LoadObjects; reordering or inserting table
        /// columns would point these at other data.
        /// </summary>
        private const int COLUMNS_OBJECTTYPE = 2;
        private const int COLUMNS_IMAGEINDEX = 16;
        private const int COLUMNS_CAPTION = 17;
        private const int COLUMNS_FUNCTIONCODE = 18;
        private const int COLUMNS_OBJECTID = 1;
        private const int COLUMNS_RESOURCEID = 4;
        private const int COLUMNS_UNIT = 15;

        private short _imageIndex;
        private string _fileName;
        private short _objectType;
        private short _functionCode;
        private short _objectID;
        private int _resourceID;
        private string _unit;

        /// <summary>
        /// Each typed getter needs the exact SQL type: GetInt16 on an int column throws
        /// InvalidCastException, and a NULL value throws instead of yielding a default.
        /// </summary>
        public LayoutObjectDTO(SqlDataReader reader)
        {
            _imageIndex = reader.GetInt16(COLUMNS_IMAGEINDEX);
            // Caption is stored as FileName; UpdateFunctionCode matches on that same column.
            _fileName = reader.GetString(COLUMNS_CAPTION);
            _objectType = reader.GetInt16(COLUMNS_OBJECTTYPE);
            _functionCode = reader.GetInt16(COLUMNS_FUNCTIONCODE);
            _objectID = reader.GetInt16(COLUMNS_OBJECTID);
            // ResourceID is the only int read here; the other numeric columns are read as
            // smallint.
            _resourceID = reader.GetInt32(COLUMNS_RESOURCEID);
            _unit = reader.GetString(COLUMNS_UNIT);
        }

        public short ImageIndex
        {
            get
            {
                return _imageIndex;
            }
            set
            {
                _imageIndex = value;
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

        public short ObjectType
        {
            get
            {
                return _objectType;
            }
            set
            {
                _objectType = value;
            }
        }

        public short FunctionCode
        {
            get
            {
                return _functionCode;
            }
            set
            {
                _functionCode = value;
            }
        }

        public short ObjectID
        {
            get
            {
                return _objectID;
            }
            set
            {
                _objectID = value;
            }
        }

        public int ResourceID
        {
            get
            {
                return _resourceID;
            }
            set
            {
                _resourceID = value;
            }
        }

        public string Unit
        {
            get
            {
                return _unit;
            }
            set
            {
                _unit = value;
            }
        }
    }
}
