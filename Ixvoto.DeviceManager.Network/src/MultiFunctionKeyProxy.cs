/*
 * Reads and writes the memory of a removable key through the shared `Port` singleton, using
 * packets built with the Renvora helpers. The key holds a map header, alarm and application flags,
 * an alarm area and application images. Most stored fields are written as byte/complement pairs:
 * each value byte sits at an even address and its bitwise complement at the next one. Public
 * operations go through `massiveWrite` and `massiveRead`. These split the data into blocks, open
 * and close the port themselves and report progress through the event. Detection fills the cached
 * header fields, and the short `WriteMapHeader` overload writes those cached values back.
 */
using System;
using System.Collections.Generic;

namespace Ixvoto.DeviceManager.Network
{
    public class MultiFunctionKeyProxy
    {
        /// <summary>
        /// Called synchronously from the block loops after each block succeeds, with the percent
        /// done and the low 16 bits of that block's address. It is called once more with (0, 0)
        /// when a bulk operation ends.
        /// </summary>
        public delegate void MassiveOperationProgressNotificationHandler(int percent, ushort address);
        public event MassiveOperationProgressNotificationHandler MassiveOperationProgressNotification;

        /// <summary>
        /// Bulk writes are cut into chunks of at most this many bytes, which stays below the
        /// 256-byte limit that `writeSingleBlock` enforces.
        /// </summary>
        public const int BLOCK_SIZE_MAX_WRITE = 100;
        /// <summary>
        /// Bulk reads use larger chunks. Each chunk length is cast to a byte for `readSingleBlock`,
        /// so this must stay at 255 or below.
        /// </summary>
        private const int BLOCK_SIZE_MAX_READ = 200;

        /// <summary>
        /// Up to three write attempts per block, with a 100 ms sleep after each failed attempt; a
        /// block that fails every time makes `massiveWrite` throw `TimeoutException`.
        /// </summary>
        private const int RETRY_MAX = 3;
        private const int RETRY_PERIOD = 100; // ms
        /// <summary>
        /// Sentinel values held by the cached fields until a header is read or written.
        /// </summary>
        public const byte STATUS_UNDEFINED = 0xFF;
        public const ushort MOD_UNDEFINED = 0xFFFF;
        public const ushort PCH_UNDEFINED = 0xFFFF;
        public const ushort DRV_UNDEFINED = 0xFFFF;
        public const ushort MAP_STOP_UNDEFINED = 0x0400;
        public const ushort ALARM_START_ADDRESS_UNDEFINED = 0x1000;
        public const ushort APPLICATION_FAMILY_UNDEFINED = 0xFFFF;
        public const byte APPLICATION_RELEASE_UNDEFINED = 0xFF;
        public const ushort APPLICATION_DRIVER_UNDEFINED = 0xFFFF;
        public const ushort ALARM_COUNT_UNDEFINED = 0;

// MFK memory map
        // absolute network interface addresse = addressOffset + MFK address
        private const uint ADDRESS_OFFSET_USB_INTERFACE = 0x00000000;
        /// <summary>
        /// `getLogicalAddress` adds this offset when its flag is false. For example, header address
        /// 0x1E becomes 0x8000001E.
        /// </summary>
        private const uint ADDRESS_OFFSET_MFK = 0x80000000;

        // absolute MFK interface addresses
        private const uint MAP_AREA_START_ADDRESS = 0x32;
        /// <summary>
        /// Header layout: each value byte lives at an even offset and its complement at the
        /// following odd offset, which is why these constants step by two.
        /// </summary>
        private const uint MAP_HEADER_ADDRESS_HEADER_AREA_START = 0;
        private const uint MAP_HEADER_ADDRESS_WRITE_STATUS      = MAP_HEADER_ADDRESS_HEADER_AREA_START + 0; //00
        private const uint MAP_HEADER_ADDRESS_DALVATO_ID_MSB    = MAP_HEADER_ADDRESS_HEADER_AREA_START + 2; //02
        private const uint MAP_HEADER_ADDRESS_DALVATO_ID_LSB    = MAP_HEADER_ADDRESS_HEADER_AREA_START + 4; //04
        private const uint MAP_HEADER_ADDRESS_DRIVER_ID_MSB     = MAP_HEADER_ADDRESS_HEADER_AREA_START + 6; //06
        private const uint MAP_HEADER_ADDRESS_DRIVER_ID_LSB     = MAP_HEADER_ADDRESS_HEADER_AREA_START + 8; //08
        /// <summary>
        /// The MOD low byte sits at offset 10 and its high byte at offset 12, the reverse of the ID
        /// and driver pairs. Decoding keeps only the low two bits of the high byte, so MOD is a
        /// 10-bit value (0..1023).
        /// </summary>
        private const uint MAP_HEADER_ADDRESS_MOD_MSB           = MAP_HEADER_ADDRESS_HEADER_AREA_START + 12;
        private const uint MAP_HEADER_ADDRESS_MOD_LSB           = MAP_HEADER_ADDRESS_HEADER_AREA_START + 10;
        private const uint MAP_HEADER_ADDRESS_PCH_MSB           = MAP_HEADER_ADDRESS_HEADER_AREA_START + 16;
        private const uint MAP_HEADER_ADDRESS_PCH_LSB           = MAP_HEADER_ADDRESS_HEADER_AREA_START + 14;
        private const uint MAP_HEADER_ADDRESS_PROTECTION        = MAP_HEADER_ADDRESS_HEADER_AREA_START + 18; //18
        /// <summary>
        /// Twenty bytes cover the ten value/complement pairs from offset 0 to offset 19.
        /// </summary>
        private const int MAP_HEADER_LENGTH                     = 20;

        // map header values
        public const byte MAP_HEADER_VALUE_KEY_STATUS_EMPTY       = 0xAA;
        /// <summary>
        /// Stored as the write-status byte at offset 0; `WriteMapHeader` writes whatever status the
        /// caller passes.
        /// </summary>
        public const byte MAP_HEADER_VALUE_KEY_STATUS_WRITTEN     = 0x55;
        private const byte MAP_HEADER_VALUE_DALVATO_ID_MSB        = 0x51;
        private const byte MAP_HEADER_VALUE_DALVATO_ID_LSB        = 0xBE;
        private const byte MAP_HEADER_VALUE_DRIVER_ID_MSB         = 0x00;
        private const byte MAP_HEADER_VALUE_DRIVER_ID_LSB         = 0x03;
        private const byte MAP_HEADER_VALUE_PROTECTION_READ_ONLY  = 0x80;
        private const byte MAP_HEADER_VALUE_PROTECTION_WRITE_ONLY = 0x40;
        private const byte MAP_HEADER_PROTECTION_READ_WRITE       = 0xC0;
        
