/*
 * Flashes firmware onto a serial-connected device and queries it over two byte protocols. The
 * Micronet frames (ping, version, boot-mode request) carry a one's-complement sum checksum, high
 * byte first. The direct-link frames (sync, password, erase, blank check, write, reset) use
 * ESC…EOT framing and a different sum checksum, low byte first. UploadFirmware drives the
 * sequence: it marks the flash sectors touched by the image, optionally puts the device into boot
 * mode, switches the port to 115200 8N1, then syncs, authenticates, erases and blank-checks the
 * marked sectors, writes the records and resets. All of this state is static: the sector erase
 * map, the event delegate and the shared SerialCommunication frame and port.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.IO.Ports;
using System.Globalization;

namespace Ixvoto.BiosUpdater
{
    class Ewcm9000
    {
        /// <summary>
        /// Inclusive flash address bounds of one sector: an address belongs to the sector when
        /// startAddress &lt;= address &lt;= endAddress.
        /// </summary>
        protected struct MemoryAddressRange
        {
            public uint startAddress;
            public uint endAddress;

            public MemoryAddressRange(uint start, uint end)
            {
                startAddress = start;
                endAddress = end;
            }
        }

        /// <summary>
        /// Micronet protocol constants. The byte-index constants locate fields inside a received
        /// Micronet reply frame.
        /// </summary>
        private const byte MICRONET_STX = 0x82;
        private const byte MICRONET_PING = 0xd0;
        private const byte MICRONET_VER = 0x56;
        private const byte MICRONET_SENDER = 0x31;
        private const byte MICRONET_ACK = 0x05;
        private const byte MICRONET_NACK = 0x06;
        private const int MICRONET_FRAME_COMMAND_BYTEINDEX = 1;
        private const int MICRONET_FRAME_SENDER_BYTEINDEX = 2;
        private const int MICRONET_FRAME_VER_FAMILY_FIRST_BYTEINDEX = 6;
        private const int MICRONET_FRAME_VER_RELEASE_FIRST_BYTEINDEX = 8;

        /// <summary>
        /// Direct-link protocol constants. Its ACK has the same value as MICRONET_NACK, so the two
        /// sets must not be mixed between protocols.
        /// </summary>
        const byte ACK = 0x06;
        const byte NACK = 0x15;
        const byte SYNC = 0x90;
        const byte ESC = 0x1B;
        const byte COMMAND_PASSWORD = 0x73;
        const byte COMMAND_ERASE_BLOCK = 0x75;
        const byte COMMAND_BLANK_CHECK_BLOCK = 0x77;
        const byte COMMAND_WRITE_DATA = 0x74;
        const byte COMMAND_RESET = 0x7E;
        const byte EOT = 0x4;
        const uint LOWER_WORD_MASK = 0xFFFF;
        const uint LOWER_BYTE_MASK = 0xFF;
        /// <summary>
        /// Key of the highest sector in MemorySectorMap. Whether it is erased and written is
        /// decided by the caller's bootSectorOverwrite flag, not by the image alone.
        /// </summary>
        const int BOOT_SECTOR_MAPINDEX = 13;

        /// <summary>
        /// Backing delegate for the ExecutionStep event, shared by every caller because it is
        /// static.
        /// </summary>
        private static ExecutionStepHandler f;



        /// <summary>
        /// The accessors are synchronized so that concurrent subscribe and unsubscribe calls do not
        /// lose handlers when the delegate is combined.
        /// </summary>
        public static event ExecutionStepHandler ExecutionStep
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { f += value; }
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { f -= value; }
        }

        /// <summary>Raise an event.</summary>
        public static void OnExecutionStepEvent(ExecutionStepEventArgs e) {
          // A fresh object is passed as sender, so handlers cannot use the sender to tell one call
          // from another; all progress information is in the event arguments.
          if (f != null) { f(new object(), e); }
        }


        private static bool[] _memorySectorEraseMap = null;
        /// <summary>
        /// One flag per sector key, indexed by the MemorySectorMap key. Setting it to null makes
        /// the next read rebuild an all-false array of MemorySectorMap.Count entries (14).
        /// PrepareDataBlocks and WriteDataRecords both read it, so MapInvolvedSectors must run
        /// before them.
        /// </summary>
        private static bool[] MemorySectorEraseMap
        {
            get
            {
                if (_memorySectorEraseMap == null)
                {
                    _memorySectorEraseMap = new bool[MemorySectorMap.Count];
                    for (int i = 0; i < _memorySectorEraseMap.Length; i++)
                    {
                        _memorySectorEraseMap[i] = false;
                    }
                }
                return _memorySectorEraseMap;
            }
            set
            {
                _memorySectorEraseMap = value;
            }
        }

        private static Dictionary<int, MemoryAddressRange> _memorySectorMap = null;
        /// <summary>
        /// Built lazily on first read: 14 contiguous, non-overlapping ranges from 0xF80000 to
        /// 0xFFFFFF. Their sizes differ; for example, key 3 spans 32 KiB and key 4 spans 8 KiB.
        /// </summary>
        private static Dictionary<int, MemoryAddressRange> MemorySectorMap
        {
            get
            {
                if (_memorySectorMap == null)
                {
                    _memorySectorMap = new Dictionary<int, MemoryAddressRange>();

                    _memorySectorMap.Add(0, new MemoryAddressRange(0xf80000, 0xf8ffff));
                    _memorySectorMap.Add(1, new MemoryAddressRange(0xf90000, 0xf9ffff));
                    _memorySectorMap.Add(2, new MemoryAddressRange(0xfa0000, 0xfaffff));
                    _memorySectorMap.Add(3, new MemoryAddressRange(0xfb0000, 0xfb7fff));
                    _memorySectorMap.Add(4, new MemoryAddressRange(0xfb8000, 0xfb9fff));
                    _memorySectorMap.Add(5, new MemoryAddressRange(0xfba000, 0xfbbfff));
                    _memorySectorMap.Add(6, new MemoryAddressRange(0xfbc000, 0xfbffff));
                    _memorySectorMap.Add(7, new MemoryAddressRange(0xfc0000, 0xfcffff));
                    _memorySectorMap.Add(8, new MemoryAddressRange(0xfd0000, 0xfdffff));
                    _memorySectorMap.Add(9, new MemoryAddressRange(0xfe0000, 0xfeffff));
                    _memorySectorMap.Add(10, new MemoryAddressRange(0xff0000, 0xff7fff));
                    _memorySectorMap.Add(11, new MemoryAddressRange(0xff8000, 0xff9fff));
                    _memorySectorMap.Add(12, new MemoryAddressRange(0xffa000, 0xffbfff));
                    _memorySectorMap.Add(BOOT_SECTOR_MAPINDEX, new MemoryAddressRange(0xffc000, 0xffffff));
                }
                return _memorySectorMap;
            }
        }
        
        /// <summary>
        /// Marks each sector that holds at least one address listed in the image. Addresses outside
        /// every range are ignored. Marks are only ever set, never cleared, within one call, apart
        /// from the boot sector, which always takes the flag value.
        /// </summary>
        private static void MapInvolvedSectors(byte[] clearBiosData, bool bootSectorOverwrite)
        {
            // Resetting to null makes the getter rebuild a clean all-false array, so marks left
            // over from an earlier upload do not carry into this one.
            MemorySectorEraseMap = null;

            List<uint> addresses = BiosFileHelper.ListMemoryAddresses(clearBiosData);

            foreach (uint address in addresses)
            {
                int? index = GetAddressSector(address);
                if (index.HasValue)
                {
                    // Comparing the boxed int? with the int is true only when the index has a
                    // value equal to 13; that sector gets bootSectorOverwrite instead of true.
                    if (index.Equals(BOOT_SECTOR_MAPINDEX))
                    {
                        MemorySectorEraseMap[index.Value] = bootSectorOverwrite;
                    }
                    else
                    {
                        MemorySectorEraseMap[index.Value] = true;
                    }
                }
            }
        }

        /// <summary>
        /// Linear search through the sector ranges that returns the first key whose inclusive range
        /// holds the address, or null when none does. For example, 0xFBA123 lies in
        /// 0xFBA000–0xFBBFFF, so the result is 5; 0x100000 gives null.
        /// </summary>
        private static int? GetAddressSector(uint address)
        {
            foreach (KeyValuePair<int, MemoryAddressRange> pair in MemorySectorMap)
            {
                if (address >= pair.Value.startAddress && address <= pair.Value.endAddress)
                {
                    return pair.Key;
                }
            }
            return null;
        }

        /// <summary>
        /// Sends a Micronet ping to the device and reports true only if a reply arrives with a
        /// valid checksum, command byte MICRONET_ACK, and the pinged address echoed in the sender
        /// position. This method opens the port itself and closes it afterward, whether the ping
        /// succeeds or fails.
        /// </summary>
        public static bool MicronetPingDevice(int family, int address)
        {
            bool ret = false;
            byte actualAddress = MicronetDeviceAddress(family, address);

            List<byte> command = new List<byte>();
            command.Add(MICRONET_STX);
            command.Add(MICRONET_PING);
            command.Add(MICRONET_SENDER);
            command.Add(actualAddress);
            command.Add(0x0);

            MicronetSetCrc(command);
            SerialCommunication.Frame.SetSendData(command);

            // A failed open returns before any send, so the port is not closed on this path.
            if (!SerialCommunication.OpenComPort())
            {
                return false;
            }
            if (SerialCommunication.MicronetSendAndGetReply() && MicronetCheckCrc(SerialCommunication.Frame.receiveData))
            {
                // Byte 1 of the reply must be the ACK code and byte 2 must echo the target, so an
                // acknowledgement from another device on the line is rejected.
                if (SerialCommunication.Frame.receiveData[MICRONET_FRAME_COMMAND_BYTEINDEX] == MICRONET_ACK 
                    && SerialCommunication.Frame.receiveData[MICRONET_FRAME_SENDER_BYTEINDEX] == actualAddress)
                {
                    ret = true;
                }
            }
            SerialCommunication.CloseComPort();
            return ret;
        }

        /// <summary>
        /// Requests the version and formats it as "family.release". The string stays empty and the
        /// method returns false unless the reply has a valid checksum and echoes both MICRONET_VER
        /// and the target address. Unlike MicronetPingDevice, it neither opens nor closes the port
        /// here.
        /// </summary>
        public static bool MicronetGetDeviceVersion(int family, int address, out string version)
        {
            bool ret = false;
            version = string.Empty;
            
            byte actualAddress = MicronetDeviceAddress(family, address);

            List<byte> command = new List<byte>();
            command.Add(MICRONET_STX);
            command.Add(MICRONET_VER);
            command.Add(MICRONET_SENDER);
            command.Add(actualAddress);
            command.Add(0x1); // No subcommand : request boot firmware version (index = 0)
            command.Add(0x0);

            MicronetSetCrc(command);
            SerialCommunication.Frame.SetSendData(command);

            // Bytes 6–7 and 8–9 of the reply are read without a length check beyond what
            // MicronetCheckCrc requires, so a shorter valid frame would fail here at the index.
            if (SerialCommunication.MicronetSendAndGetReply() && MicronetCheckCrc(SerialCommunication.Frame.receiveData))
            {
                if (SerialCommunication.Frame.receiveData[MICRONET_FRAME_COMMAND_BYTEINDEX] == MICRONET_VER &&  SerialCommunication.Frame.receiveData[MICRONET_FRAME_SENDER_BYTEINDEX] == actualAddress)
                {
                    // Each field is a big-endian 16-bit value. For example, reply bytes 0x00 0x02
                    // at index 6 and 0x01 0x0A at index 8 give family 2 and release 266, and the
                    // version becomes "2.266".
                    int versionFamily = (SerialCommunication.Frame.receiveData[MICRONET_FRAME_VER_FAMILY_FIRST_BYTEINDEX] << 8) + SerialCommunication.Frame.receiveData[MICRONET_FRAME_VER_FAMILY_FIRST_BYTEINDEX + 1];
                    int release = (SerialCommunication.Frame.receiveData[MICRONET_FRAME_VER_RELEASE_FIRST_BYTEINDEX] << 8) + SerialCommunication.Frame.receiveData[MICRONET_FRAME_VER_RELEASE_FIRST_BYTEINDEX + 1];
                    version = string.Format("{0}.{1}", versionFamily, release);
                    ret = true;
                }
            }

            return ret;
        }
     
        /// <summary>
        /// Sets the device in boot mode.
        /// </summary>
        /// <param name="family">Device family.</param>
        /// <param name="address">Device address within the family.</param>
        /// <returns></returns>
        public static bool MicronetSetBootMode(int family, int address)
        {
            // Frames the boot-mode request with the fixed payload bytes below plus a Micronet
            // checksum.
            byte actualAddress = MicronetDeviceAddress(family, address);

            List<byte> command = new List<byte>();
            command.Add(MICRONET_STX);
            command.Add(0xFF); 
            command.Add(MICRONET_SENDER);
            command.Add(actualAddress);
            command.Add(0x8);
            command.Add(0x52);
            command.Add(0x03);
            command.Add(0x24);
            command.Add(0x0);
            command.Add(0x1);
            command.Add(0x36);
            command.Add(0x0);
            command.Add(0x1);
            

            MicronetSetCrc(command);
            SerialCommunication.Frame.SetSendData(command);

            // no response frame for bootmode!
            SerialCommunication.MicronetSendAndGetReply();
            // The send result is discarded and true is returned unconditionally, so
            // UploadFirmware's failure branch after this call is never taken.
            return true;
        }

        #region CRC

        /// <summary>
        /// Appends the two checksum bytes to the frame, high byte first. The frame must already
        /// contain every other byte, because the sum covers the whole list as it stands.
        /// </summary>
        private static void MicronetSetCrc(IList<byte> command)
        {
            byte highCrc;
            byte lowCrc;
            MicronetComputeCrc(command, out highCrc, out lowCrc);
            command.Add(highCrc);
            command.Add(lowCrc);
        }
        
        /// <summary>
        /// Treats the last two bytes as the checksum, high then low, and recomputes it over
        /// everything before them. A frame of two bytes or fewer is reported as failing.
        /// </summary>
        private static bool MicronetCheckCrc(byte[] frame)
        {
            bool crcChecked = false;
            if (frame.Length > 2)
            {
                byte highCrc = frame[frame.Length - 2];
                byte lowCrc = frame[frame.Length - 1];
                byte calculatedHighCrc;
                byte calculatedLowCrc;

                // The copy leaves out the trailing checksum bytes so that they are not added into
                // the recomputed sum.
                byte[] dataBytesWithoutCrc = new byte[frame.Length - 2];  // Copy the frame without the CRC
                for (int i = 0; i < dataBytesWithoutCrc.Length; i++)
                {
                    dataBytesWithoutCrc[i] = frame[i];
                }

                MicronetComputeCrc(dataBytesWithoutCrc, out calculatedHighCrc, out calculatedLowCrc);
                if (calculatedHighCrc == highCrc && calculatedLowCrc == lowCrc)
                {
                    crcChecked = true;
                }
            }
            return crcChecked;
        }

        /// <summary>
        /// The checksum is the one's complement of the plain byte sum, truncated to 16 bits. For
        /// example, 0x82 0xD0 0x31 0x12 0x00 sums to 0x195; its complement masked to 16 bits is
        /// 0xFE6A, giving high 0xFE and low 0x6A.
        /// </summary>
        private static void MicronetComputeCrc(IList<byte> bytestream, out byte highCrc, out byte lowCrc)
        {
            uint sum = 0;
            for (int i = 0; i < bytestream.Count; i++)
            {
                sum += bytestream[i];
            }

            // The complement is taken on the full 32-bit sum and then masked. This equals 0xFFFF
            // minus the sum for any sum below 0x10000.
            sum = ~(sum); // bitwise ~
            sum = sum & LOWER_WORD_MASK; // truncate to a word (2 bytes)

            highCrc = (byte)(sum >> 8);
            lowCrc = (byte)(sum & LOWER_BYTE_MASK);
        }
        #endregion


        #region Firmware Upload

        /// <summary>
        /// The steps run in a fixed order, and each returns false at the first failure. Sectors are
        /// mapped first, then the device is optionally switched to boot mode with a five-step wait.
        /// The port is then reconfigured for the direct link, and the device is synced, given the
        /// password, has its marked sectors erased and blank-checked, has the records written, and
        /// is reset. Progress and activity text are reported through ExecutionStep events.
        /// </summary>
        public static bool UploadFirmware(int family, int address, byte[] clearFirmwareData, bool bootSectorOverwrite, bool assumeBootMode)
        {
            // Map flash sectors to be erased
            // - Actually only those sectors, to which data will be written...

            ExecutionStepEventArgs eventArgs = new ExecutionStepEventArgs("Map sectors", string.Empty);
            OnExecutionStepEvent(eventArgs);
            // This must come before PrepareDataBlocks and WriteDataRecords, which both read the
            // erase map it builds.
            MapInvolvedSectors(clearFirmwareData, bootSectorOverwrite);


            // When assumeBootMode is true, the caller states that the device is already in boot
            // mode, so the boot-mode request and the reboot wait are skipped.
            if (!assumeBootMode)
            {
                // Set boot mode
                OnExecutionStepEvent(new ExecutionStepEventArgs("Set boot mode", string.Empty));
                if (!MicronetSetBootMode(family, address))
                {
                    return false;
                }
                OnExecutionStepEvent(new ExecutionStepEventArgs("Waiting for device to reboot...", string.Empty, 0, 5, StepInfos.UpdateActivity | StepInfos.UpdateProgress | StepInfos.SetProgressMax));
                // Reports progress 1 to 5, pausing one second after each, for about five seconds
                // in total, while the device restarts. The maximum of 5 was set in the preceding
                // event.
                for (int i = 0; i < 5; i++)
                {
                    OnExecutionStepEvent(new ExecutionStepEventArgs(i+1));
                    System.Threading.Thread.Sleep(1000);
                }
            }


            // The timeout is set before the port is reconfigured for the direct-link exchanges
            // that follow.
            SerialCommunication.Timeout = 2000;
            if (!SetupComPortForDirectLink())
            {
                return false;
            }


            // Resets the progress value to 0 before the direct-link steps begin their own
            // counting.
            OnExecutionStepEvent(new ExecutionStepEventArgs(0));

            OnExecutionStepEvent(new ExecutionStepEventArgs("Synchronizing with device", string.Empty));
            if (!SyncDevice())
            {
                return false;
            }

            OnExecutionStepEvent(new ExecutionStepEventArgs("Sending password to device", string.Empty));
            if (!SendPassword())
            {
                return false;
            }

            OnExecutionStepEvent(new ExecutionStepEventArgs("Preparing sectors...", string.Empty));
            if (!PrepareDataBlocks())
            {
                return false;
            }

            if (!WriteDataRecords(clearFirmwareData))
            {
                return false;
            }

            OnExecutionStepEvent(new ExecutionStepEventArgs("Device will now reboot...", string.Empty, 0, 0, StepInfos.UpdateActivity | StepInfos.UpdateProgress));
            ResetDevice();

            SerialCommunication.CloseComPort();

            return true;

        }


        /// <summary>
        /// Sends the single SYNC byte with no framing or checksum and succeeds only if the first
        /// reply byte is ACK.
        /// </summary>
        private static bool SyncDevice()
        {
            bool ret = false;

            List<byte> command = new List<byte>();
            command.Add(SYNC);

            SerialCommunication.Frame.SetSendData(command);
            if (SerialCommunication.SendAndGetReply())
            {
                if ((byte)SerialCommunication.Frame.receiveData[0] == ACK)
                {
                    ret = true;
                }
            }

            return ret;
        }

        /// <summary>
        /// Builds ESC, command, length, password bytes, EOT and the direct-link checksum. The
        /// length byte is the password length cast to a byte, so it only matches for passwords of
        /// 255 bytes or fewer.
        /// </summary>
        private static bool SendPassword()
        {
            bool ret = false;

            List<byte> command = new List<byte>();
            command.Add(ESC);
            command.Add(COMMAND_PASSWORD);
            // The length counts only the password bytes, not the ESC, command, EOT or checksum
            // bytes.
            command.Add((byte)CommonSettings.DEVICE_PASSWORD.Length);

            for (int i = 0; i < CommonSettings.DEVICE_PASSWORD.Length; i++)
            {
                command.Add(CommonSettings.DEVICE_PASSWORD[i]);
            }

            command.Add(EOT);

            SetCrc(command);

            SerialCommunication.Frame.SetSendData(command);

            if (SerialCommunication.SendAndGetReply())
            {
                if ((byte)SerialCommunication.Frame.receiveData[0] == ACK)
                {
                    ret = true;
                }
            }

            return ret;
        }

        /// <summary>
        /// Sends the reset command with a zero-length payload. UploadFirmware ignores the result,
        /// since the device may restart before or instead of acknowledging.
        /// </summary>
        private static bool ResetDevice()
        {
            bool ret = false;

            List<byte> command = new List<byte>();
            command.Add(ESC);
            command.Add(COMMAND_RESET);
            command.Add(0x0);
            command.Add(EOT);

            SetCrc(command);

            SerialCommunication.Frame.SetSendData(command);

            if (SerialCommunication.SendAndGetReply())
            {
                if ((byte)SerialCommunication.Frame.receiveData[0] == ACK)
                {
                    ret = true;
                }
            }

            return ret;
        }

        /// <summary>
        /// Asks the device to erase one sector, identified by its MemorySectorMap key sent as a
        /// single payload byte after a length of 1. A reply other than ACK and a missing reply both
        /// return false. A wrong reply byte is logged twice: once as a bad write and once as a
        /// failure.
        /// </summary>
        private static bool EraseDataBlock(int block)
        {
            bool ret = false;

            List<byte> command = new List<byte>();
            command.Add(ESC);
            command.Add(COMMAND_ERASE_BLOCK);
            command.Add(1);
            command.Add((byte)block);
            command.Add(EOT);

            SetCrc(command);

            SerialCommunication.Frame.SetSendData(command);

            if (SerialCommunication.SendAndGetReply())
            {
                if ((byte)SerialCommunication.Frame.receiveData[0] == ACK)
                {
                    ret = true;
                }
                else
                {
                    MultiTracer.Trace(Ixvoto.Trace.TraceLevel.Error, "EraseDataBlock. Bad write Block " + block);
                }
            }

            if (!ret)
            {
                MultiTracer.Trace(Ixvoto.Trace.TraceLevel.Error, "EraseDataBlock failed. Block " + block);
            }
            return ret;
        }

        /// <summary>
        /// Same frame layout and error handling as EraseDataBlock, but with the blank-check
        /// command, to confirm that the sector reads as erased.
        /// </summary>
        private static bool BlankCheckDataBlock(int block)
        {
            bool ret = false;

            List<byte> command = new List<byte>();
            command.Add(ESC);
            command.Add(COMMAND_BLANK_CHECK_BLOCK);
            command.Add(1);
            command.Add((byte)block);
            command.Add(EOT);

            SetCrc(command);

            SerialCommunication.Frame.SetSendData(command);

            if (SerialCommunication.SendAndGetReply())
            {
                if ((byte)SerialCommunication.Frame.receiveData[0] == ACK)
                {
                    ret = true;
                }
                else
                {
                    MultiTracer.Trace(Ixvoto.Trace.TraceLevel.Error, "BlankCheckDataBlock: bad write block " + block);
                }
            }

            if (!ret)
            {
                MultiTracer.Trace(Ixvoto.Trace.TraceLevel.Error, "BlankCheckDataBlock failed. Block " + block);
            }

            return ret;
        }

        /// <summary>
        /// Erases and then blank-checks each marked sector in ascending key order, stopping at the
        /// first failure, which leaves later sectors untouched. The progress maximum is the number
        /// of marked sectors. For example, with sectors 0, 1 and 13 marked, the maximum is 3 and
        /// progress steps through 1, 2 and 3.
        /// </summary>
        private static bool PrepareDataBlocks()
        {
            bool ret = true;

            // The first pass only counts marked sectors, so the progress maximum is known before
            // any erase begins.
            int maxSteps = 0;
            int steps = 0;
            for (int i = 0; i < MemorySectorEraseMap.Length; i++)
            {
                if (MemorySectorEraseMap[i])
                {
                    maxSteps++;
                }
            }
            OnExecutionStepEvent(new ExecutionStepEventArgs(0, maxSteps)); 
            
            for (int i = 0; i < MemorySectorEraseMap.Length; i++)
            {
                if (MemorySectorEraseMap[i])
                {
                    OnExecutionStepEvent(new ExecutionStepEventArgs(++steps));

                    OnExecutionStepEvent(new ExecutionStepEventArgs("Erase sector ", i.ToString()));

                    // The blank check runs only after a successful erase of the same sector,
                    // because checking an unerased sector would fail.
                    if (!EraseDataBlock(i))
                    {
                        ret = false;
                        break;
                    }

                    OnExecutionStepEvent(new ExecutionStepEventArgs("Blank check sector ", i.ToString()));

                    if (!BlankCheckDataBlock(i))
                    {
                        ret = false;
                        break;
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Sends one write record. The address hex string is sent least significant byte first, and
        /// each 4-hex-digit data word is sent with its two bytes swapped. For example, address
        /// "F80000" with data "1234ABCD" produces length 7, then 00 00 F8, then 34 12 CD AB, then
        /// EOT and the checksum.
        /// </summary>
        private static bool WriteDataRecord(string address, string data)
        {
            bool ret = false;

            List<byte> command = new List<byte>();
            command.Add(ESC);
            command.Add(COMMAND_WRITE_DATA);
            // The length is the combined byte count of address and data, taken from the hex string
            // lengths and truncated to a byte.
            command.Add((byte)((address.Length + data.Length)/2));

            // Iterates the address byte pairs from the last pair to the first, reversing their
            // order.
            for (int i = (address.Length / 2) - 1; i >= 0; i--)
            {
                command.Add(byte.Parse(address.Substring(i*2,2), NumberStyles.HexNumber));
            }

            // Data is taken in 4-character groups, and each group yields two bytes in swapped
            // order.
            int dataFrames = data.Length / 4;
            for (int i = 0; i < dataFrames; i++)
            {
                byte lowByteLowNibble = byte.Parse(data.Substring(i*4, 2), NumberStyles.HexNumber);
                byte highByteLowNibble = byte.Parse(data.Substring(i*4+2,2), NumberStyles.HexNumber);

                command.Add(highByteLowNibble);
                command.Add(lowByteLowNibble);
            }

            command.Add(EOT);

            SetCrc(command);

            SerialCommunication.Frame.SetSendData(command);

            if (SerialCommunication.SendAndGetReply())
            {
                if ((byte)SerialCommunication.Frame.receiveData[0] == ACK)
                {
                    ret = true;
                }
                else
                {
                    MultiTracer.Trace(Ixvoto.Trace.TraceLevel.Error, "WriteDataBlock. Bad write at address " + address);
                }
            }

            if (!ret)
            {
                MultiTracer.Trace(Ixvoto.Trace.TraceLevel.Error, "WriteDataBlock failed");
            }

            return ret;
        }

        /// <summary>
        /// Writes every record from the image whose address falls in a sector marked in the erase
        /// map. Records outside any sector, and boot-sector records when overwrite is off, are
        /// skipped, but they still advance progress. The method stops at the first failed write.
        /// </summary>
        private static bool WriteDataRecords(byte[] clearData)
        {
            bool error = false;
            int currentStep = 0;

            Dictionary<string, string> records = BiosFileHelper.GetDataRecords(clearData);

            OnExecutionStepEvent(new ExecutionStepEventArgs("Writing data block", string.Empty, 0, records.Count, StepInfos.UpdateActivity | StepInfos.UpdateProgress | StepInfos.SetProgressMax));

            foreach (KeyValuePair<string, string> pair in records)
            {
                OnExecutionStepEvent(new ExecutionStepEventArgs(++currentStep));
                // Record keys are hex address strings, parsed here only to look up their sector.
                // The original string is what gets sent.
                uint address = uint.Parse(pair.Key, System.Globalization.NumberStyles.HexNumber);
                int? sector = GetAddressSector(address);

                // A record is written only if its sector was erased, because flash that has not
                // been erased is not blank-checked.
                if (sector.HasValue && MemorySectorEraseMap[sector.Value])
                {
                    OnExecutionStepEvent(new ExecutionStepEventArgs(string.Empty, pair.Key, 0, 0, StepInfos.UpdateDetail));
                    if (!WriteDataRecord(pair.Key, pair.Value))
                    {
                        error = true;
                        break;
                    }
                }
            }
            return !error;
        }

        /// <summary>
        /// The direct-link checksum is the byte sum kept in 16 bits, wrapping past 0xFFFF. The low
        /// byte is the sum modulo 256, and the high byte is the sum divided by 256, with bit 7
        /// forced on.
        /// </summary>
        private static void ComputeCrc(IList<byte> bytestream, out byte highCrc, out byte lowCrc)
        {
            UInt16 sum = 0;
            for (int i = 0; i < bytestream.Count; i++)
            {
                // Compound assignment on UInt16 narrows each addition, so a sum over 0xFFFF wraps
                // rather than throwing.
                sum += bytestream[i];
            }

            // For example, ESC 0x7E 0x00 EOT sums to 0x9D, which gives high (0 | 0x80) = 0x80 and
            // low 0x9D.
            highCrc = (byte)((sum / 256) | 0x80);
            lowCrc = (byte)(sum - ((sum / 256) * 256));
        }

        /// <summary>
        /// The direct-link checksum is appended low byte first, the reverse of MicronetSetCrc, and
        /// covers every byte already in the list.
        /// </summary>
        private static void SetCrc(IList<byte> command)
        {
            byte highCrc;
            byte lowCrc;
            ComputeCrc(command, out highCrc, out lowCrc);
            command.Add(lowCrc);
            command.Add(highCrc);
        }

        #endregion

        /// <summary>
        /// Closes the port, reopens it at 115200 baud, no parity, 8 data bits, one stop bit, and
        /// reports whether it ends up open. It gives up immediately if the close fails.
        /// </summary>
        private static bool SetupComPortForDirectLink()
        {
            if (!SerialCommunication.CloseComPort())
            {
                return false;
            }

            SerialCommunication.SetComPort(115200, Parity.None, 8, StopBits.One);

            // A failed first open is retried once after a 50 ms pause. The retry's return value is
            // not checked; IsOpen below decides the result.
            if (!SerialCommunication.OpenComPort())
            {
                Thread.Sleep(50);
                SerialCommunication.OpenComPort();
                Thread.Sleep(50);
            }

            // The result is read from the port itself, so it reflects success from either the
            // first attempt or the retry.
            return SerialCommunication.ComPort.IsOpen;
        }



        /// <summary>
        /// Get the Micronet address of the device. This value is used as the "To" value when communicating with the device.
        /// </summary>
        /// <param name="family">Device family, placed in the upper nibble</param>
        /// <param name="address">Device address within the family, placed in the lower nibble</param>
        /// <returns>Byte containing the Micronet device address</returns>
        private static byte MicronetDeviceAddress(int family, int address)
        {
            // Neither value is masked. For example, family 1 and address 2 give 0x12, but an
            // address above 15 would overlap the family bits, and the cast keeps only the low 8
            // bits.
            return (byte)((family << 4) | (address ));
        }
    }
}
