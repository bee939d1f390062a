/*
 * Holds the public compile-time constants used across data acquisition: sentinel ids, byte and
 * word masks, shift amounts and positional multipliers, single characters and strings for building
 * or parsing text, format patterns and extensions for driver file names, and the opening and
 * closing tokens of RCDP expressions. Every member except one is const, so its value is copied
 * into each assembly that reads it when that assembly is compiled. Changing a value here therefore
 * reaches other assemblies only once they are rebuilt. DUMMY_RESOURCE_TYPE_CODE_INDEX is static
 * readonly and is read at run time instead.
 */
using System;
using Ixvoto.BusinessObjects;

namespace Ixvoto.DataAcquisition.Common
{
    public static class Consts
    {
        // -------------------- CONSTANTS

        #region MISCELLANEOUS

        // well known ids
        public const ushort ControllerResourceInvalidID = UInt16.MaxValue;
        /// <summary>
        /// All four id sentinels here equal UInt16.MaxValue (65535), so an invalid id and a
        /// not-numbered id compare equal, and a test against either constant matches both.
        /// </summary>
        public const ushort ControllerResourceNotNumbered = UInt16.MaxValue;
        public const ushort ControllerParameterInvalidID = UInt16.MaxValue;
        public const ushort ControllerParameterNotNumbered = UInt16.MaxValue;        
        
        // name-related constants
        public const ushort ParameterGroupInvalidID = UInt16.MaxValue;

        #endregion

        #region BOOLEAN CONSTANTS

        public const bool BOOLEAN_HAS_SIGN = true;
        public const bool BOOLEAN_HASNT_SIGN = false;

        #endregion
        
        #region STANDARD INTEGER CONSTANTS

        /// <summary>
        /// The byte masks form complementary pairs: 0x03 and 0xFC split the two low bits from the
        /// rest, 0x3F and 0xC0 split the low six bits from the top two, and 0x7F and 0x80 split off
        /// the top bit.
        /// </summary>
        public const byte BYTE_H00 = 0x00;
        public const byte BYTE_H01 = 0x01;
        public const byte BYTE_H03 = 0x03;
        public const byte BYTE_H3F = 0x3F;
        public const byte BYTE_H7F = 0x7F;
        public const byte BYTE_H80 = 0x80;
        public const byte BYTE_HC0 = 0xC0;
        public const byte BYTE_HFC = 0xFC;
        public const byte BYTE_HFF = 0xFF;

        /// <summary>
        /// These split a 16-bit word into its bytes: 0x1234 &amp; 0xFF00 gives 0x1200, which
        /// becomes 0x12 after a shift right by SHIFT_ONE_BYTE, while 0x1234 &amp; 0x00FF gives
        /// 0x34.
        /// </summary>
        public const UInt16 UINT16_HFF00 = 0xFF00;
        public const UInt16 UINT16_H00FF = 0x00FF;
        public const UInt16 UINT16_ZERO = 0;

        /// <summary>
        /// The lane masks exist in both int and uint so a mask can match the operand's type;
        /// 0xFF000000 exists only as a uint because it exceeds int.MaxValue.
        /// </summary>
        public const int INT32_H000000FF = 0x000000FF;
        public const int INT32_H0000FF00 = 0x0000FF00;
        public const int INT32_H00FF0000 = 0x00FF0000;
        public const int INT32_ZERO = 0;
        public const int INT32_ONE = 1;
        public const int INT32_TWO = 2;

        public const int INT32_8 = 8;
        public const int INT32_16 = 16;
        public const int INT32_32 = 32;
        public const int INT32_64 = 64;
        public const int INT32_BASE10 = 10;

        public const UInt32 UINT32_ZERO = 0;
        public const UInt32 UINT32_10 = 10;
        public const UInt32 UINT32_H0000000F = 0x0000000F;

        public const UInt32 UINT32_H000000FF = 0x000000FF;
        public const UInt32 UINT32_H0000FF00 = 0x0000FF00;
        public const UInt32 UINT32_H00FF0000 = 0x00FF0000;
        public const UInt32 UINT32_HFF000000 = 0xFF000000;