        // alarm header values
        private const byte ALARM_HEADER_VALUE_AREA_DISABLED  = 0x00;
        /// <summary>
        /// The alarm flag (0x01) and the application flags (0x02, 0x04 below) are bits in the same
        /// byte at address 0x1E, so every writer of that byte has to set all the bits it wants to
        /// keep.
        /// </summary>
        private const byte ALARM_HEADER_VALUE_AREA_ENABLED = 0x01;
        private const ushort ALARM_AREA_DEFAULT_START_ADDRESS = 0x1000;

        // absolute MFK interface addresses
        private const uint ALARM_HEADER_ADDRESS_AREA_ENABLED = 0x1E;
        /// <summary>
        /// The alarm count is a 16-bit value: its high byte is at 0x2C and its low byte at 0x2E,
        /// each followed by its complement.
        /// </summary>
        private const uint ALARM_HEADER_ADDRESS_AREA_LENGTH_MSB = 0x2C;
        private const uint ALARM_HEADER_ADDRESS_AREA_LENGTH_LSB= 0x2E;

        //application values
        private const byte APPLICATION_HEADER_VALUE_AREA_DISABLED         = 0x00;
        private const byte APPLICATION_HEADER_VALUE_AREA_ENABLED          = 0x02;
        private const byte APPLICATION_HEADER_VALUE_EXTENDED_AREA_ENABLED = 0x04;
        
        // absolute MFK interface addresses
        private const uint APPLICATION_AREA_START_ADDRESS = 0x10000000;
        /// <summary>
        /// Same address as the alarm-enabled flag: one shared flags byte.
        /// </summary>
        private const uint APPLICATION_HEADER_ADDRESS_AREA_ENABLED = 0x1E;
        private const uint APPLICATION_HEADER_ADDRESS_FIRMARE_HEADER_AREA_START = 0x1A;
        private const int APPLICATION_HEADER_BYTE_LENGTH = 24;
        private const int APPLICATION_HEADER_BASE_ADDRESS = 0x14;
        /// <summary>
        /// The application header spans 0x14..0x2B. `WriteApplicationHeader` builds it in a 24-byte
        /// buffer indexed by address minus 0x14, so 0x1A maps to index 6 and 0x2A to index 22.
        /// </summary>
        private const int APPLICATION_HEADER_ADDRESS_EXTENDED_AREA_START_ADDR_PAGE = 0x14;
        private const int APPLICATION_HEADER_ADDRESS_EXTENDED_AREA_START_ADDR_MSB = 0x16;
        private const int APPLICATION_HEADER_ADDRESS_EXTENDED_AREA_START_ADDR_LSB = 0x18;
        private const uint APPLICATION_HEADER_ADDRESS_DRIVER_MSB = 0x1A;
        private const uint APPLICATION_HEADER_ADDRESS_DRIVER_LSB = 0x1C;
        private const uint APPLICATION_HEADER_ADDRESS_FUNCTION_ENABLED = 0x1E;
        private const uint APPLICATION_HEADER_ADDRESS_FAMILY_MSB = 0x20;
        private const uint APPLICATION_HEADER_ADDRESS_FAMILY_LSB = 0x22;
        private const uint APPLICATION_HEADER_ADDRESS_RELEASE = 0x24;
        private const uint APPLICATION_HEADER_ADDRESS_FIRMWARE_COMPAT_MSB = 0x26;
        private const uint APPLICATION_HEADER_ADDRESS_FIRMWARE_COMPAT_LSB = 0x28;
        private const uint APPLICATION_HEADER_ADDRESS_CRYPTO_TYPE = 0x2A;
        // relative to APPLICATION_HEADER_ADDRESS_FIRMARE_HEADER_AREA_START
        private const uint APPLICATION_HEADER_ADDRESS_OFFSET_FIRMARE_AREA_ENABLED = 0;
        private const uint APPLICATION_HEADER_ADDRESS_OFFSET_FIRMARE_COMPATIB_MSB = 2;
        private const uint APPLICATION_HEADER_ADDRESS_OFFSET_FIRMARE_COMPATIB_LSB = 4;
        private const uint APPLICATION_HEADER_ADDRESS_OFFSET_FIRMARE_MASK_MSB = 6;
        private const uint APPLICATION_HEADER_ADDRESS_OFFSET_FIRMARE_MASK_LSB = 8;
        private const uint APPLICATION_HEADER_ADDRESS_OFFSET_FIRMARE_REVISION = 10;
        private const uint APPLICATION_HEADER_ADDRESS_OFFSET_ENCRYPTION_TYPE = 12;
        private const int APPLICATION_HEADER_AREA_LENGTH = 14;

        private const byte APPLICATION_HEADER_VALUE_FIRMARE_AREA_ENABLED = 0x55;
        private const byte APPLICATION_HEADER_VALUE_COMPATIBILITY_SB600  = 0x01; //only first driver generation
        
        /// <summary>
        /// Size read when cloning one chip: 131072 bytes, fetched as 656 reads of 200 bytes with a
        /// final 72-byte read.
        /// </summary>
        private const int CHIP_BYTE_SIZE_FOR_CLONING = 131072; // 128KB -> 1024K bit free memory
        private const string ERROR_MESSAGE_MFK_WRONG_BLOCK_SIZE = "Bad data blocking: mfk write block size is max 256 bytes";
        /// <summary>
        /// `VISMOD` adds this value to the 10-bit MOD, so MOD 300 is shown as 1324.
        /// </summary>
        private const ushort VISMOD_START_VALUE = 1024;

        private string _port = string.Empty;
        /// <summary>
        /// Cached header values. Successful detection fills them through `readHeader`, and the long
        /// `WriteMapHeader` overload overwrites most of them. They keep their sentinels until then.
        /// </summary>
        private byte _status = STATUS_UNDEFINED;
        private ushort _mod = MOD_UNDEFINED;
        private ushort _pch = PCH_UNDEFINED;
        private ushort _drv = DRV_UNDEFINED;
        private bool _alarmAreaEnabled = false;
        private bool _applicationAreaEnabled = false;
        private ushort _applicationFamily=APPLICATION_FAMILY_UNDEFINED;
        private byte _applicationRelease=APPLICATION_RELEASE_UNDEFINED;
        private ushort _applicationDriver=APPLICATION_DRIVER_UNDEFINED;
        private ushort _alarmCount=ALARM_COUNT_UNDEFINED;



        /// <summary>
        /// The null check lets bulk operations run when nobody has subscribed.
        /// </summary>
        private void notifyProgress(int percent, ushort address)
        {
            if (MassiveOperationProgressNotification != null)
            {
                    MassiveOperationProgressNotification(percent, address);
            }
        }

        public MultiFunctionKeyProxy(string portName)
        {
            _port = portName;
        }

