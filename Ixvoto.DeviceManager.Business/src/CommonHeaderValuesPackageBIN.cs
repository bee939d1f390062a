/*
 * Holds one header block as typed numbers and flags, and converts it to and from
 * CommonHeaderValuesFileBIN, whose fields are strings. Empty or missing strings become sentinel
 * "undefined" values: 0xFFFF for UInt16 fields, 0x00 for the release byte and false for the flags.
 * Encoding and the _ForLabel getters turn those sentinels back into empty strings, so a read
 * followed by an encode round-trips. Empty hands out one shared instance in which every field
 * keeps its default.
 */
using System;
using Ixvoto.DeviceManager.Persistence;

namespace Ixvoto.DeviceManager.Business
{
    public class CommonHeaderValuesPackageBIN
    {
        #region -- Constant values Definition --
        /// <summary>
        /// The sentinel lies inside the UInt16 range, so a real value of 65535 can't be told apart
        /// from "undefined" and is written back as empty.
        /// </summary>
        private static UInt16 UINT_16_UNDEFINED = 0xFFFF;
        /// <summary>
        /// Release 0 counts as undefined, so a release of "0" is read as 0 and encoded back as an
        /// empty string.
        /// </summary>
        private static Byte BYTE_UNDEFINED = 0x00;
        private static String LABEL_UNDEFINED = "";
        #endregion
        #region -- Private & Protected modifiers --
        private UInt16 _MOD = UINT_16_UNDEFINED;
        private UInt16 _PCH = UINT_16_UNDEFINED;
        private UInt16 _DRV = UINT_16_UNDEFINED;
        
        private Boolean _alarmAreaEnabled = false;
        public UInt16 _alarmCount = UINT_16_UNDEFINED;

        private Boolean _applicationAreaEnabled = false;
        private UInt16 _applicationFamily = UINT_16_UNDEFINED;
        private Byte _applicationRelease = BYTE_UNDEFINED;
        public UInt16 _applicationDriver = UINT_16_UNDEFINED;
        #endregion
        #region -- Empty Object --
        private static CommonHeaderValuesPackageBIN _empty;
        #endregion

        
        /// <summary>
        /// Leaves every field at its sentinel or false; only Empty uses it.
        /// </summary>
        private CommonHeaderValuesPackageBIN() { }
        public CommonHeaderValuesPackageBIN(UInt16 mod, UInt16 pch, UInt16 drv,
            Boolean alarmAreaEnabled, Boolean applicationAreaEnabled,
            UInt16 applicationFamily, Byte applicationRelease, UInt16 applicationDriver,
            UInt16 alarmCount)
        {
            this._MOD = mod;
            this._PCH = pch;
            this._DRV = drv;
            this._applicationAreaEnabled = applicationAreaEnabled;
            this._alarmAreaEnabled = alarmAreaEnabled;
            this._applicationFamily = applicationFamily;
            this._applicationRelease = applicationRelease;
            this._applicationDriver = applicationDriver;
            this._alarmCount = alarmCount;
        }
        /// <summary>
        /// Each non-empty string goes through Parse, which throws on non-numeric text or
        /// out-of-range values (for example "70000" for a UInt16 or "300" for the release byte).
        /// The flags go through Boolean.Parse, which accepts "True" or "False" in any case.
        /// </summary>
        public CommonHeaderValuesPackageBIN(CommonHeaderValuesFileBIN headerFromIni)
        {
            this._MOD = !String.IsNullOrEmpty(headerFromIni.MOD) ? UInt16.Parse(headerFromIni.MOD) : UINT_16_UNDEFINED;
            this._PCH = !String.IsNullOrEmpty(headerFromIni.PCH) ? UInt16.Parse(headerFromIni.PCH) : UINT_16_UNDEFINED;
            this._DRV = !String.IsNullOrEmpty(headerFromIni.DRV) ? UInt16.Parse(headerFromIni.DRV) : UINT_16_UNDEFINED;

            this._applicationAreaEnabled = !String.IsNullOrEmpty(headerFromIni.ApplicationAreaEnabled) ? Boolean.Parse(headerFromIni.ApplicationAreaEnabled) : false;
            this._alarmAreaEnabled = !String.IsNullOrEmpty(headerFromIni.AlarmAreaEnabled) ? Boolean.Parse(headerFromIni.AlarmAreaEnabled) : false;

            this._applicationFamily = !String.IsNullOrEmpty(headerFromIni.ApplicationFamily) ? UInt16.Parse(headerFromIni.ApplicationFamily) : UINT_16_UNDEFINED;
            this._applicationRelease = !String.IsNullOrEmpty(headerFromIni.ApplicationRelease) ? Byte.Parse(headerFromIni.ApplicationRelease) : BYTE_UNDEFINED;
            this._applicationDriver = !String.IsNullOrEmpty(headerFromIni.ApplicationDriver) ? UInt16.Parse(headerFromIni.ApplicationDriver) : UINT_16_UNDEFINED;
            this._alarmCount = !String.IsNullOrEmpty(headerFromIni.AlarmCount) ? UInt16.Parse(headerFromIni.AlarmCount) : UINT_16_UNDEFINED;
        }