        public const UInt32 UINT32_8 = 8;

        /// <summary>
        /// 255 is the largest value a byte holds, so a uint above this bound does not fit in one
        /// byte.
        /// </summary>
        public const UInt32 UINT32_BYTE_BOUND = 255;

        #endregion

        #region SHIFT AMOUNTS

        public const int SHIFT_ONE_BIT = 1;
        public const int SHIFT_TWO_BIT = 2;
        /// <summary>
        /// Combined with BYTE_HC0, this extracts the two top bits of a byte: (0xD5 &amp; 0xC0)
        /// &gt;&gt; 6 = 0xC0 &gt;&gt; 6 = 3.
        /// </summary>
        public const int SHIFT_SIX_BIT = 6;

        public const int SHIFT_ONE_BYTE = 8;
        public const int SHIFT_TWO_BYTE = 16;

        /// <summary>
        /// Each base is the multiplier equal to a left shift: 16 = 1 &lt;&lt; 4, 256 = 1 &lt;&lt; 8
        /// and 65536 = 1 &lt;&lt; 16. For example, 0x12 * 256 + 0x34 builds 0x1234, the same as
        /// (0x12 &lt;&lt; 8) | 0x34.
        /// </summary>
        public const int BASE_HALF_BYTE = 16;
        public const int BASE_ONE_BYTE = 256;
        public const int BASE_TWO_BYTE = 65536;

        /// <summary>
        /// Decimal versions of the bases let byte weights be applied in decimal arithmetic, e.g.
        /// 0x12 * 256M + 0x34 = 4660M.
        /// </summary>
        public const decimal DECIMAL_ZERO = 0M;
        public const decimal DECIMAL_ONE = 1M;
        public const decimal DECIMAL_BASE16 = 16M;
        public const decimal DECIMAL_BASE256 = 256M;

        #endregion

        #region STANDARD RETURN VALUES

        /// <summary>
        /// These follow the sign convention of IComparable.CompareTo: positive, negative or zero.
        /// </summary>
        public const int COMPARE_RETURN_GREATER = 1;
        public const int COMPARE_RETURN_LESSER = -1;
        public const int COMPARE_RETURN_EQUALS = 0;

        #endregion

        #region CHARACTERS

        /// <summary>
        /// 'A' to 'F' and 'a' to 'f' are the ends of the letter-digit range of hexadecimal text, in
        /// upper and lower case.
        /// </summary>
        public const char CHAR_A = 'A';
        public const char CHAR_a = 'a';
        public const char CHAR_F = 'F';
        public const char CHAR_f = 'f';
        public const char CHAR_COMMA = ',';
        public const char CHAR_SEMICOLON = ';';
        /// <summary>
        /// This is a single backslash character; it must be escaped because a lone backslash starts
        /// an escape sequence in a C# char literal.
        /// </summary>
        public const char CHAR_PATH_SLASH = '\\';
        public const char CHAR_ROUND_BRACKET_OPEN = '(';
        public const char CHAR_ROUND_BRACKET_CLOSE = ')';
        public const char CHAR_CURLY_BRACKET_OPEN = '{';
        public const char CHAR_CURLY_BRACKET_CLOSE = '}';
        public const char CHAR_EQUALS = '=';
        public const char CHAR_AMPERSAND = '&';

        #endregion

        #region STRINGS

        public const string EMPTY_STRING = "";
        public const string STRING_ROUND_BRACKET_OPEN = "(";
        public const string STRING_ROUND_BRACKET_CLOSE = ")";
        public const string STRING_CURLY_BRACKET_OPEN = "{";
        public const string STRING_CURLY_BRACKET_CLOSE = "}";
        public const string STRING_COMMA = ",";
        public const string STRING_PLUS = "+";
        public const string STRING_MINUS = "-";

        public const string STRING_B = "B";
        public const string STRING_b = "b";

        public const string STRING_H = "H";
        public const string STRING_h = "h";

        public const string STRING_0x = "0x";

        public const string STRING_ZERO = "0";

        public const string STRING_SINGLE_SPACE = " ";