        /// <summary>
        /// The flag selects the address space: true returns the physical address unchanged, false
        /// adds 0x80000000. For example, (0x02, false) gives 0x80000002 and (0x02, true) gives
        /// 0x02.
        /// </summary>
        private uint getLogicalAddress(uint eePromPhysicalAddress, bool useNetworkInterfaceAddressesOffset)
        {
            uint logicalAddress = 0;
            
            if (useNetworkInterfaceAddressesOffset)
            {
                logicalAddress = eePromPhysicalAddress;
            }
            else
            {
                logicalAddress = ADDRESS_OFFSET_MFK + eePromPhysicalAddress;
            }

            return logicalAddress;
        }

        /// <summary>
        /// Detects the key with the 0x80000000 offset applied to every header read.
        /// </summary>
        public bool Detect()
        {
            Boolean detectOnDmiOnlyForCloneMode = false;
            return detect(detectOnDmiOnlyForCloneMode);
        }

        /// <summary>
        /// Detects with the flag set to true, so the header addresses are used without the offset.
        /// </summary>
        public bool DetectOnDmiForClone()
        {
            Boolean detectOnDmiOnlyForCloneMode = true;
            return detect(detectOnDmiOnlyForCloneMode);
        }

        /// <summary>
        /// Opens the port, reads four bytes at the ID address and compares them with the expected
        /// ID/complement pattern. Only a full match loads the header into the cached fields. The
        /// port is closed in `finally` even when a read throws, and a failed match leaves the
        /// earlier cached values unchanged.
        /// </summary>
        private bool detect(bool detectOnDmiOnlyForCloneMode)
        {
            bool mfkDetected = false;

            // test word: manufacturer id with complement
            byte[] testBlockData = new byte[4];
            // Expected pattern for offsets 2..5: the ID high byte, its complement, the ID low byte
            // and its complement.
            testBlockData[0] = MAP_HEADER_VALUE_DALVATO_ID_MSB;
            testBlockData[1] = (byte)~testBlockData[0];
            testBlockData[2] = MAP_HEADER_VALUE_DALVATO_ID_LSB;
            testBlockData[3] = (byte)~testBlockData[2];

            try
            {
                Port.Instance.Open(_port);

                // The read starts at offset 2 because offset 0 holds the write status, not the ID.
                uint eePromAddress = getLogicalAddress(MAP_HEADER_ADDRESS_DALVATO_ID_MSB, detectOnDmiOnlyForCloneMode);
                byte[] mfkTestBlockRead = readSingleBlock((byte)testBlockData.Length, eePromAddress);

                if (mfkTestBlockRead != null)
                {
                    for (int i = 0; i < testBlockData.Length; ++i)
                    {
                        // The result is overwritten on each byte and the loop stops at the first
                        // mismatch, so `true` remains only when all four bytes match.
                        mfkDetected = (testBlockData[i] == mfkTestBlockRead[i]);
                        if (!mfkDetected)
                        {
                            break;
                        }
                    }

                    if (mfkDetected)
                    {
                        // Uses the same address-space flag as the test read, so the header comes
                        // from the memory that was just identified.
                        readHeader(detectOnDmiOnlyForCloneMode);
                    }
                }
            }
            finally
            {
                Port.Instance.Close();
            }

            return mfkDetected;
        }

        /// <summary>
        /// Reads each header field with its own small read and decodes it from the value bytes at
        /// even positions of the returned buffer, skipping the complements. A field is updated only
        /// when its read returns data. The alarm count is read last through `massiveRead`, which
        /// opens and closes the port on its own.
        /// </summary>
        private void readHeader(Boolean detectOnDmiOnlyForCloneMode)
        {
            uint eePromAddress = 0;
            byte[] mapHeaderDump = null;

            // read status
            eePromAddress = getLogicalAddress(MAP_HEADER_ADDRESS_WRITE_STATUS, detectOnDmiOnlyForCloneMode);
            mapHeaderDump = readSingleBlock(2, eePromAddress);
            if (mapHeaderDump != null)
            {
                // Two bytes are read (status and complement), but only the status byte is kept.
                _status = mapHeaderDump[0];
            }

            // read mod
            eePromAddress = getLogicalAddress(MAP_HEADER_ADDRESS_MOD_LSB, detectOnDmiOnlyForCloneMode);
            mapHeaderDump = readSingleBlock(4, eePromAddress);
            if (mapHeaderDump != null)
            {
                // The four bytes start at offset 10: [0] is the low byte, [1] its complement and
                // [2] the high byte from offset 12. For example, [0]=0x2C and [2]=0x01 give (0x01
                // & 0x03) << 8 | 0x2C = 300.
                _mod = (ushort)((mapHeaderDump[2] & 0x03) << 8 | (mapHeaderDump[0] & 0xFF));
            }

            // read pch
            eePromAddress = getLogicalAddress(MAP_HEADER_ADDRESS_PCH_LSB, detectOnDmiOnlyForCloneMode);
            mapHeaderDump = readSingleBlock(4, eePromAddress);
            if (mapHeaderDump != null)
            {
                // Same layout as MOD but with the full high byte, so PCH ranges over 0..65535.
                _pch = (ushort)((mapHeaderDump[2] & 0xFF) << 8 | (mapHeaderDump[0] & 0xFF));
            }

            // read drv
            eePromAddress = getLogicalAddress(MAP_HEADER_ADDRESS_DRIVER_ID_MSB, detectOnDmiOnlyForCloneMode);
            mapHeaderDump = readSingleBlock(4, eePromAddress);
            if (mapHeaderDump != null)
            {
                // The read starts at the high byte here, so [0] is the high byte and [2] the low
                // byte from offset 8.
                _drv = (ushort)((mapHeaderDump[0] & 0xFF) << 8 | (mapHeaderDump[2] & 0xFF));
            }

            // read alarmAreaEnabled
            eePromAddress = getLogicalAddress(ALARM_HEADER_ADDRESS_AREA_ENABLED, detectOnDmiOnlyForCloneMode);
            mapHeaderDump = readSingleBlock(1, eePromAddress);
            if (mapHeaderDump != null)
            {
                // Both flags come from the one byte at 0x1E: a value of 0x03 enables both areas,
                // and 0x02 enables only the application area.
                _alarmAreaEnabled = ((mapHeaderDump[0] & ALARM_HEADER_VALUE_AREA_ENABLED) != 0);
                _applicationAreaEnabled = ((mapHeaderDump[0] & APPLICATION_HEADER_VALUE_AREA_ENABLED) != 0);
            }

            // read fiemware
            // - applicationFamily
            eePromAddress = getLogicalAddress(APPLICATION_HEADER_ADDRESS_FAMILY_MSB, detectOnDmiOnlyForCloneMode);
            mapHeaderDump = readSingleBlock(4, eePromAddress);
            if (mapHeaderDump != null)
            {
                // Bytes from 0x20 (high) and 0x22 (low); for example, 0x00 and 0x02 give family 2.
                _applicationFamily = (ushort)((mapHeaderDump[0] & 0xFF) << 8 | (mapHeaderDump[2] & 0xFF));
            }
            // - applicationRelease
            eePromAddress = getLogicalAddress(APPLICATION_HEADER_ADDRESS_RELEASE, detectOnDmiOnlyForCloneMode);
            mapHeaderDump = readSingleBlock(2, eePromAddress);
            if (mapHeaderDump != null)
            {
                _applicationRelease = (byte)((mapHeaderDump[0] & 0xFF));
            }
            // - applicationDriver
            eePromAddress = getLogicalAddress(APPLICATION_HEADER_ADDRESS_DRIVER_MSB, detectOnDmiOnlyForCloneMode);
            mapHeaderDump = readSingleBlock(4, eePromAddress);
            if (mapHeaderDump != null)
            {
                _applicationDriver = (ushort)((mapHeaderDump[0] & 0xFF) << 8 | (mapHeaderDump[2] & 0xFF));
            }

            // - read alarmCount
            _alarmCount = (ushort)readAlarmCount(detectOnDmiOnlyForCloneMode);
        }

