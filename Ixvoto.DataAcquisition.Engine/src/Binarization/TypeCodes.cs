using System;
using System.Collections.Generic;
using System.IO.Ports;
using Ixvoto.Constants;
using Ixvoto.DataAcquisition.Common;
using Ixvoto.DataAcquisition.Common.Interfaces;

namespace Ixvoto.DataAcquisition.Engine.Binarization
{
    /// <summary>
    /// Constants class to hold the type codes for the serialization interfaces.
    /// </summary>
    public class TypeCodes
    {
        /// <summary>
        /// Type code to indicate that a null object was serialized.
        /// </summary>
        public const uint NULL_OBJECT = 0;

        //********************************
        // ranges from 0 to 99 for simple types
        //********************************
        /// <summary>
        /// Type code to indicate that a C# int is serialized.
        /// </summary>
        [ArchiveBasicType(typeof(int))]
        public const uint INT_32 = 1;

        /// <summary>
        /// Type code to indicate that a C# uint is serialized.
        /// </summary>
        [ArchiveBasicType(typeof(uint))]
        public const uint UINT_32 = 2;

        /// <summary>
        /// Type code to indicate that a C# string is serialized.
        /// </summary>
        [ArchiveBasicType(typeof(string))]
        public const uint STRING = 3;

        /// <summary>
        /// Type code to indicate that a C# char is serialized.
        /// </summary>
        [ArchiveBasicType(typeof(char))]
        public const uint CHAR = 4;

        /// <summary>
        /// Type code to indicate that a C# byte is serialized.
        /// </summary>
        [ArchiveBasicType(typeof(byte))]
        public const uint BYTE = 5;

        /// <summary>
        /// Type code to indicate that a C# Type is serialized
        /// </summary>
        [ArchiveBasicType(typeof(Type))]
        public const uint TYPE = 6;

        /// <summary>
        /// Type code to indicate that a C# object is serialized.
        /// </summary>
        [ArchiveBasicType(typeof(object))]
        public const uint OBJECT = 7;

        /// <summary>
        /// Type code to indicate that a C# bool is serialized.
        /// </summary>
        [ArchiveBasicType(typeof(bool))]
        public const uint BOOLEAN = 8;

        /// <summary>
        /// Type code to indicate that a C# Guid is serialized.
        /// </summary>
        [ArchiveBasicType(typeof(Guid))]
        public const uint GUID = 9;

        /// <summary>
        /// Type code to indicate that a C# sbyte is serialized.
        /// </summary>
        [ArchiveBasicType(typeof(sbyte))]
        public const uint SBYTE = 10;

        /// <summary>
        /// Type code to indicate that a C# UInt16 is serialized.
        /// </summary>
        [ArchiveBasicType(typeof(UInt16))]
        public const uint UINT16 = 11;

        /// <summary>
        /// Type code to indicate that a C# long is serialized.
        /// </summary>
        [ArchiveBasicType(typeof(long))]
        public const uint INT64 = 12;

        /// <summary>
        /// Type code to indicate that a C# ulong is serialized.
        /// </summary>
        [ArchiveBasicType(typeof(ulong))]
        public const uint UINT64 = 13;

        /// <summary>
        /// Type code to indicate that a C# int[] is serialized.
        /// </summary>
        [ArchiveBasicType(typeof(int[]))]
        public const uint INT32_SINGLE_ARRAY = 101;

        /// <summary>
        /// Type code to indicate that a C# uint[] is serialized.
        /// </summary>
        [ArchiveBasicType(typeof(uint[]))]
        public const uint UNSIGNED_INT32_SINGLE_ARRAY = 102;

        /// <summary>
        /// Type code to indicate that a C# char[] is serialized.
        /// </summary>
        [ArchiveBasicType(typeof(char[]))]
        public const UInt32 CHAR_SINGLE_ARRAY = 104;

        /// <summary>
        /// Type code to indicate that a C# byte[] is serialized.
        /// </summary>
        [ArchiveBasicType(typeof(byte[]))]
        public const UInt32 BYTE_SINGLE_ARRAY = 105;

        /// <summary>
        /// Type code to indicate that a C# object[] is serialized.
        /// </summary>
        [ArchiveBasicType(typeof(object[]))]
        public const uint OBJECT_SINGLE_ARRAY = 107;

        /// <summary>
        /// Type code to indicate that a C# string[] is serialized.
        /// </summary>
        [ArchiveBasicType(typeof(string[]))]
        public const uint STRING_SINGLE_ARRAY = 108;

        /// <summary>
        /// Type code to indicate that a C# byte[,] is serialized.
        /// </summary>
        [ArchiveBasicType(typeof(byte[,]))]
        public const UInt32 BYTE_DOUBLE_ARRAY = 205;

        /// <summary>
        /// Type code to indicate that a C# object[,] is serialized.
        /// </summary>
        [ArchiveBasicType(typeof(object[,]))]
        public const uint OBJECT_DOUBLE_ARRAY = 207;

        /// <summary>
        /// Type code to indicate that a C# List&lt;int&gt; is serialized.
        /// </summary>
        [ArchiveBasicType(typeof(List<int>))]
        public const UInt32 LIST_INT32 = 1001;

        /// <summary>
        /// Type code to indicate that a C# List&lt;string&gt; is serialized.
        /// </summary>
        [ArchiveBasicType(typeof(List<string>))]
        public const UInt32 LIST_STRING = 1003;

        /// <summary>
        /// Type code to indicate that a C# List&lt;char&gt; is serialized.
        /// </summary>
        [ArchiveBasicType(typeof(List<char>))]
        public const UInt32 LIST_CHAR = 1004;

        /// <summary>
        /// Type code to indicate that a C# List&lt;byte&gt; is serialized.
        /// </summary>
        [ArchiveBasicType(typeof(List<byte>))]
        public const uint LIST_BYTE = 1005;

        /// <summary>
        /// Type code to indicate that a C# List&lt;UInt16&gt; is serialized.
        /// </summary>
        [ArchiveBasicType(typeof(List<UInt16>))]
        public const UInt32 LIST_UINT16 = 1011;

        /// <summary>
        /// Type code to indicate that a C# Dictionary&lt;int, char&gt; is serialized
        /// </summary>
        [ArchiveBasicType(typeof(Dictionary<int, char>))]
        public const uint Dictionary_Int32_Char = 2104;

        /// <summary>
        /// Type code to indicate that the resource type is binarized.
        /// </summary>
        [ArchiveBasicType(typeof(ResourceType))]
        public const UInt32 RESOURCE_TYPE = 5000;

        /// <summary>
        /// Type code to indicate that a network protocol is serialized.
        /// </summary>
        [ArchiveBasicType(typeof(NetworkProtocol))]
        public const UInt32 NETWORK_PROTOCOL = 5001;

