/*
 * Exposes the network-layer NetworkInterfaceProxy singleton to the business layer through static
 * methods and rethrows its timeout, IO and access errors as nested exception types. Detect
 * converts the interface information into business types, and SecondaryPortPowerSwitch forwards a
 * power change. ValidateApplicationUpgrade power-cycles the secondary port, waits for the I2C bus
 * to free up, power-cycles again, and then compares the device's family and release with the
 * expected values. It records each phase in DeviceManagerSession.CurrentOperation as it goes.
 */
using System;

namespace Ixvoto.DeviceManager.Business
{
    #region NetworkInterfaceProxy

    public class NetworkInterfaceProxy
    {
        #region Data enums & structs

        /// <summary>
        /// Detect returns this struct with both strings filled from the network values' ToString
        /// and the authorization level mapped.
        /// </summary>
        public struct NetworkInterfaceInformation
        {
            public string Version;
            public string SerialNumber;
            public AuthorizationLevel AuthorizationLevel;
        }

        /// <summary>
        /// Complete is the level at which DeviceProxy.Create ignores the device's MOD code; Unknown
        /// absorbs any network level that has no match here.
        /// </summary>
        public enum AuthorizationLevel
        {
            Complete = 0,
            Manufacturer = 1,
            Service = 2,
            EndUser = 3,
            Clone = 4,
            Unknown = 5
        }

        /// <summary>
        /// Converted to the network protocol enum by casting through int, so member order must
        /// match the network enum's numeric values.
        /// </summary>
        public enum ValidateApplicationUpgradeProtocolType
        {
            Micronet,
            Modbus
        }

        /// <summary>
        /// Also cast through int in both directions against the network parity enum, so reordering
        /// members changes which parity the device is opened with.
        /// </summary>
        public enum ValidateApplicationUpgradeParityType
        {
            None,
            Even,
            Odd,
            STXOddAndEven
        }

        #endregion

        #region Exception Classes

        public class UnableToOpenComPortException : System.ApplicationException
        {
            public UnableToOpenComPortException(System.SystemException innerException)
                : base(string.Empty, innerException)
            { }
        }

        public class UnableToCommunicateWithDeviceException : System.ApplicationException
        {
            public UnableToCommunicateWithDeviceException(System.SystemException innerException)
                : base(string.Empty, innerException)
            { }
        }

        #endregion

        #region Constants

        /// <summary>
        /// All values are in milliseconds: 5000 after each power switch, 1000 between I2C polls and
        /// a 40000 polling window. One full validation therefore sleeps at least 4 × 5 s = 20 s,
        /// and up to about 60 s when the bus stays busy.
        /// </summary>
        private const int NETWORK_INTERFACE_SECONDARY_PORT_POWER_OFF_ON_DELAY = 5 * 1000;
        private const int NETWORK_INTERFACE_TEST_I2CBUS_DELAY = 1 * 1000;
        private const int NETWORK_INTERFACE_TEST_I2CBUS_TIMEOUT = 40 * 1000;

        #endregion

        #region Public Methodss

        /// <summary>
        /// Returns null when the network layer reports no interface on the port; otherwise it
        /// returns the converted information.
        /// </summary>
        public static NetworkInterfaceInformation? Detect(string portName)
        {
            NetworkInterfaceInformation? networkInterfaceInformation = null;

            try
            {
                Ixvoto.DeviceManager.Network.NetworkInterfaceInformation? networkInformation = Ixvoto.DeviceManager.Network.NetworkInterfaceProxy.Instance.Detect(portName);

                if (networkInformation.HasValue == true)
                {
                    networkInterfaceInformation = getBusinessNetworkInterfaceInformation(networkInformation.Value);
                }
            }
            catch (System.TimeoutException TimeoutException)
            {
                throw new UnableToCommunicateWithDeviceException(TimeoutException);
            }
            catch (System.IO.IOException ioException)
            {
                throw new UnableToOpenComPortException(ioException);
            }
            catch (System.UnauthorizedAccessException unauthorizedAccessException)
            {
                throw new UnableToOpenComPortException(unauthorizedAccessException);
            }

            return networkInterfaceInformation;
        }