        /// <summary>
        /// Doubles the caller's data into value/complement pairs before writing, so n map bytes
        /// occupy 2n bytes from 0x32 upward. The write always uses the 0x80000000 offset.
        /// </summary>
        public bool WriteMapData(byte[] dataToWrite)
        {
            byte[] blockInterleave = getByteComplementInterleave(dataToWrite);
            uint eePromStartAddress = getLogicalAddress(MAP_AREA_START_ADDRESS, false);

            return massiveWrite(eePromStartAddress, blockInterleave);
        }
        
        /// <summary>
        /// The base is 0 when `useFirstEEprom` is true and 0x10000000 otherwise. The offset is
        /// added only when `writeToUsbInterface` is false, and the caller's start address is added
        /// last. For example, (start 0x100, false, false) writes at 0x90000100. The data is written
        /// as given, with no complement interleave.
        /// </summary>
        public bool WriteApplicationData(byte[] firmwareByteMap, uint firmwareStartAddressOnEEProm, bool writeToUsbInterface, bool useFirstEEprom)
        {
            uint baseAddress = useFirstEEprom ? 0: APPLICATION_AREA_START_ADDRESS;
            uint eePromStartAddress = getLogicalAddress(baseAddress, writeToUsbInterface);
            eePromStartAddress += firmwareStartAddressOnEEProm;

            return massiveWrite(eePromStartAddress, firmwareByteMap);
        }

        /// <summary>
        /// Writes the caller's four map values together with the alarm and application values
        /// cached by the last detection or header write.
        /// </summary>
        public bool WriteMapHeader(byte status, ushort mod, ushort pch, ushort driver)
        {
            return WriteMapHeader(status, mod, pch, driver, _alarmAreaEnabled, _alarmCount, _applicationAreaEnabled,_applicationFamily,_applicationRelease,_applicationDriver);
        }

        /// <summary>
        /// Stores the caller's values in the cache, then writes five regions in order: the 20-byte
        /// map header, the flags byte, the application driver, the family and release, and the
        /// alarm count. Each later write runs only if the earlier one reported success. The two
        /// area-enabled flags are written but not stored in the cache. Every region uses the
        /// 0x80000000 offset.
        /// </summary>
        public bool WriteMapHeader(byte status, ushort mod, ushort pch, ushort driver, bool alarmAreaEnabled,ushort alarmCount,bool applicationAreaEnabled,ushort applicationFamily, byte applicationRelease, ushort applicationDriver)
        {
            bool allHeaderSuccessfullyWrote = false;

            // The cache is updated before any write, so the properties report the new values even
            // if a later write throws.
            _status = status;
            _mod = mod;
            _pch = pch;
            _drv = driver;
            _applicationFamily = applicationFamily;
            _applicationRelease = applicationRelease;
            _applicationDriver = applicationDriver;
            _alarmCount = alarmCount;

            // Filled by header offset; every offset constant is even, so each value lands on an
            // even index and the loop below writes its complement.
            byte[] headerData = new byte[20];
            headerData[MAP_HEADER_ADDRESS_WRITE_STATUS] = _status;

            headerData[MAP_HEADER_ADDRESS_DALVATO_ID_MSB] = MAP_HEADER_VALUE_DALVATO_ID_MSB;
            headerData[MAP_HEADER_ADDRESS_DALVATO_ID_LSB] = MAP_HEADER_VALUE_DALVATO_ID_LSB;
            
            headerData[MAP_HEADER_ADDRESS_DRIVER_ID_MSB] = (byte)(_drv >> 8);
            headerData[MAP_HEADER_ADDRESS_DRIVER_ID_LSB] = (byte)(_drv & 0xFF);
            
            headerData[MAP_HEADER_ADDRESS_MOD_MSB] = (byte)((_mod >> 8) & 0x03);
            headerData[MAP_HEADER_ADDRESS_MOD_LSB] = (byte)(_mod & 0xFF);
            
            headerData[MAP_HEADER_ADDRESS_PCH_MSB] = (byte)(_pch >> 8);
            headerData[MAP_HEADER_ADDRESS_PCH_LSB] = (byte)(_pch & 0xFF);

            headerData[MAP_HEADER_ADDRESS_PROTECTION] = MAP_HEADER_PROTECTION_READ_WRITE;
  
            // fill with complement
            for (int i = 0; i < headerData.Length; ++i)
            {
                // Even indices hold values and are skipped; each odd index receives the complement
                // of the byte before it. For example, status 0x55 at index 0 puts 0xAA at index 1.
                if((i % 2 == 0))
                {
                    continue;
                }

                headerData[i] = (byte)~headerData[i - 1];
            }

            uint eePromStartAddress;
            byte alarmHeaderField;
       
            eePromStartAddress = getLogicalAddress(MAP_HEADER_ADDRESS_HEADER_AREA_START, false);
            // `massiveWrite` either returns true or throws, so a communication failure leaves this
            // method through an exception rather than through a false result.
            allHeaderSuccessfullyWrote = massiveWrite(eePromStartAddress, headerData);
            if (allHeaderSuccessfullyWrote)
            {
                //write alarm and application area default state (enabled)
                headerData = new byte[2];
                // The byte is rebuilt from the arguments on each call, so a flag the caller passes
                // as false is cleared on the key.
                alarmHeaderField = (byte)(0x00);
                if (alarmAreaEnabled)
                {
                    alarmHeaderField |= ALARM_HEADER_VALUE_AREA_ENABLED;
                }
                if (applicationAreaEnabled)
                {
                    alarmHeaderField |= APPLICATION_HEADER_VALUE_AREA_ENABLED;
                }
                headerData[0] = alarmHeaderField;

                // fill with complement
                for (int i = 0; i < headerData.Length; ++i)
                {
                    if ((i % 2 == 0))
                    {
                        continue;
                    }

                    headerData[i] = (byte)~headerData[i - 1];
                }

                eePromStartAddress = getLogicalAddress(ALARM_HEADER_ADDRESS_AREA_ENABLED, false);
                allHeaderSuccessfullyWrote = massiveWrite(eePromStartAddress, headerData);

            }
            if (allHeaderSuccessfullyWrote)
            {
                //application driver version (i.e.our firware process parameter)
                headerData = new byte[4];
                
                // Four bytes at 0x1A: the high byte at [0] and the low byte at [2], each followed
                // by its complement after the fill loop.
                headerData[0] = (byte)(_applicationDriver >> 8);
                headerData[2] = (byte)(_applicationDriver & 0xFF);
                
                // fill with complement
                for (int i = 0; i < headerData.Length; ++i)
                {
                    if ((i % 2 == 0))
                    {
                        continue;
                    }

                    headerData[i] = (byte)~headerData[i - 1];
                }

                eePromStartAddress = getLogicalAddress(APPLICATION_HEADER_ADDRESS_DRIVER_MSB, false);
                allHeaderSuccessfullyWrote = massiveWrite(eePromStartAddress, headerData);
            }

            if (allHeaderSuccessfullyWrote)
            {
                //write application "family" (i.e. 1= A51/8E0; 2= SB500)
                //and application release (i.e. C.XX.XX)
                headerData = new byte[6];
                
                // Six bytes at 0x20..0x25 cover the family high byte, the family low byte and the
                // release byte, each followed by its complement. For example, family 0x0102 and
                // release 7 give {01 FE 02 FD 07 F8}.
                headerData[0] = (byte)(_applicationFamily >> 8);
                headerData[2] = (byte)(_applicationFamily & 0xFF);
                headerData[4] = _applicationRelease;
                
                // fill with complement
                for (int i = 0; i < headerData.Length; ++i)
                {
                    if ((i % 2 == 0))
                    {
                        continue;
                    }

                    headerData[i] = (byte)~headerData[i - 1];
                }
                eePromStartAddress = getLogicalAddress(APPLICATION_HEADER_ADDRESS_FAMILY_MSB, false);
                allHeaderSuccessfullyWrote = massiveWrite(eePromStartAddress, headerData);
            }

            if (allHeaderSuccessfullyWrote)
            {
                //write alarm area length
                headerData = new byte[4];

                // The alarm length uses the stored count, which was set from the alarmCount
                // argument above.
                headerData[0] = (byte)(_alarmCount >> 8);
                // For example, a count of 300 (0x012C) is written as 01 FE 2C D3 at 0x2C..0x2F.
                headerData[2] = (byte)(_alarmCount & 0xFF);

                // fill with complement
                for (int i = 0; i < headerData.Length; ++i)
                {
                    if ((i % 2 == 0))
                    {
                        continue;
                    }

                    headerData[i] = (byte)~headerData[i - 1];
                }
                eePromStartAddress = getLogicalAddress(ALARM_HEADER_ADDRESS_AREA_LENGTH_MSB, false);
                allHeaderSuccessfullyWrote = massiveWrite(eePromStartAddress, headerData);
            }

            return allHeaderSuccessfullyWrote;
        }