        /// <summary>
        /// Type code to indicate that a serial port parity is serialized.
        /// </summary>
        [ArchiveBasicType(typeof(Parity))]
        public const uint PARITY = 5002;

        /// <summary>
        /// Type code to indicate that serial port stop bits are serialized.
        /// </summary>
        [ArchiveBasicType(typeof(StopBits))]
        public const UInt32 STOP_BITS = 5003;

        /// <summary>
        /// Type code to indicate that a value status is serialized.
        /// </summary>
        [ArchiveBasicType(typeof(ValueStatus))]
        public const uint VALUE_STATUS = 5004;

        /// <summary>
        /// Type code used for serializing network detection settings (see class DetectionInfo).
        /// </summary>
        [ArchiveBasicType(typeof(DetectionInfo))]
        public const uint DETECTION_INFO = 5005;

        /// <summary>
        /// Type code to indicate that the resource category is binarized.
        /// </summary>
        [ArchiveBasicType(typeof(ResourceCategory))]
        public const UInt32 RESOURCE_CATEGORY = 5006;

        /// <summary>
        /// Type code to indicate that the typeCodeIndexType is binarized
        /// </summary>
        [ArchiveBasicType(typeof(TypeCodeIndexType))]
        public const UInt32 TYPE_CODE_INDEX_TYPE = 5007;

        /// <summary>
        /// Type code to indicate that a Tool is binarized
        /// </summary>
        [ArchiveBasicType(typeof(Tool))]
        public const UInt32 TOOL = 5008;

        //********************************
        // ranges from 9000 to 9999 for data-related interfaces
        //********************************
        /// <summary>
        /// Type code used for serializing / unserializing values in a DeviceWorkspace
        /// </summary>
        public const UInt32 DATA_VALUE = 9000;

        /// <summary>
        /// Type code used for serializing / unserializing boolean values in a DeviceWorkspace
        /// </summary>
        public const UInt32 BOOLEAN_DATA_VALUE = 9001;

        /// <summary>
        /// Type code used for serializing / unserializing numeric values in a DeviceWorkspace
        /// </summary>
        public const UInt32 NUMERIC_DATA_VALUE = 9002;

        /// <summary>
        /// Type code used for serializing / unserializing string values in a DeviceWorkspace
        /// </summary>
        public const UInt32 STRING_DATA_VALUE = 9003;

        /// <summary>
        /// Type code used for serializing / unserializing time values in a DeviceWorkspace
        /// </summary>
        public const uint TIME_DATA_VALUE = 9011;

        /// <summary>
        /// Type code for serializing and unserializing byte sequences
        /// </summary>
        public const uint BYTE_SEQUENCE_DATA_VALUE = 9012;

        /// <summary>
        /// Type code for serializing and unserializing blackboards
        /// </summary>
        public const uint BLACKBOARD = 9004;

        /// <summary>
        /// Type code for serializing and unserializing blackboard binarization items.
        /// </summary>
        public const uint BLACKBOARD_BINARIZATION_ITEM = 9005;

        /// <summary>
        /// Type code for serializing and unserializing blackboard binarization items in a list.
        /// </summary>
        public const uint BLACKBOARD_BINARIZATION_LIST = 9006;

        /// <summary>
        /// Type code representing a DataValue to blackboard serializer.
        /// </summary>
        public const uint DATA_VALUE_BLACKBOARD_SERIALIZER = 9007;

        /// <summary>
        /// Type code used for serializing / unserializing values in a DeviceWorkspace
        /// </summary>
        public const uint RESOURCE_DATA_VALUE = 9008;

        /// <summary>
        /// Type code used for serializing / unserializing size information about NumericDataValues.
        /// </summary>
        public const uint NUMERIC_DATA_VALUE_BINARY_SIZE = 9009;

        /// <summary>
        /// Type code used for serializing / unserializing the encoding of NumericDataValues
        /// </summary>
        public const uint NUMERIC_ENCODING = 9010;

        /// <summary>
        /// Type code used for serializing / unserializing value collections in a DeviceWorkspace
        /// </summary>
        public const uint DATA_VALUE_SINGLE_ARRAY = 9100;

        /// <summary>
        /// Type code used for serializing / unserializing numeric value collections in a DeviceWorkspace
        /// </summary>
        public const uint NUMERIC_DATA_VALUE_SINGLE_ARRAY = 9102;

        /// <summary>
        /// Type code used for serializing a SerializableDictionary&lt;NumericDataValue, string&gt;.
        /// </summary>
        public const uint SERDICTIONARY_NUMERICDATAVALUE_STRING = 9202;

        //********************************
        // ranges from 10000 to 10999 for memory maps related interfaces
        //********************************
        /// <summary>
        /// Type code used for serializing / unserializing memory map access coordinates.
        /// </summary>
        public const uint ACCESS_COORDINATES = 10000;

        /// <summary>
        /// Type code used for serializing / unserializing memory maps
        /// </summary>
        public const uint MEMORY_MAP = 10001;

        /// <summary>
        /// Type code used for serializing / unserializing basic memory map location keys.
        /// </summary>
        public const uint MEMORY_MAP_LOCATION_KEY = 10010;

        /// <summary>
        /// Type code used for serializing / unserializing physical memory map location keys.
        /// </summary>
        public const uint REAL_MEMORY_MAP_LOCATION_KEY = 10011;

        /// <summary>
        /// Type code used for serializing / unserializing logical memory map location keys.
        /// </summary>
        public const uint VIRTUAL_MEMORY_MAP_LOCATION_KEY = 10012;

        /// <summary>
        /// Type code used for serializing / unserializing basic memory map values.
        /// </summary>
        public const uint MEMORY_MAP_LOCATION = 10020;

		/// <summary>
		/// Indicate what the endian strategy should produce
		/// </summary>
		public const uint ENDIAN_STRATEGY=10021;
		
        /// <summary>
        /// Type code used for serializing / unserializing dictionaries with memory map location keys and values.
        /// </summary>
        public const uint SERDICTIONARY_MEMORY_MAP_LOCATION_KEY_MEMORY_MAP_LOCATION = 10100;

        //******************************
        // ranges from 11000 to 11999 for memory address related interfaces
        //*****************************
        /// <summary>
        /// Type code used for serializing/unserializing memory addresses.
        /// </summary>
        public const uint MEMORY_ADDRESS = 11000;

        /// <summary>
        /// Type code used for serializing / unserializing physical memory addresses.
        /// </summary>
        public const uint PHYSICAL_ADDRESS = 11001;

        /// <summary>
        /// Type code used for serializing / unserializing logical memory addresses (core).
        /// </summary>
        public const uint LOGICAL_ADDRESS_CORE = 11002;