        /// <summary>
        /// Numeric fields holding their sentinel become String.Empty, and all others are written as
        /// decimal text. Flags are always written, as "True" or "False", which the reading
        /// constructor parses back.
        /// </summary>
        public CommonHeaderValuesFileBIN EncodeToIniValues()
        {
            CommonHeaderValuesFileBIN headerToSave = new CommonHeaderValuesFileBIN();
            headerToSave.MOD = this.MOD != UINT_16_UNDEFINED ? this.MOD.ToString() : String.Empty;
            headerToSave.PCH = this.PCH != UINT_16_UNDEFINED ? this.PCH.ToString() : String.Empty;
            headerToSave.DRV = this.DRV != UINT_16_UNDEFINED ? this.DRV.ToString() : String.Empty;

            headerToSave.ApplicationAreaEnabled = this.ApplicationAreaEnabled.ToString();
            headerToSave.AlarmAreaEnabled = this.AlarmAreaEnabled.ToString();
            
            headerToSave.ApplicationFamily = this.ApplicationFamily != UINT_16_UNDEFINED ? this.ApplicationFamily.ToString() : String.Empty;
            headerToSave.ApplicationRelease = this.ApplicationRelease != BYTE_UNDEFINED ? this.ApplicationRelease.ToString() : String.Empty;
            headerToSave.ApplicationDriver = this.ApplicationDriver != UINT_16_UNDEFINED ? this.ApplicationDriver.ToString() : String.Empty;
            headerToSave.AlarmCount = this.AlarmCount != UINT_16_UNDEFINED ? this.AlarmCount.ToString() : String.Empty;

            return headerToSave;
        }

        #region -- Public accessors --
        public UInt16 MOD
        {
            get { return this._MOD; }
        }

        public UInt16 PCH
        {
            get { return this._PCH; }
        }

        public UInt16 DRV
        {
            get { return this._DRV; }
        }

        public Boolean AlarmAreaEnabled
        {
            get { return this._alarmAreaEnabled; }
        }

        public UInt16 AlarmCount
        {
            get { return this._alarmCount; }
        }

        public Boolean ApplicationAreaEnabled
        {
            get { return this._applicationAreaEnabled; }
        }

        public UInt16 ApplicationFamily
        {
            get { return this._applicationFamily; }
        }

        public Byte ApplicationRelease
        {
            get { return this._applicationRelease; }
        }

        public UInt16 ApplicationDriver
        {
            get { return this._applicationDriver; }
        }
        #endregion
        #region -- Public label methods --
        /// <summary>
        /// The _ForLabel getters use the same sentinel tests as EncodeToIniValues, so an undefined
        /// field shows as an empty label rather than 65535 or 0.
        /// </summary>
        public String MOD_ForLabel
        {
            get { return this._MOD != UINT_16_UNDEFINED ? this._MOD.ToString() : LABEL_UNDEFINED; }
        }

        public String PCH_ForLabel
        {
            get { return this._PCH != UINT_16_UNDEFINED ? this._PCH.ToString() : LABEL_UNDEFINED; }
        }

        public String DRV_ForLabel
        {
            get { return this._DRV != UINT_16_UNDEFINED ? this._DRV.ToString() : LABEL_UNDEFINED; }
        }

        public String ApplicationFamily_ForLabel
        {
            get { return this._applicationFamily != UINT_16_UNDEFINED ? this._applicationFamily.ToString() : LABEL_UNDEFINED; }
        }

        public String ApplicationRelease_ForLabel
        {
            get { return this._applicationRelease != BYTE_UNDEFINED ? this._applicationRelease.ToString() : LABEL_UNDEFINED; }
        }

        public String ApplicationDriver_ForLabel
        {
            get { return this._applicationDriver != UINT_16_UNDEFINED ? this._applicationDriver.ToString() : LABEL_UNDEFINED; }
        }

        public String AlarmCount_ForLabel
        {
            get { return this._alarmCount != UINT_16_UNDEFINED ? this._alarmCount.ToString() : LABEL_UNDEFINED; }
        }
        #endregion

        #region -- Empty Object --
        /// <summary>
        /// Created on first access and then reused; callers share the same object, whose values
        /// can't change because there are no setters.
        /// </summary>
        public static CommonHeaderValuesPackageBIN Empty
        {
            get
            {
                if (_empty == null) _empty = new CommonHeaderValuesPackageBIN();
                return _empty;
            }
        }
        #endregion
    }
}