        /// <summary>
        /// Rewrites the shared flags byte at 0x1E with the application bits cleared, keeping only
        /// the cached alarm bit. `writeToNetworkInterface` is passed to `getLogicalAddress`, so
        /// true writes at 0x1E with no offset. The success value is discarded; failures surface
        /// only as exceptions.
        /// </summary>
        public void WriteHeaderApplicationNotEnabled(bool writeToNetworkInterface)
        {
            //write alarm and application area default state (enabled)
            Byte[] headerData = new byte[2];
            Byte alarmHeaderField = (byte)(0x00);
            if (_alarmAreaEnabled)
            {
                alarmHeaderField |= ALARM_HEADER_VALUE_AREA_ENABLED;
            }
            headerData[0] = alarmHeaderField;

            // fill with complement
            for (int i = 0; i < headerData.Length; ++i)
            {
                if ((i % 2 == 0))
                {
                    continue;
                }

                headerData[i] = (byte)~headerData[i - 1];
            }

            // The cached `_applicationAreaEnabled` is not changed here, so
            // `ApplicationAreaEnabled` keeps its earlier value.
            uint eePromStartAddress = getLogicalAddress(ALARM_HEADER_ADDRESS_AREA_ENABLED, writeToNetworkInterface);
            massiveWrite(eePromStartAddress, headerData);
        }

        /// <summary>
        /// Builds the whole 24-byte application header at 0x14..0x2B in one buffer and writes it
        /// with a single bulk write. The mask number goes into the family slots, the low byte of
        /// `firmwareRevision` into the release slot, and `modelCompatibility` into the
        /// compatibility slots. The flags byte always has the application bit set; the extended bit
        /// comes from the argument and the alarm bit from the cache.
        /// </summary>
        public void WriteApplicationHeader(ushort modelCompatibility, ushort firmwareMaskNumber, ushort firmwareRevision, 
            byte encryptionCode, ushort driverApplication, 
            bool applicationExtendedAreaEnabled, byte applicationExtendedAreaStartAddrPage, 
            byte applicationExtendedAreaStartAddrMSB, byte applicationExtendedAreaStartAddrLSB, 
            bool writeToNetworkInterface)
        {
            byte[] headerData = new byte[APPLICATION_HEADER_BYTE_LENGTH];

            // Every field address minus 0x14 is an even index, so the complement loop fills the
            // odd indices without overwriting any field.
            int indexOffset = APPLICATION_HEADER_BASE_ADDRESS;
            headerData[APPLICATION_HEADER_ADDRESS_EXTENDED_AREA_START_ADDR_PAGE - indexOffset] = applicationExtendedAreaStartAddrPage;
            headerData[APPLICATION_HEADER_ADDRESS_EXTENDED_AREA_START_ADDR_MSB - indexOffset] = applicationExtendedAreaStartAddrMSB;
            headerData[APPLICATION_HEADER_ADDRESS_EXTENDED_AREA_START_ADDR_LSB - indexOffset] = applicationExtendedAreaStartAddrLSB;
            headerData[APPLICATION_HEADER_ADDRESS_DRIVER_MSB - indexOffset] = (byte)(driverApplication >> 8);
            headerData[APPLICATION_HEADER_ADDRESS_DRIVER_LSB - indexOffset] = (byte)(driverApplication & 0xFF);
            // For example, with the extended area on and the cached alarm flag set, the byte
            // becomes 0x02 | 0x04 | 0x01 = 0x07.
            byte applicationMasterField = APPLICATION_HEADER_VALUE_AREA_ENABLED;
            if (applicationExtendedAreaEnabled)
            {
                applicationMasterField |= APPLICATION_HEADER_VALUE_EXTENDED_AREA_ENABLED;
            }
            if (_alarmAreaEnabled)
            {
                applicationMasterField |= ALARM_HEADER_VALUE_AREA_ENABLED;
            }
            headerData[APPLICATION_HEADER_ADDRESS_FUNCTION_ENABLED - indexOffset] = applicationMasterField;
            headerData[APPLICATION_HEADER_ADDRESS_FAMILY_MSB - indexOffset] = (byte)(firmwareMaskNumber >> 8);
            headerData[APPLICATION_HEADER_ADDRESS_FAMILY_LSB - indexOffset] = (byte)(firmwareMaskNumber & 0xFF);
            headerData[APPLICATION_HEADER_ADDRESS_RELEASE - indexOffset] = (byte)(firmwareRevision );
            headerData[APPLICATION_HEADER_ADDRESS_FIRMWARE_COMPAT_MSB - indexOffset] = (byte)(modelCompatibility >> 8);
            headerData[APPLICATION_HEADER_ADDRESS_FIRMWARE_COMPAT_LSB - indexOffset] = (byte)(modelCompatibility & 0xFF);
            headerData[APPLICATION_HEADER_ADDRESS_CRYPTO_TYPE - indexOffset] = encryptionCode;
            
            // fill with complement
            for (int i = 0; i < headerData.Length; ++i)
            {
                if ((i % 2 == 0))
                {
                    continue;
                }

                headerData[i] = (byte)~headerData[i - 1];
            }

            // The base is 0x14, and `writeToNetworkInterface` true means no 0x80000000 offset.
            uint eePromStartAddress = getLogicalAddress(APPLICATION_HEADER_BASE_ADDRESS, writeToNetworkInterface);
            massiveWrite(eePromStartAddress, headerData);
        }