        /// <summary>
        /// Type code used for serializing / unserializing logical memory addresses.
        /// </summary>
        public const uint LOGICAL_ADDRESS = 11003;

        /// <summary>
        /// Type code used for serializing/unserializing driver OS address.
        /// </summary>
        public const uint DRVOS_ADDRESS = 11004;

        /// <summary>
        /// Type code used for serializing/unserializing register addresses. 
        /// </summary>
        public const uint REGISTER_ADDRESS = 11005;

        /// <summary>
        /// Type code used for serializing / unserializing modbus register addresses. 
        /// </summary>
        public const uint MODBUS_REGISTER_ADDRESS = 11006;

        /// <summary>
        /// Type code used for serializing/unserializing modbus register address H06H03.
        /// </summary>
        public const uint MODBUS_H06H03_REGISTER_ADDRESS = 11007;

        /// <summary>
        /// Type code used for serializing/unserializing modbus register address H10H03.
        /// </summary>
        public const uint MODBUS_REGISTER_ADDRESS_H10H03 = 11008;

        /// <summary>
        /// Type code used for serializing/unserializing virtual memory addresses.
        /// </summary>
        public const uint VIRTUAL_MEMORY_ADDRESS = 11009;

        /// <summary>
        /// Type code used for serializing/unserializing read only virtual memory addresses.
        /// </summary>
        public const uint READ_ONLY_VIRTUAL_MEMORY_ADDRESS = 11010;
        
        /// <summary>
        /// Type code used for serializing/unserializing write only virtual memory addresses.
        /// </summary>
        public const uint WRITE_ONLY_VIRTUAL_MEMORY_ADDRESS = 11011;

        /// <summary>
        /// Type code used for serializing/unserializing record memory addresses.
        /// </summary>
        public const uint RECORD_MEMORY_ADDRESS = 11012;

        /// <summary>
        /// Type code used for serializing/unserializing modbus register address H04.
        /// </summary>
        public const uint MODBUS_REGISTER_ADDRESS_H04 = 11013;

        /// <summary>
        /// Type code used for serializing/unserializing modbus orthodox register address H04.
        /// </summary>
        public const uint MODBUS_ORTHODOX_H04_REGISTER_ADDRESS = 11014;

        /// <summary>
        /// Type code used for serializing/unserializing modbus workaround register address H16H03.
        /// </summary>
        public const uint MODBUS_WORKAROUND_H16H03_REGISTER_ADDRESS = 11015;

        /// <summary>
        /// Type code used for serializing/unserializing a modbus boolean address. 
        /// </summary>
        public const uint MODBUS_BOOLEAN_ADDRESS = 11016;

        /// <summary>
        /// Type code used for serializing/unserializing a modbus discrete input address.
        /// </summary>
        public const uint MODBUS_DISCRETE_INPUT_ADDRESS = 11017;

        /// <summary>
        /// Type code used for serializing/unserializing a modbus coil address H05H01.
        /// </summary>
        public const uint MODBUS_COIL_ADDRESS_H05H01 = 11018;

        /// <summary>
        /// Type code used for serializing/unserializing a modbus coil address H0FH01.
        /// </summary>
        public const uint MODBUS_COIL_ADDRESS_H0FH01 = 11019;

        /// <summary>
        /// Type code used for serializing/unserializing multi-modal memory addresses.
        /// </summary>
        public const uint MULTI_LOGICAL_ADDRESS = 11020;

        //******************************
        // ranges from 15000 to 15999 for workflow related interfaces
        //******************************
        /// <summary>
        /// Type code used for serializing / unserializing a workflow condition.
        /// </summary>
        public const uint CONDITION = 15000;

        /// <summary>
        /// Type code used for serializing / unserializing a list of workflow conditions.
        /// </summary>
        public const uint LIST_ECONDITION = 15001;

        /// <summary>
        /// Type code used for serializing / unserializing a workflow program.
        /// </summary>
        public const uint EPROGRAM = 15010;

        /// <summary>
        /// Type code used for serializing / unserializing a RPN item.
        /// </summary>
        public const uint RPN_ITEM = 15100;

        /// <summary>
        /// Type code used for serializing / unserializing a RPN operator.
        /// </summary>
        public const uint RPN_OPERATOR = 15200;

        /// <summary>
        /// Type code used for serializing / unserializing a RPN "access coordinates" operator.
        /// </summary>
        public const uint RPN_OPERATOR_ACCESS_COORDINATES = 15201;

        /// <summary>
        /// Type code used for serializing / unserializing a RPN "and" operator.
        /// </summary>
        public const uint RPN_OPERATOR_AND = 15202;

        /// <summary>
        /// Type code used for serializing / unserializing a RPN "equals" operator.
        /// </summary>
        public const uint RPN_OPERATOR_EQUALS = 15203;

        /// <summary>
        /// Type code used for serializing / unserializing a RPN "greater than" operator.
        /// </summary>
        public const uint RPN_OPERATOR_GREATER_THAN = 15204;

        /// <summary>
        /// Type code used for serializing / unserializing a RPN "less than" operator.
        /// </summary>
        public const uint RPN_OPERATOR_LESS_THAN = 15205;

        /// <summary>
        /// Type code used for serializing / unserializing a RPN "lookup" operator.
        /// </summary>
        public const uint RPN_OPERATOR_LOOKUP = 15206;

        /// <summary>
        /// Type code used for serializing/unserializing a RPN "model" operator.
        /// </summary>
        public const uint RPN_OPERATOR_MODEL = 15207;

        /// <summary>
        /// Type code used for serializing/unserializing a RPN "not" operator.
        /// </summary>
        public const uint RPN_OPERATOR_NOT = 15208;

        /// <summary>
        /// Type code used for serializing/unserializing a RPN "or" operator.
        /// </summary>
        public const uint RPN_OPERATOR_OR = 15209;

        /// <summary>
        /// Type code used for serializing / unserializing a RPN "physical access coordinates" operator.
        /// </summary>
        public const uint RPN_OPERATOR_PHYSICAL_ACCESS_COORDINATES = 15210;

        /// <summary>
        /// Type code used for serializing/unserializing a RPN "xor" operator.
        /// </summary>
        public const uint RPN_OPERATOR_XOR = 15211;

        /// <summary>
        /// Type code used for serializing/unserializing a RPN "access coordinates modifier" operator.
        /// </summary>
        public const uint RPN_OPERATOR_ACCESS_COORDINATES_MODIFIER = 15212;

        /// <summary>
        /// Type code used for serializing / unserializing a RPN "logical access coordinates" operator.
        /// </summary>
        public const uint RPN_OPERATOR_LOGICAL_ACCESS_COORDINATES = 15213;