        /// <summary>
        /// The local struct is created without new, so every field must be assigned before it is
        /// returned; the switch's default case guarantees that AuthorizationLevel is always set.
        /// </summary>
        private static NetworkInterfaceInformation? getBusinessNetworkInterfaceInformation(Ixvoto.DeviceManager.Network.NetworkInterfaceInformation networkInterfaceInformation)
        {
            NetworkInterfaceInformation information;



            information.Version = networkInterfaceInformation.Version.ToString();
            information.SerialNumber = networkInterfaceInformation.SerialNumber.ToString();

            #region information.AuthorizationLevel
            switch (networkInterfaceInformation.Authorization)
            {
                case Ixvoto.DeviceManager.Network.AuthorizationLevel.Complete:
                    information.AuthorizationLevel = AuthorizationLevel.Complete;
                    break;
                case Ixvoto.DeviceManager.Network.AuthorizationLevel.Manufacturer:
                    information.AuthorizationLevel = AuthorizationLevel.Manufacturer;
                    break;
                case Ixvoto.DeviceManager.Network.AuthorizationLevel.Service:
                    information.AuthorizationLevel = AuthorizationLevel.Service;
                    break;
                case Ixvoto.DeviceManager.Network.AuthorizationLevel.EndUser:
                    information.AuthorizationLevel = AuthorizationLevel.EndUser;
                    break;
                case Ixvoto.DeviceManager.Network.AuthorizationLevel.Clone:
                    information.AuthorizationLevel = AuthorizationLevel.Clone;
                    break;
                default:
                    information.AuthorizationLevel = AuthorizationLevel.Unknown;
                    break;
            }
            #endregion


            return information;
        }

        /// <summary>
        /// Forwards the power change, rethrowing timeouts and port errors as this class's
        /// exceptions.
        /// </summary>
        public static void SecondaryPortPowerSwitch(string portName, bool powerOn)
        {
            try
            {
                Ixvoto.DeviceManager.Network.NetworkInterfaceProxy.Instance.SecondaryPortPowerSwitch(portName, powerOn);
            }
            catch (System.TimeoutException timeoutException)
            {
                throw new UnableToCommunicateWithDeviceException(timeoutException);
            }
            catch (System.IO.IOException ioException)
            {
                throw new UnableToOpenComPortException(ioException);
            }
            catch (System.UnauthorizedAccessException unauthorizedAccessException)
            {
                throw new UnableToOpenComPortException(unauthorizedAccessException);
            }

        }

        /// <summary>
        /// Takes the port, address and baud rate from the proxy, and casts parity and protocol
        /// through int into this class's enums, which the other overload then casts back into
        /// network enums.
        /// </summary>
        public static bool ValidateApplicationUpgrade(ushort family, byte release, DeviceProxy deviceProxy)
        {
            return ValidateApplicationUpgrade(family, release, deviceProxy.PortName, deviceProxy.Address, deviceProxy.BaudRate, (ValidateApplicationUpgradeParityType)(int)deviceProxy.Parity, (ValidateApplicationUpgradeProtocolType)(int)deviceProxy.ProtocolType);
        }

