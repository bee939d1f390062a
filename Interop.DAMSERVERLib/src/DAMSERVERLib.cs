/*
 * Declares the managed view of a COM automation server. The enums hold the integer codes exchanged
 * with it, and IDAM is the interface through which calls reach it. Most IDAM methods take an int
 * handle, plus a byte address where one instrument on that handle is meant. Arrays cross the
 * boundary as SAFEARRAYs, and structs travel as UDT records. Aliases added to several enums give
 * callers shorter names that compile to the same numbers, so either spelling sends the same code.
 */
using System;
using System.Runtime.InteropServices;

namespace DAMSERVERLib
{
    /// <summary>
    /// Each member's number is the code passed as cmd to NetworkCommandExt, so members must keep
    /// these exact values; renumbering or inserting one would make every later name send a
    /// different code.
    /// </summary>
    public enum DAM_COMMAND_EXT
    {
        DAM_COMMAND_EXT_SOFT_START = 0,
        DAM_COMMAND_EXT_SET_REDUCED = 1,
        DAM_COMMAND_EXT_OUTPUT_AUX = 2,
        DAM_COMMAND_EXT_REG_CYCLIC = 3,
        DAM_COMMAND_EXT_AUTO_TUNING = 4,
        DAM_COMMAND_EXT_START_CYCLE = 5,
        DAM_COMMAND_EXT_START_CYCLE_2 = 6,
        DAM_COMMAND_EXT_STOP_CYCLE = 7,
        DAM_COMMAND_EXT_RESET_CYCLE = 8,
        DAM_COMMAND_EXT_END_CYCLE_PROGRAM = 9,
        DAM_COMMAND_EXT_MUTE_ALARM = 10,
        DAM_COMMAND_EXT_RESET_MEMO_PARAM = 11,
        DAM_COMMAND_EXT_FAN = 12,
        DAM_COMMAND_EXT_CUSTOMIZE_SIMPLE = 13,
        DAM_COMMAND_EXT_CUSTOMIZE_ON_OFF = 14,
        DAM_COMMAND_EXT_NIGHT_AND_DAY = 15,
        DAM_COMMAND_EXT_STANDBY = 16,
        DAM_COMMAND_EXT_HEAT = 17,
        DAM_COMMAND_EXT_COOL = 18,
        DAM_COMMAND_EXT_BEGIN_CYCLE_PROGRAM = 19,
        DAM_COMMAND_EXT_HEATING_COOLING = 20,
        DAM_COMMAND_EXT_ENERGY_SAVING_FUNCTION = 21,
        DAM_COMMAND_EXT_ECONOMY_FUNCTION_SUCTION_1 = 22,
        DAM_COMMAND_EXT_ECONOMY_FUNCTION_SUCTION_2 = 23,
        DAM_COMMAND_EXT_ECONOMY_FUNCTION_DISCHARGE = 24,
        DAM_COMMAND_EXT_ON_OFF_AUX_1 = 25,
        DAM_COMMAND_EXT_ON_OFF_AUX_2 = 26,
        DAM_COMMAND_EXT_ON_OFF_AUX_3 = 27,
        DAM_COMMAND_EXT_ON_OFF_AUX_4 = 28,
        DAM_COMMAND_EXT_REG_SIM = 29,
        DAM_COMMAND_EXT_REM_DEF_MODE = 30,
        DAM_COMMAND_EXT_START_DEFROST = 31,
        DAM_COMMAND_EXT_STOP_DEFROST = 32,
        DAM_COMMAND_EXT_REM_SET_POINT = 33,
        DAM_COMMAND_EXT_REFRIG_PRE_CHECK_ENTER = 34,
        DAM_COMMAND_EXT_REFRIG_PRE_CHECK_EVAL = 35,
        DAM_COMMAND_EXT_REFRIG_CHECK = 36,
        DAM_COMMAND_EXT_PRE_TUNING = 37,
        DAM_COMMAND_EXT_MANUAL_ALARMS_REARM = 38,
        DAM_COMMAND_EXT_REMOTE_ONOFF_TOGGLE = 39,
        DAM_COMMAND_EXT_ENABLE_SEQUENCE_PROGRAM = 40,
        DAM_COMMAND_EXT_DISABLE_SEQUENCE_PROGRAM = 41,
        DAM_COMMAND_EXT_PUMP_DOWN = 42,
        DAM_FNC00107_EnableValveOn = 43,
        DAM_FNC00108_EnableValveOff = 44,
        DAM_COMMAND_EXT_OFF_MAINTENANCE = 45,
        DAM_FNC00109_DefrostStatusOn = 46,
        DAM_FNC00110_DefrostStatusOff = 47,
        DAM_FNC00111_AlarmStatusOn = 48,
        DAM_FNC00112_AlarmStatusOff = 49,
        DAM_FNC00115_DeviceReset = 50,
        DAM_FNC00057_ResetAlarmHistory = 51,
        DAM_FNC00069_DisableAutomaticConversionMU_ON = 52,
        DAM_FNC00070_DisableAutomaticConversionMU_OFF = 53,
        DAM_COMMAND_EXT_FRAME_HEATER = 54,
        DAM_COMMAND_EXT_FNC00053_DEEP_COOLING = 55,
        /// <summary>
        /// Holds the count of the members above it: values 0 to 55 make 56.
        /// </summary>
        DAM_COMMAND_EXT_NUM_OF = 56
    }