        /// <summary>
        /// Type code used for serializing / unserializing a RPN "DRVOS access coordinates" operator.
        /// </summary>
        public const uint RPN_OPERATOR_DRVOS_ACCESS_COORDINATES = 15214;

        /// <summary>
        /// Type code used for serializing / unserializing a RPN "raw access coordinates" operator.
        /// </summary>
        public const uint RPN_OPERATOR_RAW_ACCESS_COORDINATES = 15215;

        /// <summary>
        /// Type code used for serializing / unserializing a RPN "lookup core" operator.
        /// </summary>
        public const uint RPN_OPERATOR_LOOKUP_CORE = 15216;

        /// <summary>
        /// Type code used for serializing / unserializing a RPN "interpolation" operator.
        /// </summary>
        public const uint RPN_OPERATOR_INTERPOLATION = 15217;

        /// <summary>
        /// Type code used for serializing / unserializing a RPN "force exponent" operator.
        /// </summary>
        public const uint RPN_OPERATOR_FORCE_EXPONENT = 15218;

        /// <summary>
        /// Type code used for serializing / unserializing a RPN "raw read access coordinates" operator.
        /// </summary>
        public const uint RPN_OPERATOR_RAW_READ_ACCESS_COORDINATES = 15219;

        /// <summary>
        /// Type code used for serializing / unserializing a RPN "raw write access coordinates" operator.
        /// </summary>
        public const uint RPN_OPERATOR_RAW_WRITE_ACCESS_COORDINATES = 15220;

        /// <summary>
        /// Type code used for serializing / unserializing a RPN "record access coordinates" operator.
        /// </summary>
        public const uint RPN_OPERATOR_RECORD_ACCESS_COORDINATES = 15221;

        /// <summary>
        /// Type code used for serializing / unserializing a RPN "firmware revision" operator.
        /// </summary>
        public const uint RPN_OPERATOR_FIRMWARE_REVISION = 15222;

        /// <summary>
        /// Type code used for serializing / unserializing a RPN "firmware version" operator.
        /// </summary>
        public const uint RPN_OPERATOR_FIRMWARE_VERSION = 15223;

        /// <summary>
        /// Type code used for serializing / unserializing a RPN "firmware polycarbonate" operator.
        /// </summary>
        public const uint RPN_OPERATOR_FIRMWARE_POLYCARBONATE = 15224;

        /// <summary>
        /// Type code used for serializing / unserializing a RPN "firmware pch" operator.
        /// </summary>
        public const uint RPN_OPERATOR_FIRMWARE_PCH = 15225;

        /// <summary>
        /// Type code used for serializing / unserializing a RPN "device workspace image" operator.
        /// </summary>
        public const uint RPN_OPERATOR_DEVICE_WORKSPACE_IMAGE = 15226;

        /// <summary>
        /// Type code used for serializing / unserializing a RPN "arithmetic" operator.
        /// </summary>
        public const uint RPN_OPERATOR_ADDITION = 15230;

        /// <summary>
        /// Type code used for serializing / unserializing a RPN "arithmetic" operator.
        /// </summary>
        public const uint RPN_OPERATOR_SUBTRACTION = 15231;

        /// <summary>
        /// Type code used for serializing / unserializing a RPN "arithmetic" operator.
        /// </summary>
        public const uint RPN_OPERATOR_MULTIPLICATION = 15232;

        /// <summary>
        /// Type code used for serializing / unserializing a RPN "arithmetic" operator.
        /// </summary>
        public const uint RPN_OPERATOR_DIVISION = 15233;

        /// <summary>
        /// Type code used for serializing / unserializing a RPN generalize "arithmetic" operator.
        /// </summary>
        public const uint RPN_OPERATOR_ARITHMETIC = 15234;

        /// <summary>
        /// Type code used for serializing / unserializing a RPN "unary negation" operator.
        /// </summary>
        public const uint RPN_OPERATOR_NEGATE = 15235;

        /// <summary>
        /// Type code used for serializing / unserializing a RPN cross reference operator.
        /// </summary>
        public const uint RPN_OPERATOR_ACCESS_COORDINATES_CROSS_REFERENCE = 15240;

        /// <summary>
        /// Type code used for serializing / unserializing a RPN self reference operator.
        /// </summary>
        public const uint RPN_OPERATOR_SELF_REFERENCE = 15241;

        /// <summary>
        /// Type code used for serializing / unserializing a RPN client reference operator.
        /// </summary>
        public const uint RPN_OPERATOR_CLIENT_REFERENCE = 15242;

        /// <summary>
        /// Type code used for serializing / unserializing a RPN parameter reference operator.
        /// </summary>
        public const uint RPN_OPERATOR_PARAMETER_REFERENCE = 15243;

        /// <summary>
        /// Type code used for serializing / unserializing a RPN write reference operator.
        /// </summary>
        public const uint RPN_OPERATOR_WRITE_REFERENCE = 15244;

        /// <summary>
		/// Type code used for serializing / unserializing a RPN "TableEwcm900" operator.
        /// </summary>
        public const uint RPN_OPERATOR_EWCM_900_TABLE = 15245;
        
        /// <summary>
		/// Type code used for serializing / unserializing
		/// instances of the <see cref="TypeOfTable"/> enum.
        /// </summary>
        public const uint EWCM_900_TYPE_OF_TABLE = 15246;

        /// <summary>
        /// Type code used for serializing / unserializing a RPN "modbus H03 access coordinate" operator.
        /// </summary>
        public const uint RPN_OPERATOR_MODBUS_H03_ACCESS_COORDINATES = 15250;
        
        /// <summary>
        /// Type code used for serializing / unserializing a RPN "create value" operator.
        /// </summary>
        public const uint RPN_OPERATOR_CREATE_VALUE = 15251;
        
        /// <summary>
        /// Type code used for serializing / unserializing a RPN value.
        /// </summary>
        public const uint RPN_VALUE = 15300;

        /// <summary>
        /// Type code used for serializing / unserializing a RPN write reference variable.
        /// </summary>
        public const uint RPN_VALUE_WRITE_REFERENCE = 15301;

        /// <summary>
        /// Type code used for serializing / unserializing a RPN variable.
        /// </summary>
        public const uint RPN_VARIABLE = 15400;

        /// <summary>
        /// Type code used for serializing / unserializing a RPN "getter" variable.
        /// </summary>
        public const uint RPN_VARIABLE_GET = 15401;

        /// <summary>
        /// Type code used for serializing / unserializing a RPN "setter" variable.
        /// </summary>
        public const uint RPN_VARIABLE_SET = 15402;

        /// <summary>
        /// Type code used for serializing / unserializing a RPN "single label" variable.
        /// </summary>
        public const uint RPN_VARIABLE_SINGLE_LABEL = 15403;

