// Stand-in for the DAMSERVER COM server: the records of its type library that the project passes
// (same names and fields as the interop part 005).
using System;
using System.Runtime.InteropServices;

namespace DAMSERVERLib
{
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    public struct UDTAcquiredResource
    {
        public int net_address;
        public int sub_address;
        public DAM_RESOURCE_TYPE type;
        public int index;
        public int id;
        public float value;
        public int nolink;
        public int timestamp;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    public struct UDTInstrumentInfo
    {
        public int address;
        public int family_msb;
        public int family_lsb;
        public int version_msb;
        public int version_lsb;
        public int software_day;
        public int software_month;
        public int software_year;
        public int device_code_msb;
        public int device_code_lsb;
        public int pch_msb;
        public int pch_lsb;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public struct UDTParamInfo
    {
        public int id;
        public string tag;
        public DAM_TYPE type;
        public DAM_VAL min_type;
        public object min_val;
        public string min_tag;
        public DAM_VAL max_type;
        public object max_val;
        public string max_tag;
        public object default_val;
        public DAM_UM um;
        public int dec_point_pos;
        public int write_enable;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    public struct UDTProtectionInfo
    {
        public int is_valid;
        public DAM_INTERFACE_TYPE interface_type;
        public int max_networks;
        public int ts_01;
        public int max_instruments;
        public int is_demo_mode;
        public int has_async_read;
        public int has_global_command;
        public int ts_02;
        public int ts_03;
        public int parameter_read_level;
        public int parameter_write_level;
        public int ts_04;
        public int ts_05;
        public int ts_06;
        public int ts_07;
        public int ts_08;
        public int ts_09;
        public int ts_10;
        public int ts_11;
        public int ts_12;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    public struct UDTResourceDefinition
    {
        public int address;
        public DAM_RESOURCE_TYPE type;
        public int index;
        public int id;
        public int sample_time;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    public struct UDTTargetModel
    {
        public int family_msb;
        public int family_lsb;
        public int version_msb;
        public int version_lsb;
        public int device_code_msb;
        public int device_code_lsb;
        public int pch_msb;
        public int pch_lsb;
        public int address;
    }
}