        /// <summary>
        /// Returns false when the I2C bus stays busy for the whole window or when the family or
        /// release read back differs; it returns true otherwise. CurrentOperation keeps its last
        /// phase afterwards: ApplicationUpgrade after a bus timeout, ApplicationValidation in every
        /// other case.
        /// </summary>
        public static bool ValidateApplicationUpgrade(ushort family, byte release, string deviceProxyPortName, string deviceProxyAddress, int deviceProxyBaudRate, ValidateApplicationUpgradeParityType validateApplicationUpgradeParityType, ValidateApplicationUpgradeProtocolType validateApplicationUpgradeProtocolType)
        {
            Ixvoto.DeviceManager.Network.DeviceProxy.ParityType networkParityType = (Ixvoto.DeviceManager.Network.DeviceProxy.ParityType)(int)validateApplicationUpgradeParityType;
            Ixvoto.DeviceManager.Network.DeviceProxy.ProtocolType networkProtocolType = (Ixvoto.DeviceManager.Network.DeviceProxy.ProtocolType)(int)validateApplicationUpgradeProtocolType;
            try
            {
                DeviceManagerSession.Instance.CurrentOperation = DeviceManagerSession.Operation.ApplicationUpgrade;

                //Power Switch OFF/ON secondary port
                SecondaryPortPowerSwitch(deviceProxyPortName , false);
                System.Threading.Thread.Sleep(NETWORK_INTERFACE_SECONDARY_PORT_POWER_OFF_ON_DELAY);
                SecondaryPortPowerSwitch(deviceProxyPortName , true);
                System.Threading.Thread.Sleep(NETWORK_INTERFACE_SECONDARY_PORT_POWER_OFF_ON_DELAY);

                // The result is true when the wait timed out with the bus still busy, and that
                // ends validation early with false.
                bool i2CBusTestTimeOut = testI2CBusIsBusy();

                if (i2CBusTestTimeOut == true)
                    return false;
                

                DeviceManagerSession.Instance.CurrentOperation = DeviceManagerSession.Operation.ApplicationValidation;

                //Power Switch OFF/ON secondary port
                SecondaryPortPowerSwitch(deviceProxyPortName , false);
                System.Threading.Thread.Sleep(NETWORK_INTERFACE_SECONDARY_PORT_POWER_OFF_ON_DELAY);
                SecondaryPortPowerSwitch(deviceProxyPortName, true);
                System.Threading.Thread.Sleep(NETWORK_INTERFACE_SECONDARY_PORT_POWER_OFF_ON_DELAY);

                

                //Read Device FLX
                ushort[] deviceFamilyAndRelease = Ixvoto.DeviceManager.Network.NetworkInterfaceProxy.Instance.ReadDeviceFamilyAndRelease(networkProtocolType, deviceProxyAddress, deviceProxyBaudRate, networkParityType, false);
                // The release byte widens to ushort for the comparison. Expecting family 0x0102
                // and release 3, a read of [0x0102, 4] returns false.
                if (deviceFamilyAndRelease[0] != family || deviceFamilyAndRelease[1] != release)
                    return false;
            }
            catch (System.TimeoutException TimeoutException)
            {
                throw new UnableToCommunicateWithDeviceException(TimeoutException);
            }
            catch (System.IO.IOException ioException)
            {
                throw new UnableToOpenComPortException(ioException);
            }
            catch (System.UnauthorizedAccessException unauthorizedAccessException)
            {
                throw new UnableToOpenComPortException(unauthorizedAccessException);
            }

            return true;
        }

        #endregion
        #region Private Methods

        /// <summary>
        /// Polls ReadI2CBus until bit 0 of the first byte is clear and returns false as soon as
        /// that happens, with no further sleep. If the bit is still set when the 40 s window
        /// closes, it returns true. With one second between polls, that is about 40 reads.
        /// </summary>
        private static bool testI2CBusIsBusy()
        {
            bool testI2CBusTimeOut = true;
            int nowTick = System.Environment.TickCount;
            for (int tickCount = nowTick; tickCount < nowTick + NETWORK_INTERFACE_TEST_I2CBUS_TIMEOUT ; tickCount = System.Environment.TickCount)
            {
                byte[] i2CBusStatus = Ixvoto.DeviceManager.Network.NetworkInterfaceProxy.Instance.ReadI2CBus();
                if ((i2CBusStatus[0] & 0x01) == 0)
                {
                    testI2CBusTimeOut = false;
                    break;
                }
                else
                    testI2CBusTimeOut = true;

                System.Threading.Thread.Sleep(NETWORK_INTERFACE_TEST_I2CBUS_DELAY);
            }

            return testI2CBusTimeOut;
        }

        #endregion
    }
    #endregion
}