        /// <summary>
        /// Type code used for serializing / unserializing a RPN "buffer getter" variable.
        /// </summary>
        public const uint RPN_VARIABLE_BUFFER_GET = 15404;

        /// <summary>
        /// Type code used for serializing / unserializing a RPN "variable exists" variable.
        /// </summary>
        public const uint RPN_VARIABLE_EXISTS = 15405;

        /// <summary>
        /// Type code used for serializing / unserializing a RPN "variable remove" variable.
        /// </summary>
        public const uint RPN_VARIABLE_REMOVE = 15406;

        /// <summary>
        /// Type code used for serializing / unserializing a RPN flow item.
        /// </summary>
        public const uint RPN_FLOW = 15450;

        /// <summary>
        /// Type code used for serializing / unserializing a RPN jump flow item.
        /// </summary>
        public const uint RPN_JUMP = 15451;

        /// <summary>
        /// Type code used for serializing / unserializing a RPN 'jump if false' flow item.
        /// </summary>
        public const uint RPN_JUMPFALSE = 15452;

        /// <summary>
        /// Type code used for serializing / unserializing a RPN 'subroutine call' flow item.
        /// </summary>
        public const uint RPN_GOSUB = 15453;

        /// <summary>
        /// Type code used for serializing / unserializing a RPN 'subroutine return' flow item.
        /// </summary>
        public const uint RPN_RETURN = 15454;

        /// <summary>
        /// Type code used for serializing / unserializing a RPN 'terminate' flow item.
        /// </summary>
        public const uint RPN_TERMINATE = 15455;

        /// <summary>
        /// Type code used for serializing / unserializing a RPN item list.
        /// </summary>
        public const uint RPN_ITEM_LIST = 15500;

        /// <summary>
        /// Type code used for serializing / unserializing a RPN access coordinates list.
        /// </summary>
        public const uint RPN_ACCESS_COORDINATES_LIST = 15501;

        //******************************
        // ranges from 16000 to 16999 for custom pattern related interfaces
        //******************************
        /// <summary>
        /// Type code used for serializing / unserializing a custom pattern.
        /// </summary>
        public const uint CUSTOM_PATTERN = 16000;

        /// <summary>
        /// Type code used for serializing/unserializing custom pattern bricks.
        /// </summary>
        public const uint CUSTOM_PATTERN_BRICK = 16100;

        /// <summary>
        /// Type code used for serializing/unserializing custom pattern address bricks.
        /// </summary>
        public const uint CPB_ADDRESS = 16101;

        /// <summary>
        /// Type code used for serializing/unserializing custom pattern micronet checksum bricks.
        /// </summary>
        public const uint CPB_CRC_MICRONET = 16102;

        /// <summary>
        /// Type code used for serializing/unserializing custom pattern data extraction bricks.
        /// </summary>
        public const uint CPB_DATA_EXTRACTION = 16103;

        /// <summary>
        /// Type code used for serializing/unserializing custom pattern fixed byte bricks.
        /// </summary>
        public const uint CPB_FIXED_BYTE = 16104;

        /// <summary>
        /// Type code used for serializing/unserializing custom pattern ignore byte bricks.
        /// </summary>
        public const uint CPB_IGNORE_BYTE = 16105;

        /// <summary>
        /// Type code used for serializing/unserializing custom pattern ignore size bricks.
        /// </summary>
        public const uint CPB_IGNORE_SIZE = 16106;

        /// <summary>
        /// Type code used for serializing/unserializing custom pattern micronet length bricks.
        /// </summary>
        public const uint CPB_LENGTH_MICRONET = 16107;

        /// <summary>
        /// Type code used for serializing/unserializing custom pattern source address bricks.
        /// </summary>
        public const uint CPB_SOURCE_ADDRESS = 16108;

        /// <summary>
        /// Type code used for serializing/unserializing custom pattern target address bricks.
        /// </summary>
        public const uint CPB_TARGET_ADDRESS = 16109;

        /// <summary>
        /// Type code used for serializing/unserializing custom pattern micronet source address bricks.
        /// </summary>
        public const uint CPB_MICRONET_SOURCE_ADDRESS = 16110;

        /// <summary>
        /// Type code used for serializing/unserializing custom pattern micronet target address bricks.
        /// </summary>
        public const uint CPB_MICRONET_TARGET_ADDRESS = 16111;

        /// <summary>
        /// Type code used for serializing/unserializing custom pattern modbus checksum bricks.
        /// </summary>
        public const uint CPB_CRC_MODBUS = 16112;

        /// <summary>
        /// Type code used for serializing/unserializing custom pattern crc-16 bricks.
        /// </summary>
        public const uint CPB_CRC_CORE = 16113;

        /// <summary>
        /// Type code used for serializing/unserializing custom pattern modbus target address bricks.
        /// </summary>
        public const uint CPB_MODBUS_TARGET_ADDRESS = 16114;

        //******************************
        // ranges from 20000 to 20999 for driver/anagraphics related interfaces
        //******************************

        /// <summary>
        /// Type code used for serializing / unserializing a driver.
        /// </summary>
        public const uint DRIVER = 20000;

        /// <summary>
        /// Type code used for serializing / unserializing an anagraphic.
        /// </summary>
        public const uint ANAGRAPHICS = 20001;

        /// <summary>
        /// Type code used for serializing / unserializing a driver body.
        /// </summary>
        public const uint DRIVER_BODY = 20002;

        /// <summary>
        /// Serialization code for autoacquisition body.
        /// </summary>
        public const uint AUTO_ACQUISITION_BODY = 20003;

        /// <summary>
        /// Type code used for serializing / unserializing a parameters body.
        /// </summary>
        public const uint PARAMETERS_BODY = 20004;

        /// <summary>
        /// Type code used for serializing / unserializing a rvd body.
        /// </summary>
        public const uint RVD_BODY = 20005;
		
        /// <summary>
        /// Type code used for serializing / unserializing an auxiliary body.
        /// </summary>
        public const uint AUXILIARY_BODY = 20006;

        /// <summary>
        /// Type code used for serializing / unserializing a rvd images bodies.
        /// </summary>
        public const uint RVD_IMAGES_BODY = 20007;

        /// <summary>
        /// Type code for version 1.0.0.0 or up; used for serializing / unserializing a compiler version.
        /// </summary>
        public const uint COMPILER_VERSION = 20050;

        /// <summary>
        /// Type code used for serializing / unserializing an anagraphic record.
        /// </summary>
        public const uint ANAGRAPHIC_RECORD = 20051;

        /// <summary>
        /// Type code for parameter visibility summary value.
        /// </summary>
        public const uint PARAMETER_VISIBILITY_SUMMARY = 20052;
		
