/*
 * Keys of licence parameters, one constant for each parameter. Each value equals the constant name
 * after LIC_PRM_, written in mixed case, and the 28 entries are in alphabetical order. The class
 * is not static, but it holds only constants, so they are read through the type name. As const
 * fields, their values are compiled into callers.
 */
using System;
using Ixvoto.Renvora.Constants;

namespace Ixvoto.Renvora.Constants
{
    public class LicenceConstants
    {
        /// <summary>
        /// Most keys end in Enabled. The Max...Count keys and the ParameterReadLevel and
        /// ParameterWriteLevel keys stand apart, as do identity keys such as CustomerIndex,
        /// SerialNumber and Version.
        /// </summary>
        public const string LIC_PRM_ADVANCEDSCHEDULERENABLED = "AdvancedSchedulerEnabled";
        public const string LIC_PRM_ASNYCREADENABLED = "AsnycReadEnabled";
        public const string LIC_PRM_CENTRALDATAHANDLINGENABLED = "CentralDataHandlingEnabled";
        public const string LIC_PRM_CUSTOMERINDEX = "CustomerIndex";
        public const string LIC_PRM_DEMOMODE = "DemoMode";
        public const string LIC_PRM_DOCTEMPLATESENABLED = "DocTemplatesEnabled";
        public const string LIC_PRM_FIRMWAREUPDATEENABLED = "FirmwareUpdateEnabled";
        public const string LIC_PRM_GLOBALCOMMANDSENABLED = "GlobalCommandsEnabled";
        public const string LIC_PRM_INSTRUMENTDEBUGGINGENABLED = "InstrumentDebuggingEnabled";
        public const string LIC_PRM_LAYOUTENABLED = "LayoutEnabled";
        public const string LIC_PRM_MAXEXTRACLIENTCOUNT = "MaxExtraClientCount";
        public const string LIC_PRM_MAXINSTRUMENTCOUNT = "MaxInstrumentCount";
        public const string LIC_PRM_MAXNETWORKCOUNT = "MaxNetworkCount";
        public const string LIC_PRM_MEDIUMSCHEDULERENABLED = "MediumSchedulerEnabled";
        public const string LIC_PRM_MODBUSPROTOCOLENABLED = "ModbusProtocolEnabled";
        public const string LIC_PRM_PARAMETERREADLEVEL = "ParameterReadLevel";
        public const string LIC_PRM_PARAMETERSHANDLERENABLED = "ParametersHandlerEnabled";
        public const string LIC_PRM_PARAMETERWRITELEVEL = "ParameterWriteLevel";
        public const string LIC_PRM_SCHEDULERENABLED = "SchedulerEnabled";
        public const string LIC_PRM_SERIALNUMBER = "SerialNumber";
        public const string LIC_PRM_SETUPSYNCENABLED = "SetupSyncEnabled";
        public const string LIC_PRM_SIMPLIFIEDALARMS = "SimplifiedAlarms";
        public const string LIC_PRM_SOFTWAREVERSION = "SoftwareVersion";
        public const string LIC_PRM_STANDARDREMOTEACCESSENABLED = "StandardRemoteAccessEnabled";
        public const string LIC_PRM_TOTALREMOTEACCESSENABLED = "TotalRemoteAccessEnabled";
        public const string LIC_PRM_VERSION = "Version";
        public const string LIC_PRM_VIRTUALVARIABLESENABLED = "VirtualVariablesEnabled";
        public const string LIC_PRM_WEBSERVERMODE = "WebServerMode";
    }
}