    /// <summary>
    /// Values do not follow name order: 200_3 is 9, the reserved entry is 10 and 200_4 is 11, so
    /// compare by value rather than by position in a sorted list.
    /// </summary>
    public enum DAM_INTERFACE_TYPE
    {
        DAM_INTERFACE_TYPE_EWTK_DEMO = 0,
        DAM_INTERFACE_TYPE_EWTK_UNKNOW = 1,
        DAM_INTERFACE_TYPE_EWTK_200 = 2,
        DAM_INTERFACE_TYPE_EWTK_150 = 3,
        DAM_INTERFACE_TYPE_EWTK_150R = 4,
        DAM_INTERFACE_TYPE_EWTK_200R = 5,
        DAM_INTERFACE_TYPE_EWTK_200RV = 6,
        DAM_INTERFACE_TYPE_EWTK_200_1 = 7,
        DAM_INTERFACE_TYPE_EWTK_200_2 = 8,
        DAM_INTERFACE_TYPE_EWTK_200_3 = 9,
        DAM_INTERFACE_TYPE_EWTK_RESERVED = 10,
        DAM_INTERFACE_TYPE_EWTK_200_4 = 11,
        DAM_INTERFACE_TYPE_EWTK_200_5 = 12,
        DAM_INTERFACE_TYPE_EWTK_200_10 = 13,
        DAM_INTERFACE_TYPE_EWTK_200_20 = 14,
        DAM_INTERFACE_TYPE_EWTK_200_30 = 15,
        DAM_INTERFACE_TYPE_MASTER_OCX = 16,
        DAM_INTERFACE_TYPE_MASTER_RENVORA = 17,
        DAM_INTERFACE_TYPE_EXPANTION = 18,
        DAM_INTERFACE_TYPE_DONGLE = 19
    }

    /// <summary>
    /// Passed to Get/SetCommParProfile together with a retry count and a factor array, and
    /// exchanged as a single value by Get/SetSessionCommParProfile for a handle.
    /// </summary>
    public enum DAM_INT_COMMPAR_PROFILE
    {
        DTM_INT_COMMPAR_PROFILE_BUSADAPTER = 0,
        DTM_INT_COMMPAR_PROFILE_RADIOADAPTER = 1,
        DTM_INT_COMMPAR_PROFILE_SMARTADAPTER = 2,
        DTM_INT_COMMPAR_PROFILE_LANADAPTER = 3,
        DTM_INT_COMMPAR_PROFILE_LANADAPTER_WIFI = 4,
        DTM_INT_COMMPAR_PROFILE_LANADAPTER_RADIOADAPTER = 5,
        /// <summary>
        /// Equals the count of profiles 0 to 5.
        /// </summary>
        DTM_INT_COMMPAR_PROFILE_NUM_OF = 6
    }

    /// <summary>
    /// Passed as cmd to NetworkCommand together with an int mode.
    /// </summary>
    public enum DAM_NETWORK_COMMAND
    {
        DAM_NETWORK_COMMAND_KEYBOARD = 0,
        DAM_NETWORK_COMMAND_POWER = 1,
        DAM_NETWORK_COMMAND_LIGHT = 2,
        DAM_NETWORK_COMMAND_DEFROST = 3,
        DAM_NETWORK_COMMAND_DATETIME = 4
    }