		/// <summary>
		/// Type code for limitations.
		/// </summary>
		public const uint LIMITATIONS = 20053;

        /// <summary>
        /// Type code for compiler configuration core.
        /// </summary>
        public const uint COMPILER_CONFIGURATION_CORE = 20054;

        //******************************
		// ranges from 20100 to 20199 for detection mechanism 
        //******************************
        /// <summary>
        /// Type code used for serializing / unserializing detection sequences.
        /// </summary>
        public const uint DETECTION_SEQUENCE = 20100;

        /// <summary>
        /// Type code used for serializing / unserializing detection rules.
        /// </summary>
        public const uint DETECTION_RULE = 20101;

        /// <summary>
        /// Type code used for serializing / unserializing standard detection rule.
        /// </summary>
        public const uint STANDARD_DETECTION_RULE = 20102;
        /// <summary>
        /// Type code used for serializing / unserializing micronet family detection rule.
        /// </summary>
        public const uint MICRONET_FAMILY_RULE = 20103;
        /// <summary>
        /// Type code used for serializing / unserializing micronet pch detection rule.
        /// </summary>
        public const uint MICRONET_PCH_RULE = 20104;
        /// <summary>
        /// Type code used for serializing / unserializing micronet poly detection rule.
        /// </summary>
        public const uint MICRONET_POLI_RULE = 20105;
        /// <summary>
        /// Type code used for serializing / unserializing micronet release detection rule.
        /// </summary>
        public const uint MICRONET_RELEASE_RULE = 20106;
        /// <summary>
        /// Type code used for serializing / unserializing modbus family detection rule.
        /// </summary>
        public const uint MODBUS_FAMILY_RULE = 20107;
        /// <summary>
        /// Type code used for serializing / unserializing modbus pch detection rule.
        /// </summary>
        public const uint MODBUS_PCH_RULE = 20108;
        /// <summary>
        /// Type code used for serializing / unserializing modbus poly detection rule.
        /// </summary>
        public const uint MODBUS_POLY_RULE = 20109;
        /// <summary>
        /// Type code used for serializing / unserializing modbus release detection rule.
        /// </summary>
        public const uint MODBUS_RELEASE_RULE = 20110;
		/// <summary>
		/// Type code used for serializing / unserializing a identity code class.
		/// </summary>
		public const uint IDENTITY_CODE_CLASS = 20111;
        /// <summary>
        /// Type code used for serializing / unserializing address detection rule 
        /// </summary>
        public const uint MEMORY_ADDRESS_DETECTION_RULE = 20112;
        /// <summary>
        /// Type code used for serializing / unserializing program detection rule 
        /// </summary>
        public const uint EPROGRAM_DETECTION_RULE = 20113;

        /// <summary>
        /// Type code used for serializing / unserializing a detection sequence types.
        /// </summary>
        public const uint DETECTION_SEQUENCE_TYPE = 20150;

        //******************************
		// ranges from 20200 to 20249 for identity codes
        //******************************
        /// <summary>
        /// Type code used for serializing / unserializing identity codes.
        /// </summary>
        public const uint IDENTITY_CODE = 20200;
        /// <summary>
        /// Type code used for serializing / unserializing identity code format.
        /// </summary>
        public const uint IDENTITY_CODE_FORMAT = 20201;
        /// <summary>
        /// Type code used for serializing / unserializing identity code ascii values.
        /// </summary>
        public const uint ASCII_IDENTITY_CODE = 20202;
        /// <summary>
        /// Type code used for serializing / unserializing identity code binary values.
        /// </summary>
        public const uint BINARY_IDENTITY_CODE = 20203;

        //******************************
		// ranges from 20250 to 20299 for identity code collections
        //******************************
        /// <summary>
        /// Type code used for serializing / unserializing identity code collections.
        /// </summary>
        public const uint IDENTITY_CODE_COLLECTION = 20250;

        /// <summary>
        /// Type code used for serializing / unserializing identity code arrays.
        /// </summary>
        public const uint IDENTITY_CODE_ARRAY = 20252;

        //******************************
        // ranges for 20300 to 20399 for dictionaries
        //******************************
        /// <summary>
        /// Type code used for serializing / unserializing a dictionary of identity code strings.
        /// </summary>
        public const uint SERDICTIONARY_IDENTITY_CODE_STRING = 20300;

        /// <summary>
        /// Type code used for serializing / unserializing dictionaries of identity code int32 value.
        /// </summary>
        public const uint SERDICTIONARY_IDENTITY_CODE_INT32 = 20301;

        /// <summary>
        /// Type code used for serializing a dictionary of identity codes and their values.
        /// </summary>
        public const uint SERDICTIONARY_IDENTITY_CODE_DATA_VALUE = 20302;

        //*******************************
        // ranges from 20999 - 24999 for generic size/detection information about the DAM.
        //*******************************
        /// <summary>
        /// Type code used for serializing / unserializing a core specification.
        /// </summary>
        public const uint SPECIFICATION_CORE = 20999;

        /// <summary>
        /// Type code used for serializing / unserializing a parameter specification.
        /// </summary>
        public const uint PARAMETER_SPECIFICATION = 21000;

        /// <summary>
        /// Type code used for serializing / unserializing a boolean parameter specification.
        /// </summary>
        public const uint BOOLEAN_PARAMETER_SPECIFICATION = 21001;

        /// <summary>
        /// Type code used for serializing / unserializing a numeric parameter specification.
        /// </summary>
        public const uint NUMERIC_PARAMETER_SPECIFICATION = 21002;

        /// <summary>
        /// Type code used for serializing / unserializing a string parameter specification.
        /// </summary>
        public const uint STRING_PARAMETER_SPECIFICATION = 21003;

        /// <summary>
        /// Type code used for serializing/unserializing a dictionary of UInt32/Parameter specifications (otherwise known as a ParameterDictionary.
        /// </summary>
        public const uint SERDICTIONARY_UINT32_PARAMETER_SPECIFICATION = 21010;

        /// <summary>
        /// Type code used for serializing / unserializing a parameter properties.
        /// </summary>
        public const uint PARAMETER_PROPERTIES = 21100;

        /// <summary>
        /// Type code used for serializing / unserializing a resource specification.
        /// </summary>
        public const uint RESOURCE_SPECIFICATION = 22000;

        /// <summary>
        /// Type code used for serializing / unserializing a boolean resource specification.
        /// </summary>
        public const uint BOOLEAN_RESOURCE_SPECIFICATION = 22001;

        /// <summary>
        /// Type code used for serializing / unserializing a numeric resource specification.
        /// </summary>
        public const uint NUMERIC_RESOURCE_SPECIFICATION = 22002;