        /// <summary>
        /// Returns the 20 raw header bytes from offset 0 with the 0x80000000 offset, complements
        /// included.
        /// </summary>
        public byte[] ReadMapHeaderDump()
        {
            byte[] mapHeaderDump = null;
            uint eePromStartAddress = getLogicalAddress(MAP_HEADER_ADDRESS_HEADER_AREA_START, false);

            mapHeaderDump = massiveRead(eePromStartAddress, MAP_HEADER_LENGTH);
                        
            return mapHeaderDump;
        }
        
        /// <summary>
        /// Returns 14 raw bytes from 0x1A, complements included. The flag true reads without the
        /// 0x80000000 offset.
        /// </summary>
        public byte[] ReadApplicationHeaderDump(bool readFromUsbInterface)
        {
            byte[] applicationHeaderDump = null;

            uint relativeBlockBasedAddressofftSet = APPLICATION_HEADER_ADDRESS_FIRMARE_HEADER_AREA_START;
            uint eePromStartAddress = getLogicalAddress(relativeBlockBasedAddressofftSet, readFromUsbInterface);

            applicationHeaderDump = massiveRead(eePromStartAddress, APPLICATION_HEADER_AREA_LENGTH);

            return applicationHeaderDump;
        }

        /// <summary>
        /// Reads the interleaved map from 0x32 and keeps only the value bytes. For example, mapSize
        /// 10 reads 42 bytes and returns 21.
        /// </summary>
        public byte[] ReadMapData(int mapSize)
        {
            // 2Bytes + 2(2Bytes per register) * mapSize
            int blockSizeToRead = 2 * (1 + 2 * mapSize);

            uint eePromStartAddress = getLogicalAddress(MAP_AREA_START_ADDRESS, false);
            byte[] binaryMap = massiveRead(eePromStartAddress, blockSizeToRead);

            // remove complement
            binaryMap = removeByteComplementInterleave(binaryMap);
            return binaryMap;
        }

        /// <summary>
        /// The alarm area start is supplied by the caller, while the alarm count is read from the
        /// header at 0x2C with the offset applied. For example, a count of 3 reads 2 + 14*3 = 44
        /// bytes, which de-interleave to 22. Dropping the checksum byte leaves 21 bytes, which make
        /// three 7-byte alarms. A count of 0 reads 2 bytes and returns an empty list.
        /// </summary>
        public List<byte[]> ReadAlarms(ushort mfkAlarmAreaStartAddress)
        {
            List<byte[]> listOfAlarmRaw = new List<byte[]>();

            // Reads the count again rather than using the cached `_alarmCount`, so the result
            // follows the key's current header.
            int alarmCount = readAlarmCount();
            
            uint eePromStartAddress = getLogicalAddress(mfkAlarmAreaStartAddress, false);
            
            // first 2 interleaved bytes hold the checksum
            // then each alarm has 14 interleaved bytes
            int blockSizeToRead = 2 + APPLICATION_HEADER_AREA_LENGTH * alarmCount;

            // read an interleaved block
            byte[] binaryMap = massiveRead(eePromStartAddress, blockSizeToRead);

            // read alarm area is with byte complement
            binaryMap = removeByteComplementInterleave(binaryMap);

            // remove alarm checksum from binary map
            binaryMap = removeChecksumFromAlarmMemoryBlock(binaryMap);

            // split the alarmMapArea by 7bytes group
            int numberOfAlarm = binaryMap.Length / 7;

            // Walks the 7-byte groups from last to first, so the list holds the alarms in reverse
            // storage order. Any trailing bytes that do not fill a whole group are ignored.
            for (int i = numberOfAlarm - 1; i >= 0; --i)
            {
                byte[] alarmRaw = new byte[7];
                Array.Copy(binaryMap, i * 7, alarmRaw, 0, 7);
                listOfAlarmRaw.Add(alarmRaw);
            }

            return listOfAlarmRaw;
        }

        /// <summary>
        /// The start is 0 when `isSecondChip` is true and 0x10000000 otherwise, plus the 0x80000000
        /// offset when `useNetworkInterfaceAddressesOffset` is false. The payload is written raw,
        /// without complement interleave.
        /// </summary>
        public bool WriteClonedImage(byte[] payload, bool useNetworkInterfaceAddressesOffset, bool isSecondChip)
        {
            uint startAddress = isSecondChip ? (uint)0 : APPLICATION_AREA_START_ADDRESS;
            uint eePromStartAddress = getLogicalAddress(startAddress, useNetworkInterfaceAddressesOffset);
            bool success = massiveWrite(eePromStartAddress, payload);

            return success;
        }