    /// <summary>
    /// Passed as restype to GetResourcesValue and GetResourcesValueSync, which return the matching
    /// values in an untyped Array.
    /// </summary>
    public enum DAM_RESOURCE_TYPE
    {
        DAM_RESOURCE_TYPE_UNDEFINED = 0,
        DAM_RESOURCE_TYPE_ANALOG_INPUT = 1,
        DAM_RESOURCE_TYPE_DIGITAL_INPUT = 2,
        DAM_RESOURCE_TYPE_STATE = 3,
        DAM_RESOURCE_TYPE_ALARM = 4,
        DAM_RESOURCE_TYPE_ANALOG_OUTPUT = 5,
        DAM_RESOURCE_TYPE_DIGITAL_OUTPUT = 6
    }

    /// <summary>
    /// Passed as oper to AcquisitionConfig alongside the array of resource definitions.
    /// </summary>
    public enum DAM_RES_OPER
    {
        DAM_RES_OPER_REMOVE_ALL = 0,
        DAM_RES_OPER_REMOVE = 1,
        DAM_RES_OPER_ADD = 2,
        DAM_RES_OPER_SUBSTITUTE = 3,
        // Name used by the callers: the acquisition list is set anew.
        RES_AT_LIST_SET = DAM_RES_OPER_SUBSTITUTE
    }

    /// <summary>
    /// Returned as the result of GetModelInfo, GetParametersInfo, Read/WriteSingleParameter and the
    /// serial-code/handle lookups; the other IDAM methods return nothing and report failure only
    /// through the HRESULT.
    /// </summary>
    public enum DAM_RETURN_CODE
    {
        DAM_RETURN_CODE_OK = 0,
        DAM_RETURN_CODE_ERROR = 1,
        DAM_RETURN_CODE_MODEL_NOT_FOUND = 2,
        DAM_RETURN_CODE_PARAMETER_NOT_FOUND = 3,
        DAM_RETURN_READ_ERROR = 4,
        DAM_RETURN_WRITE_ERROR = 5,
        DAM_RETURN_CODE_NUM_OF = 6,
        // Names used by the callers.
        RET_OK = DAM_RETURN_CODE_OK,
        /// <summary>
        /// Because aliases share numbers with the longer names, ToString on a value such as 1 may
        /// give either RET_ERROR or DAM_RETURN_CODE_ERROR; compare values, not names.
        /// </summary>
        RET_ERROR = DAM_RETURN_CODE_ERROR,
        /// <summary>
        /// RET_UNKNOWN is 2, the model-not-found code, so a check against it misses
        /// PARAMETER_NOT_FOUND (3) and the read and write errors (4 and 5).
        /// </summary>
        RET_UNKNOWN = DAM_RETURN_CODE_MODEL_NOT_FOUND
    }

    public enum DAM_TYPE
    {
        DAM_TYPE_CHAR = 0,
        DAM_TYPE_BYTE = 1,
        DAM_TYPE_SHORT = 2,
        DAM_TYPE_WORD = 3,
        DAM_TYPE_LONG = 4,
        DAM_TYPE_DWORD = 5,
        DAM_TYPE_FLOAT = 6,
        DAM_TYPE_DOUBLE = 7,
        DAM_TYPE_STRING = 8,
        DAM_TYPE_BITS = 9,
        /// <summary>
        /// 10 is the count of codes 0 to 9. The aliases after it reuse existing codes:
        /// DAM_TYPE_REAL is 6, the single-precision FLOAT code rather than DOUBLE at 7, and
        /// DAM_TYPE_TWOSTATE is 9.
        /// </summary>
        DAM_TYPE_NUM_OF = 10,
        // Names used by the callers.
        DAM_TYPE_REAL = DAM_TYPE_FLOAT,
        DAM_TYPE_TWOSTATE = DAM_TYPE_BITS
    }