        /// <summary>
        /// Type code used for serializing / unserializing a string resource specification.
        /// </summary>
        public const uint STRING_RESOURCE_SPECIFICATION = 22003;

        /// <summary>
        /// Type code used for serializing / unserializing dictionaries of uint32/ResourceSpecification /string.
        /// </summary>
        public const uint SERDICTIONARY_UINT32_RESOURCE_SPECIFICATION = 22010;

        /// <summary>
        /// Type code used for serializing / unserializing a network command specification.
        /// </summary>
        public const uint NETCOMMAND_SPECIFICATION = 23000;

        /// <summary>
        /// Type code used for serializing / unserializing dictionaries of uint32/NetCommandSpecification/string.
        /// </summary>
        public const uint SERDICTIONARY_UINT32_NETCOMMAND_SPECIFICATION = 23001;

        /// <summary>
        /// Type code used for serializing / unserialzing a write operation specification.
        /// </summary>
        public const uint WRITE_SPECIFICATION = 24000;

        /// <summary>
        /// Type code used for serializing / unserialzing write ops arguments.
        /// </summary>
        public const uint WRITE_ARGUMENT_SPECIFICATION = 24100;

        /// <summary>
        /// Type code used for serializing / unserializing parameters of boolean type in write ops.
        /// </summary>
        public const uint BOOLEAN_WRITE_ARGUMENT_SPECIFICATION = 24110;

        /// <summary>
        /// Type code used for serializing / unserializing parameters of numeric type in write ops.
        /// </summary>
        public const uint NUMERIC_WRITE_ARGUMENT_SPECIFICATION = 24120;

        /// <summary>
        /// Type code used for serializing / unserializing parameters of string type in write ops.
        /// </summary>
        public const uint STRING_WRITE_ARGUMENT_SPECIFICATION = 24130;

        /// <summary>
        /// Type code used for serializing / unserializing parameters of time type in write ops.
        /// </summary>
        public const uint TIME_WRITE_ARGUMENT_SPECIFICATION = 24140;

        /// <summary>
        /// Type code used for serializing / unserializing EwcmTime write argument encodings.
        /// </summary>
        public const uint TIME_ENCODE = 24141;

        /// <summary>
        /// Type code used for serializing / unserializing EwcmTime write argument encodings in a list.
        /// </summary>
        public const uint LIST_TIME_ENCODE = 24142;
		
		/// <summary>
		/// Type code used for serializing / unserializing a dictionary entry
		/// </summary>
		public const uint DICTIONARY_ENTRY = 25000;
		
		/// <summary>
		/// Type code used for serializing / unserializing a dictionary entry list
		/// </summary>
		public const uint DICTIONARY_ENTRY_LIST = 25100;

        /// <summary>
        /// Type code used for serializing / unserializing dictionaries of string/write ops.
        /// </summary>
        public const uint SERDICTIONARY_STRING_WRITE_SPECIFICATION = 24500;

        /// <summary>
        /// Type code used for serializing / unserializing dictionaries of string/write op arguments
        /// </summary>
        public const uint SERDICTIONARY_STRING_WRITE_ARGUMNET_SPECIFICATION = 24501;

        /// <summary>
        /// Type code used for serializing / unserializing a dictionary of data values and friendly names.
        /// </summary>
        public const uint SERDICTIONARY_DATA_VALUE_DICTIONARY_ENTRY = 25101;

        /// <summary>
        /// Type code used for serializing / unserializing the contents of a SerializableDictionary&lt;uint, object&gt;
        /// </summary>
        public const uint DATA_ACQUISITION_MODULE_SAVES = 31000;
		
        //******************************
        // ranges from 30000 to 33999 for device related interfaces
        //******************************
        // adapter ranges between 30000 - 30999.
        // driver ranges between 31000 - 31999.
        // pc 32000 - 32999
        // devices 33000 - 33999.
        /// <summary>
        /// Type code used for serializing / unserializing a network interface.
        /// </summary>
        public const uint NETWORK_INTERFACE = 32000;

        /// <summary>
        /// Type code used for serializing / unserializing network interface reconstruction arguments.
        /// </summary>
        public const uint NETWORK_INTERFACE_RECONSTRUCTION_ARGUMENTS = 32001;

        /// <summary>
        /// Type code used for serializing / unserializing a network interface configuration arguments.
        /// </summary>
        public const uint NETWORK_INTERFACE_CONFIGURATION_ARGUMENTS = 32002;

        /// <summary>
        /// Type code used for serializing / unserializing a dictionary of uint/network interface.
        /// </summary>
        public const uint DICTIONARY_UINT32_NETWORK_INTERFACE = 32100;

        /// <summary>
        /// Type code used for serializing / unserializing a dictionary of uint/configuration arguments.
        /// </summary>
        public const uint DICTIONARY_UINT32_CONFIGURATION_ARGUMENTS = 32101;

        /// <summary>
        /// Type code used for serializing / unserializing a device.
        /// </summary>
        public const uint DEVICE = 33000;

        /// <summary>
        /// Type code used for serializing / unserializing device reconstruction arguments.
        /// </summary>
        public const uint DEVICE_RECONSTRUCTION_ARGUMENTS = 33001;

        /// <summary>
        /// Type code used for serializing / unserializing a device collection.
        /// </summary>
        public const uint DEVICE_COLLECTION = 33100;

        //******************************
        // ranges from 34000 to 34999 for network coordinates related interfaces
        //******************************
        /// <summary>
        /// Type code used for serializing / unserializing a network coordinates parent interface
        /// </summary>
        public const uint NETWORK_COORDINATES = 34000;

        /// <summary>
        /// Type code used for serializing / unserializing a network coordinates derived type interface
        /// </summary>
        public const uint MICRONET_NETWORK_COORDINATES = 34001;

        /// <summary>
        /// Type code used for serializing / unserializing a network coordinates derived type interface
        /// </summary>
        public const uint MODBUS_NETWORK_COORDINATES = 34002;

        //******************************
        // ranges from 35000 to 35999 for rvd item related interfaces
        //******************************
        //******************************
        //35000 - 35099 is for anything dealing with a RVD item. 
        //The two major base classes will be in this range, RVD_ITEM_SPEC and LIST_RVD_ITEM_SPEC.
        //******************************
        /// <summary>
        /// Type code used for representing RvdItemSpecification base class
        /// </summary>
        public const uint RVD_ITEM_SPECIFICATION = 35000;

        /// <summary>
        /// Type code in base class for RVD_PUBLIC_ITEM
        /// </summary>
        public const uint RVD_PUBLIC_ITEM = 35020;

        /// <summary>
        /// Type code for RVD_BACKGROUND_SPECIFICATION
        /// </summary>
        public const uint RVD_BACKGROUND_SPECIFICATION = 35021;