        /// <summary>
        /// Uses the same address selection as `WriteClonedImage` and reads the fixed 131072-byte
        /// chip size, regardless of how much data was written.
        /// </summary>
        public byte[] ReadClonedImage(bool useNetworkInterfaceAddressesOffset, bool isSecondChip)
        {
            int byteSizeToRead = CHIP_BYTE_SIZE_FOR_CLONING;
            uint startAddress = isSecondChip ? (uint)0 : APPLICATION_AREA_START_ADDRESS;
            uint eePromStartAddress = getLogicalAddress(startAddress, useNetworkInterfaceAddressesOffset);
            return massiveRead(eePromStartAddress, byteSizeToRead);
        }

        /// <summary>
        /// Drops the first byte (the checksum) and shifts the rest down by one. The input needs at
        /// least one byte; an empty array would give a negative array size and throw.
        /// </summary>
        private byte[] removeChecksumFromAlarmMemoryBlock(byte[] binaryMap)
        {            
            byte[] binaryMapWithoutChecksum = new byte[binaryMap.Length - 1];

            for (int i = 0; i < binaryMapWithoutChecksum.Length; ++i)
            {
                binaryMapWithoutChecksum[i] = binaryMap[i + 1];
            }

            return binaryMapWithoutChecksum;
        }

        /// <summary>
        /// Reads the count with the 0x80000000 offset applied.
        /// </summary>
        private int readAlarmCount()
        {
            return readAlarmCount(false);
        }

        private int readAlarmCount(bool useNetworkInterfaceAddressesOffset)
        {
            byte[] alarmCount = null;
            //read alarm area length
            uint eePromStartAddress = getLogicalAddress(ALARM_HEADER_ADDRESS_AREA_LENGTH_MSB, useNetworkInterfaceAddressesOffset);
            alarmCount = massiveRead(eePromStartAddress, 4);
            int length = 0;
            if (alarmCount != null)
            {
                // [0] is the high byte from 0x2C and [2] the low byte from 0x2E, so the count can
                // be 0..65535.
                length = (ushort)((alarmCount[0] & 0xFF) << 8 | (alarmCount[2] & 0xFF));
            }
            return length;
        }

        /// <summary>
        /// Opens the port, writes each block with retries and closes the port in `finally`. The
        /// method returns true only after every block succeeds; otherwise it throws
        /// `TimeoutException`, or passes on an exception raised by the packet layer. Each block
        /// goes to the start address plus its index times 100.
        /// </summary>
        private bool massiveWrite(uint address, byte[] dataToWrite)
        {
            short blockSize = BLOCK_SIZE_MAX_WRITE;
            try
            {
                Port.Instance.Open(_port);

                // For example, 250 bytes gives ceil(2.5) = 3 blocks at address, +100 and +200,
                // with lengths 100, 100 and 50. An empty array gives zero blocks and returns true.
                int writeBlockSize = (int)Math.Ceiling((double)dataToWrite.Length / (double)blockSize);
                int percent = 0;

                for (int i = 0; i < writeBlockSize; ++i)
                {
                    uint offset = (uint)(address + i * blockSize);
                    int length = Math.Min(blockSize, dataToWrite.Length - (i * blockSize));

                    byte[] blockToWrite = new byte[length];
                    Array.Copy(dataToWrite, i * blockSize, blockToWrite, 0, length);

                    bool writeBlockSuccessFul = false;
                    // The loop stops on the first success. A failure sleeps 100 ms before the next
                    // try, including after the third and last attempt.
                    for (int j = 0; j < RETRY_MAX && !writeBlockSuccessFul ; ++j)
                    {
                        writeBlockSuccessFul = writeSingleBlock(blockToWrite, offset);
                        if (!writeBlockSuccessFul)
                        {
                            System.Threading.Thread.Sleep(RETRY_PERIOD);
                        }
                    }

                    if (!writeBlockSuccessFul)
                    {
                        throw new TimeoutException();
                    }
                    else
                    {
                        // The percent is computed before the block count is complete, so 3 blocks
                        // report 0, 33 and 66. The final (0, 0) call marks the end.
                        percent = (int)(((double)i / writeBlockSize) * 100);
                        notifyProgress(percent, (ushort)(offset & 0xffff));
                    }
                }
            }
            finally
            {
                // Runs on success and on failure alike, so listeners always get the (0, 0) call
                // and the port is always closed.
                notifyProgress(0, 0);
                Port.Instance.Close();
            }

            return true;
        }

        /// <summary>
        /// Allocates the full result first, then fills it block by block at index i*200. Blocks
        /// that return no data leave zeros in their place. The port is opened here and closed in
        /// `finally`, so callers do not need to open it.
        /// </summary>
        private byte[] massiveRead(uint areaStartAddress, int areaToReadByteCount)
        {
            // max data length in response frame averaged by 2 to ensure datalength read without error
            int blockSize = BLOCK_SIZE_MAX_READ;

            byte[] readedBytes = new byte[areaToReadByteCount];
            try
            {
                Port.Instance.Open(_port);

                // For example, 42 bytes needs one block of 42, and 131072 bytes needs 656 blocks
                // with a last block of 72.
                int blockToRead = (int)Math.Ceiling((double)areaToReadByteCount / (double)blockSize);
                int percent = 0;

                for (int i = 0; i < blockToRead; ++i)
                {
                    uint offset = (uint)(areaStartAddress + (i * blockSize));
                    int length = Math.Min(blockSize, areaToReadByteCount - (i * blockSize));

                    // `readSingleBlock` throws `TimeoutException` on any response that is not a
                    // logical read/write reply. That exception leaves the loop, with the `finally`
                    // still closing the port.
                    byte[] blockRead = readSingleBlock((byte)length, offset);

                    if (blockRead != null)
                    {
                        Array.Copy(blockRead, 0, readedBytes, i * blockSize, length);
                        percent = (int)(((double)i / blockToRead) * 100);
                        notifyProgress(percent, (ushort)(offset & 0xffff));
                    }
                }
            }
            finally
            {
                notifyProgress(0, 0);
                Port.Instance.Close();
            }

            return readedBytes;
        }

        /// <summary>
        /// Doubles the input: for example, {0x12} becomes {0x12, 0xED}, the value at even indices
        /// and its complement at odd ones.
        /// </summary>
        private byte[] getByteComplementInterleave(byte[] byteArray)
        {
            byte[] interleavedComplementedByteArray = new byte[byteArray.Length * 2];

            for (int i = 0; i < byteArray.Length; ++i)
            {
                // clear if overflow
                interleavedComplementedByteArray[2*i] = byteArray[i];
                interleavedComplementedByteArray[2*i + 1] = (byte)(~byteArray[i] & 0xFF);
            }

            return interleavedComplementedByteArray;
        }

        /// <summary>
        /// Keeps the bytes at even indices and drops the odd ones without checking them against the
        /// values. An odd length loses its last byte, so 5 bytes give 2.
        /// </summary>
        private byte[] removeByteComplementInterleave(byte[] byteArray)
        {
            int outputArrayLength = (int)Math.Floor(byteArray.Length / 2.0);
            
            byte[] noInterleaveByteArray = new byte[outputArrayLength];

            for (int i = 0; i < noInterleaveByteArray.Length; ++i)
            {
                noInterleaveByteArray[i] = byteArray[i * 2];
            }

            return noInterleaveByteArray;
        }