    /// <summary>
    /// Unit codes; NUM_OF at 23 counts members 0 to 22.
    /// </summary>
    public enum DAM_UM
    {
        DAM_UM_CELS = 0,
        DAM_UM_FAR = 1,
        DAM_UM_BAR = 2,
        DAM_UM_RH = 3,
        DAM_UM_VOID = 4,
        DAM_UM_PA = 5,
        DAM_UM_BIN = 6,
        DAM_UM_PSI = 7,
        DAM_UM_VOLT = 8,
        DAM_UM_AMP = 9,
        DAM_UM_HZ = 10,
        DAM_UM_PERC = 11,
        DAM_UM_SECONDS = 12,
        DAM_UM_MINUTES = 13,
        DAM_UM_HOURS = 14,
        DAM_UM_CELS10 = 15,
        DAM_UM_SECONDS10 = 16,
        DAM_UM_BAR10 = 17,
        DAM_UM_REAMUR = 18,
        DAM_UM_CELS_FAR = 19,
        DAM_UM_MIN_SEC = 20,
        DAM_UM_HOURS_MIN_SEC = 21,
        DAM_UM_STRING = 22,
        DAM_UM_NUM_OF = 23
    }

    public enum DAM_VAL
    {
        DAM_VAL_NONE = 0,
        DAM_VAL_ABSOLUTE = 1,
        DAM_VAL_LINKED_PARAM = 2,
        /// <summary>
        /// Equals the count of codes 0 to 2; the alias below adds no new code.
        /// </summary>
        DAM_VAL_NUM_OF = 3,
        // Name used by the callers: the limit is another parameter, named by its tag.
        DAM_VAL_TAG = DAM_VAL_LINKED_PARAM
    }

    /// <summary>
    /// ComImport with FDual marks IDAM as implemented by the COM server and callable through its
    /// vtable or by DispId through IDispatch. The Guid, the declaration order and the DispIds must
    /// match the server's type library. Without PreserveSig, a failing HRESULT is thrown as an
    /// exception, and a DAM_RETURN_CODE result is the separate retval.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [Guid("15AD7D9D-DED9-450C-AC47-29CADE41E13A")]
    public interface IDAM
    {
        [DispId(1)]
        void stop();

        /// <summary>
        /// ports goes in by reference while handles is filled by the server; both are untyped, so
        /// callers cast the elements.
        /// </summary>
        [DispId(2)]
        void SearchNetworkInterface([In] ref Array ports, out Array handles);

        [DispId(3)]
        void ScanNetwork(int handle, int fromaddr, int toaddr);

        /// <summary>
        /// The record is passed by reference, as COM passes UDT parameters by pointer.
        /// </summary>
        [DispId(4)]
        void AddInstrument(int handle, ref UDTInstrumentInfo info);

        [DispId(5)]
        void ResetInstrumentsList(int handle);

        [DispId(6)]
        void Pm02(int handle, byte address, int start, int interval);

        [DispId(7)]
        void Pm01(int handle, byte address, int button, int press);

        /// <summary>
        /// Fills six separate arrays for one address in a single call; each is an untyped Array
        /// whose element type is set by the server.
        /// </summary>
        [DispId(8)]
        void GetIoConfiguration([In] int handle, [In] byte addr, out Array digin, out Array anin, out Array um, out Array mult, out Array alarms, out Array states);

        [DispId(9)]
        void RemoveInterface(int handle);

        [DispId(10)]
        void StartAcquisition(int handle);

        [DispId(11)]
        void StopAcquisition(int handle);

        [DispId(12)]
        void GetResourcesValue([In] int handle, [In] byte addr, [In] DAM_RESOURCE_TYPE restype, out Array values);

        [DispId(13)]
        void GetResourcesValueSync([In] int handle, [In] byte addr, [In] DAM_RESOURCE_TYPE restype, out Array values);

        [DispId(14)]
        void NetworkCommand(int handle, byte address, DAM_NETWORK_COMMAND cmd, int mode);

        [DispId(15)]
        void GetNetworksList(out Array handles);

        /// <summary>
        /// info is a VT_RECORD SAFEARRAY, and the marshaler builds its elements from the struct
        /// named in SafeArrayUserDefinedSubType. That struct must match the record the type library
        /// describes. Because it is ref, the caller's array goes in and the server's comes back in
        /// the same variable.
        /// </summary>
        [DispId(16)]
        void GetInstrumentsList(int handle, [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_RECORD, SafeArrayUserDefinedSubType = typeof(UDTInstrumentInfo))] ref Array info);

        /// <summary>
        /// Returns a plain int, not a DAM_RETURN_CODE.
        /// </summary>
        [DispId(17)]
        int GetAcquisitionState([In] int handle);

