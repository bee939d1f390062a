/*
 * Exposes a PCInterface's full serial port settings as an archived property. Reading
 * PortSettingProxy before any value has been set first installs defaults of 19200 baud, even
 * parity, 8 data bits and one stop bit. Every read then wraps the interface's current settings in
 * a new proxy. Setting the property copies the settings into the interface and marks the proxy
 * initialized.
 */
using System;
using System.IO.Ports;
using Ixvoto.BusinessObjects;
using Ixvoto.DataAcquisition.Engine.Binarization;

namespace Ixvoto.DataAcquisition.Engine.Proxies
{
      #region PCInterfaceProxy Class

      /// <summary>
      /// This class represents the proxy class supporting PCInterface object.
      /// </summary>
      [Serializable]
      [ArchiveType(40005)]
      public class PCInterfaceProxy : SerialWithPortsSettingsInterfaceProxy
      {
            #region Constants

            /// <summary>
            /// Archive id of PortSettingProxy.
            /// </summary>
            private const uint PORT_SETTINGS_PID = 100;

            #endregion Constants

            #region Constructors

            /// <summary>
            /// Without an argument, the proxy gets a new PCInterface of its own.
            /// </summary>
            public PCInterfaceProxy()
                  : base(new PCInterface())
            {
            }

            public PCInterfaceProxy(PCInterface pcInterface)
                  : base(pcInterface)
            {
            }
            #endregion Constructors

            #region Properties

            [ArchiveProperty(PORT_SETTINGS_PID)]
            public override FullSerialPortSettingsProxy PortSettingProxy
            {
                  get
                  {
                        if (!this._isInitialized)
                        {
                              // Goes through the setter, which stores the defaults and sets
                              // _isInitialized, so later reads skip this branch.
                              this.PortSettingProxy = new FullSerialPortSettingsProxy(new FullSerialPortSettings(19200, Parity.Even, 8, StopBits.One));
                        }

                        // Each read builds a new proxy around the interface's current settings
                        // object.
                        FullSerialPortSettings fpss = ((PCInterface)this.InterfaceType).PortSettings;
                        FullSerialPortSettingsProxy p = new FullSerialPortSettingsProxy(fpss);
                        return p;
                  }

                  set
                  {
                        ((PCInterface)this.InterfaceType).PortSettings = value.FullSerialPortSettings;
                        this._isInitialized = true;
                  }
            }

            #endregion
      }

      #endregion
}