        /// <summary>
        /// Builds a write request: the logical-op header carries the data length, and the command
        /// carries the data and address. The CRC is computed over the unescaped header and command,
        /// then the command and CRC are escaped for byte 0x82 before sending. Only an `Ack`
        /// response counts as success; any other response type returns false so that `massiveWrite`
        /// can retry.
        /// </summary>
        private bool writeSingleBlock(byte[] dataToWrite, uint eepromAddress)
        {
            bool writeCompleted = false;
            
            // Rejects blocks longer than 256 bytes; `massiveWrite` never sends more than 100.
            if (dataToWrite.Length > 256)
            {
                throw new ApplicationException(ERROR_MESSAGE_MFK_WRONG_BLOCK_SIZE);
            }

            // packet is build
            byte protocolCode = (byte)Packet.RenvoraHelper.LogicalOpCode.ReadWriteMFK;
            byte[] renvoraLogicHeader = Packet.RenvoraHelper.CreateLogicalOpPacketHeader(protocolCode, (byte)dataToWrite.Length);

            // create renvora data packet with DataQualifier=0
            bool isReadPacket = false;
            byte[] renvoraPayloadCommand = Packet.RenvoraHelper.CreateMFKPacketCommand(isReadPacket, dataToWrite, (byte)dataToWrite.Length, eepromAddress);

            // This packet exists only to produce the byte array the CRC is computed over; the
            // request actually sent is built below. The CRC covers the bytes from index 1 onward.
            Packet renvoraCheckRequestPacket = new Packet(Packet.ProtocolType.Renvora, Packet.PacketType.PhysicalRead);
            renvoraCheckRequestPacket.Add(renvoraLogicHeader);
            renvoraCheckRequestPacket.Add(renvoraPayloadCommand);
            
            // create renvora CRC16
            byte[] crc = Packet.RenvoraHelper.CreatePacketCRC(renvoraCheckRequestPacket.ToByteArray(), 1, renvoraLogicHeader.Length + renvoraPayloadCommand.Length - 1);

            // check for byte 0x82 to be sent
            byte[] renvoraPayloadCommandChecked = Packet.RenvoraHelper.Check82ForSend(renvoraPayloadCommand);
            // The logical header is added unescaped; only the command and the CRC pass through the
            // 0x82 check.
            byte[] crcChecked = Packet.RenvoraHelper.Check82ForSend(crc);

            Packet packetRequest = new Packet(Packet.ProtocolType.Renvora, Packet.PacketType.MfkWrite);
            packetRequest.Add(renvoraLogicHeader);
            packetRequest.Add(renvoraPayloadCommandChecked);
            packetRequest.Add(crcChecked);

            Packet responsePacket = Port.Instance.SendPacket(packetRequest, false);

            switch (responsePacket.Type)
            {
                case Packet.PacketType.Ack:
                    writeCompleted = true;
                    break;

                case Packet.PacketType.Nack:
                default:
                    writeCompleted = false;
                    break;
            }


            return writeCompleted;
        }

        /// <summary>
        /// Builds a read request the same way as `writeSingleBlock`, but the header length is 0 and
        /// the command carries no data, only the count and the address. A logical read/write
        /// response yields the data bytes; any other response throws `TimeoutException` at once,
        /// with no retry at this level.
        /// </summary>
        private byte[] readSingleBlock(byte byteSizeToRead, uint eepromAddress)
        {
            byte[] dataRead = null;            

            // packet is build
            byte protocolCode = (byte)Packet.RenvoraHelper.LogicalOpCode.ReadWriteMFK;
            // The header length is 0 because a read request carries no data; the count to read is
            // passed in the command below.
            byte[] renvoraLogicHeader = Packet.RenvoraHelper.CreateLogicalOpPacketHeader(protocolCode, 0);

            // create renvora data packet with DataQualifier=1
            bool isReadPacket = true;
            byte[] renvoraPayloadCommand = Packet.RenvoraHelper.CreateMFKPacketCommand(isReadPacket, null, byteSizeToRead, eepromAddress);

            Packet renvoraCheckRequestPacket = new Packet(Packet.ProtocolType.Renvora, Packet.PacketType.PhysicalRead);
            renvoraCheckRequestPacket.Add(renvoraLogicHeader);
            renvoraCheckRequestPacket.Add(renvoraPayloadCommand);
            
            // create renvora CRC16
            byte[] crc = Packet.RenvoraHelper.CreatePacketCRC(renvoraCheckRequestPacket.ToByteArray(), 1, renvoraLogicHeader.Length + renvoraPayloadCommand.Length - 1);

            // check for byte 0x82 to be sent
            byte[] renvoraPayloadCommandChecked = Packet.RenvoraHelper.Check82ForSend(renvoraPayloadCommand);
            byte[] crcChecked = Packet.RenvoraHelper.Check82ForSend(crc);

            Packet packetRequest = new Packet(Packet.ProtocolType.Renvora, Packet.PacketType.MfkRead);
            packetRequest.Add(renvoraLogicHeader);
            packetRequest.Add(renvoraPayloadCommandChecked);
            packetRequest.Add(crcChecked);

            Packet responsePacket = Port.Instance.SendPacket(packetRequest, false);

            switch (responsePacket.Type)
            {
                case Packet.PacketType.LogicalRW:

                    dataRead = Packet.RenvoraHelper.GetDataReadFromMfkReadResponse(responsePacket);
                    break;

                case Packet.PacketType.Nack:
                default:
                    throw new TimeoutException();
            }

            return dataRead;
        }
        
        // properties
        public byte Status { get { return _status; } }
        public ushort MOD { get { return _mod; } set { _mod = value; } }
        /// <summary>
        /// Adds 1024 to MOD in ushort arithmetic, so MOD 300 shows as 1324. The `MOD_UNDEFINED`
        /// sentinel 0xFFFF wraps around to 1023.
        /// </summary>
        public ushort VISMOD { get { return (ushort)(_mod + VISMOD_START_VALUE); } }
        public ushort PCH { get { return _pch; } set { _pch = value; } }
        public ushort DRV { get { return _drv; } set { _drv = value; } }
        public bool AlarmAreaEnabled { get { return _alarmAreaEnabled; } }
        public bool ApplicationAreaEnabled { get { return _applicationAreaEnabled; } }
        public ushort ApplicationFamily { get { return _applicationFamily; } }
        public byte ApplicationRelease { get { return _applicationRelease; } }
        public ushort ApplicationDriver { get { return _applicationDriver; } }
        public ushort AlarmCount { get { return _alarmCount; } }
    }
}