        /// <summary>
        /// info is marshaled as a VT_RECORD SAFEARRAY of UDTResourceDefinition, the same way as the
        /// instrument list.
        /// </summary>
        [DispId(18)]
        void AcquisitionConfig([In] int handle, [In] DAM_RES_OPER oper, [In][MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_RECORD, SafeArrayUserDefinedSubType = typeof(UDTResourceDefinition))] ref Array info);

        [DispId(19)]
        void GetProtectionInfo([In][Out] ref UDTProtectionInfo info);

        /// <summary>
        /// Takes no handle; name and description come back as BSTRs and groups as an untyped Array.
        /// </summary>
        [DispId(20)]
        DAM_RETURN_CODE GetModelInfo([In] ref UDTTargetModel target, [MarshalAs(UnmanagedType.BStr)] out string name, [MarshalAs(UnmanagedType.BStr)] out string description, out Array groups);

        [DispId(21)]
        DAM_RETURN_CODE GetParametersInfo([In] int handle, [In] ref UDTTargetModel target, [In] int group, [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_RECORD, SafeArrayUserDefinedSubType = typeof(UDTParamInfo))] out Array parameters);

        /// <summary>
        /// value is marshaled as a VARIANT (UnmanagedType.Struct on object) in both directions, so
        /// whatever the caller puts in is sent and then replaced by the server's value. Failures
        /// such as a missing parameter arrive as the returned code.
        /// </summary>
        [DispId(22)]
        DAM_RETURN_CODE ReadSingleParameter([In] int handle, [In] ref UDTInstrumentInfo target, [In] int id_param, [In][Out][MarshalAs(UnmanagedType.Struct)] ref object value);

        [DispId(23)]
        DAM_RETURN_CODE WriteSingleParameter([In] int handle, [In] ref UDTInstrumentInfo target, [In] int id_param, [In][Out][MarshalAs(UnmanagedType.Struct)] ref object value);

        [DispId(24)]
        void StopScanInstruments([In] int handle);

        [DispId(25)]
        void Pm03([In] int handle, [In] byte address, [In] int donum, [In] int on);

        /// <summary>
        /// serialnumber is In/Out: its starting value is sent and then overwritten with the
        /// server's answer.
        /// </summary>
        [DispId(26)]
        DAM_RETURN_CODE GetSerialCodeFromHandle([In] int handle, [In][Out] ref int serialnumber);

        /// <summary>
        /// handle is In/Out like serialnumber above; read the returned code before trusting it.
        /// </summary>
        [DispId(27)]
        DAM_RETURN_CODE GetHandleFromSerialCode([In] int serialcode, [In][Out] ref int handle);

        /// <summary>
        /// strValue is sent as a BSTR alongside the command code.
        /// </summary>
        [DispId(28)]
        void NetworkCommandExt([In] int handle, [In] byte addr, [In] DAM_COMMAND_EXT cmd, [In][MarshalAs(UnmanagedType.BStr)] string strValue);

        [DispId(29)]
        void GetNetworkCommandExt([In] int handle, [In] byte addr, out Array cmdList);

        /// <summary>
        /// The Get form returns retry and factors as out values, while SetCommParProfile below
        /// takes them in, with factors by ref.
        /// </summary>
        [DispId(30)]
        void GetCommParProfile([In] int handle, [In] DAM_INT_COMMPAR_PROFILE profile, out int retry, out Array factors);

        [DispId(31)]
        void SetCommParProfile([In] int handle, [In] DAM_INT_COMMPAR_PROFILE profile, [In] int retry, [In] ref Array factors);

        [DispId(32)]
        void GetSessionCommParProfile([In] int handle, out DAM_INT_COMMPAR_PROFILE profile);

        [DispId(33)]
        void SetSessionCommParProfile([In] int handle, [In] DAM_INT_COMMPAR_PROFILE profile);

        /// <summary>
        /// Same retry and factor pair as the profiles, but for the single instrument at address on
        /// the handle.
        /// </summary>
        [DispId(34)]
        void GetInstrumentCommPar([In] int handle, [In] byte address, out int retry, out Array factors);

        [DispId(35)]
        void SetInstrumentCommPar([In] int handle, [In] byte address, [In] int retry, [In] ref Array factors);
    }
}