        /// <summary>
        /// Type code RVD_GRAPHIC_ITEM_SPECIFICATION
        /// </summary>
        public const uint RVD_GRAPHIC_ITEM_SPECIFICATION = 35022;

        /// <summary>
        /// Type code RVD_BUTTON_SPECIFICATION
        /// </summary>
        public const uint RVD_BUTTON_SPECIFICATION = 35023;

        /// <summary>
        /// Type code RVD_GENERAL_INFO_SPECIFICATION
        /// </summary>
        public const uint RVD_GENERAL_INFO_SPECIFICATION = 35024;

        /// <summary>
        /// Type code RVD_INTERNAL_ITEM
        /// </summary>
        public const uint RVD_INTERNAL_ITEM = 35040;

        /// <summary>
        /// Type code RVD_INITIALIZATION_ITEM_SPEC
        /// </summary>
        public const uint RVD_INITIALIZATION_ITEM_SPEC = 35041;


        /// <summary>
        /// Type code RVD_BUFFER_DISPLAY_PREREAD_SPECIFICATION
        /// </summary>
        public const uint RVD_BUFFER_DISPLAY_PREREAD_SPECIFICATION = 35042;

        /// <summary>
        /// Type code RVD_REFRESHER_SPECIFICATION
        /// </summary>
        public const uint RVD_REFRESHER_SPECIFICATION = 35043;

        /// <summary>
        /// Type code used for serializing / unserializing RVD item specification list.
        /// </summary>
        public const uint LIST_RVD_ITEM_SPECIFICATION = 35100;

        //******************************
        // ranges from 38000 to 49999 for tier1, tier2 and tier3 interfaces interop within the DAM
        //******************************
        /// <summary>
        /// Type code used for serializing / unserializing proxy class that represents BasicSerialPortSettings.
        /// </summary>
        public const uint BASIC_SERIAL_PORT_SETTINGS_PROXY = 40000;

        /// <summary>
        /// Type code used for serializing / unserializing proxy class that represents FullSerialPortSettings.
        /// </summary>
        public const uint FULL_SERIAL_PORT_SETTINGS_PROXY = 40001;

        /// <summary>
        /// Type code used for serializing / unserializing proxy class that represents InterfaceType.
        /// </summary>
        public const uint INTERFACE_TYPE_PROXY = 40002;

        /// <summary>
        /// Type code used for serializing / unserializing proxy class that represents LanAdapterInterface.
        /// </summary>
        public const uint LAN_ADAPTER_INTERFACE_PROXY = 40003;

        /// <summary>
        /// Type code used for serializing / unserializing proxy class that represents NativeInterface.
        /// </summary>
        public const uint NATIVE_INTERFACE_PROXY = 40004;

        /// <summary>
        /// Type code used for serializing / unserializing proxy class that represents PcInterface.
        /// </summary>
        public const uint PC_INTERFACE_PROXY = 40005;

        /// <summary>
        /// Type code used for serializing / unserializing proxy class that represents SerialInterface.
        /// </summary>
        public const uint SERIAL_INTERFACE_PROXY = 40006;

        /// <summary>
        /// Type code used for serializing / unserializing proxy class that represents SerialPortSettings.
        /// </summary>
        public const uint SERIAL_PORT_SETTINGS_PROXY = 40007;

        /// <summary>
        /// Type code used for serializing / unserializing proxy class that represents SmartAdapterSettings.
        /// </summary>
        public const uint SMART_ADAPTER_SETTINGS_PROXY = 40008;

        /// <summary>
        /// Type code used for serializing / unserializing proxy class that represents UdpSettings.
        /// </summary>
        public const uint UDP_SETTINGS_PROXY = 40009;

        /// <summary>
        /// Type code used for serializing / unserializing proxy class that represents ResourceCoordinates.
        /// </summary>
        public const uint RESOURCE_COORDINATES_PROXY = 40010;

        /// <summary>
        /// Type code used for serializing / unserializing proxy class that represents DeviceId.
        /// </summary>
        public const uint DEVICE_ID_PROXY = 40011;

        /// <summary>
        /// Type code used for serializing / unserializing proxy class that represents ResourceId.
        /// </summary>
        public const uint RESOURCE_ID_PROXY = 40012;

        /// <summary>
        /// Type code used for serializing / unserializing proxy class that represents TypeCodeIndex.
        /// </summary>
        public const uint TYPE_CODE_INDEX_PROXY = 40013;

        /// <summary>
        /// Type code used for serializing / unserializing proxy class that represents ListOfPortSettings.
        /// </summary>
        public const uint LIST_OF_PORT_SETTINGS_PROXY = 40014;

        /// <summary>
        /// Type code used for serializing / unserializing proxy class that represents Dictionary&lt;NetworkProtocol, SerialPortSettings&gt;.
        /// </summary>
        public const uint DICTIONARY_NETWORK_PROTOCOL_SERIAL_PORT_SETTINGS_PROXY = 40015;

        /// <summary>
        /// Type code used for serializing / unserializing proxy class that represents VirtualLanAdapterInterface.
        /// </summary>
        public const uint VIRTUAL_LAN_ADAPTER_PROXY = 40016;
		
        /// <summary>
        /// Type code used for serializing / unserializing proxy class that represents SmartMediaInterface.
        /// </summary>
        public const uint SM_INTERFACE_PROXY = 40017;
		
        /// <summary>
        /// Type code used for serializing / unserializing proxy class that represents a serial interface with port settings.
        /// </summary>
        public const uint SERIAL_WITH_PORT_SETTINGS_INTERFACE_PROXY = 40018;
        
        /// <summary>
        /// Type code used for serializing / unserializing proxy class that represents ModbusTcpIpInterface.
        /// </summary>
        public const uint MODBUS_TCP_IP_INTERFACE_PROXY = 40019;

        //******************************
        // ranges from 50000 to 50999 for remote commands (RCs)
        //******************************
        /// <summary>
        /// Type code used for serializing / unserializing remote commands.
        /// </summary>
        public const uint RC_DAM_REMOTE_COMMAND = 50000;

        /// <summary>
        /// Type code used for serializing / unserializing blackboard dump remote commands.
        /// </summary>
        public const uint RC_DUMP_BLACKBOARD = 50001;

        /// <summary>
        /// Type code used for serializing / unserializing remote command failures.
        /// </summary>
        public const uint RC_FAILURE = 50002;

        /// <summary>
        /// Type code used for serializing / unserializing inject fieldbus access remote commands.
        /// </summary>
        public const uint RC_INJECT_FIELDBUS_ACCESS = 50003;

        /// <summary>
        /// Type code for retrieving information about the interface.
        /// </summary>
        public const uint RC_GET_INTERFACE_INFO = 50004;
    }
}