        #endregion

        #region FORMATS

        public const string DRIVER_NAME_SEED = "TCD";
        /// <summary>
        /// These are string.Format patterns. With the D4 specifier, 7 becomes "F0007" and 12345
        /// stays "F12345"; DRIVER_NAME_MODEL inserts its argument unpadded.
        /// </summary>
        public const string DRIVER_NAME_MASK = "F{0:D4}";
        public const string DRIVER_NAME_MODEL = "P{0}";
        public const string DRIVER_NAME_MULTIPLE_COMPATIBILITY = "X";
        public const string DRIVER_NAME_MICRONET_PROTOCOL = "u";
        public const string DRIVER_NAME_MODBUS_PROTOCOL = "M";

        public const string DRIVER_BINARY_EXTENSION = ".bin";
        public const string DRIVER_XML_EXTENSION = ".xml";

        #endregion

        #region NETWORK NAMING RELATED

        /// <summary>
        /// The text of DRIVER_XML_EXTENSION forms the tail of this one, so any name ending in
        /// .NetworkNaming.xml also ends in .xml.
        /// </summary>
        public const string NETWORK_NAMING_EXTENSION = ".NetworkNaming.xml";

        #endregion
        
        #region RCDP RELATED STRINGS

        /// <summary>
        /// The concatenations are folded at compile time, so each token is still one const string.
        /// Tokens come in OPEN and CLOSE pairs; only the extract-data and ignore-bytes tokens open
        /// a parenthesis, which their CLOSE member closes with ')'.
        /// </summary>
        public const string RCDP_MICRONET_TARGET_OPEN = "U" + "T" + "A";
        public const string RCDP_MICRONET_TARGET_CLOSE = "";
        public const string RCDP_MODBUS_TARGET_OPEN = "M" + "T" + "A";
        public const string RCDP_MODBUS_TARGET_CLOSE = "";
        public const string RCDP_MICRONET_SOURCE_OPEN = "U" + "S" + "A";
        public const string RCDP_MICRONET_SOURCE_CLOSE = "";
        public const string RCDP_MICRONET_LENGTH_OPEN = "U" + "L" + "E";
        public const string RCDP_MICRONET_LENGTH_CLOSE = "";
        public const string RCDP_EXTRACT_DATA_OPEN = "X" + "D" + "(";
        public const string RCDP_EXTRACT_DATA_CLOSE = ")";
        public const string RCDP_IGNORE_BYTES_OPEN = "X" + "I" + "(";
        public const string RCDP_IGNORE_BYTES_CLOSE = ")";
        public const string RCDP_IGNORE_LENGTH_OPEN = "I" + "L";
        public const string RCDP_IGNORE_LENGTH_CLOSE = "";
        public const string RCDP_MICRONET_CRC_OPEN = "U" + "C" + "R" + "C" + "2";
        public const string RCDP_MICRONET_CRC_CLOSE = "";
        public const string RCDP_MODBUS_CRC_OPEN = "M" + "C" + "R" + "C" + "2";
        public const string RCDP_MODBUS_CRC_CLOSE = "";

        #endregion

        #region DICTIONARY CONSTANTS

        public const int DICTIONARY_PREALLOCATION_RATIO = 2;

        #endregion

        #region AUX CONSTANTS

        public const int VALUE_FOR_ACCESS_CLASS_NOT_AVAILABLE = -1;
        public const int VALUE_FOR_ACCESS_CLASS_IN_SIMPLIFIED_MODEL = 100;

        /// <summary>
        /// This field holds null, so any member access on it throws NullReferenceException.
        /// </summary>
        public static readonly TypeCodeIndex DUMMY_RESOURCE_TYPE_CODE_INDEX = null;
        public const int DUMMY_NETWORK_ID = 0;
        /// <summary>
        /// This eight-character code begins with DUMMY_RESOURCE_LABEL.
        /// </summary>
        public const string DUMMY_RESOURCE_TYPE_CODE = "DUM00000";
        public const string DUMMY_RESOURCE_LABEL = "DUM";

        #endregion
    }
}
