/*
 * Wraps the network-layer multi-function key proxy for one serial port. It detects and formats the
 * key, writes and reads its parameter map, application firmware, alarms and four cloned memory
 * images, and exposes the header fields the network proxy reports. Every device call is wrapped
 * the same way: TimeoutException becomes UnableToCommunicateWithDeviceException, IOException or
 * UnauthorizedAccessException becomes UnableToOpenComPortException, and other exceptions pass
 * through unchanged. Long transfers subscribe notifyProgress to the network proxy's progress event
 * only for the duration of the call and remove it in finally. Map writes go from model bytes to a
 * trimmed or hole-removed buffer, then get a checksum prefix and are sent; map reads reverse that
 * path and push values into the model's parameters.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using Ixvoto.DeviceManager.Network;
using Ixvoto.DeviceManager.Persistence;

namespace Ixvoto.DeviceManager.Business
{
    /// <summary>
    /// Every operation and every property getter goes through the single network proxy created in
    /// the constructor. The only state held here besides that proxy is the model name found by the
    /// last detection.
    /// </summary>
    public class MultiFunctionKeyProxy
    {        
        #region DELEGATES 
        /// <summary>
        /// notifyProgress forwards the network proxy's progress notifications to subscribers with
        /// the percentage and address unchanged.
        /// </summary>
        public delegate void ProgressNotificationEventHandler(int percent, UInt16 address);
        #endregion

        public const UInt16 MOD_UNDEFINED = 0xFFFF;
        public const UInt16 PCH_UNDEFINED = 0xFFFF;
        public const UInt16 DRV_UNDEFINED = 0xFFFF;        
        public const UInt16 MAP_STOP_UNDEFINED = 1024;
        public const UInt16 ALARM_START_ADDRESS_UNDEFINED = 4096;

        public const UInt16 MODBUS_STANDARD_WORD_MIN_DEFAULT = 0;
        public const UInt16 MODBUS_STANDARD_WORD_MAX_DEFAULT = 65535;
        /// <summary>
        /// This is the status byte written by Format and compared by IsFormatted. A key whose
        /// header reports this status counts as formatted, and then MOD, PCH, DRV and VISMOD return
        /// the FORMAT_DEFAULT values instead of the device's.
        /// </summary>
        public const Byte FORMAT_DEFAULT_STATUS = 0xAA;
        public const UInt16 FORMAT_DEFAULT_MOD = 0;
        public const UInt16 FORMAT_DEFAULT_PCH = 0;
        public const UInt16 FORMAT_DEFAULT_DRV = 0;
        public const UInt16 FORMAT_DEFAULT_VISMOD = 1024;
        const int APPLICATION_DATA_SIZE_256 = 1024 * 256;
        /// <summary>
        /// trimPayload pads or cuts every standard firmware image to this length before encryption
        /// and CRC, so standard images always have the same size.
        /// </summary>
        const int APPLICATION_DATA_SIZE_128 = 1024 * 126;  // 126 K is the max
        const int APPLICATION_DATA_SIZE_64 = 1024 * 62;
        /// <summary>
        /// EXTENDED_MODE_M2_SIZE is both the size of the M2 image and the offset where the M1 part
        /// begins in the combined extended buffer. The M1 start address is subtracted from
        /// EXTENDED_MODE_M1_AVAILABLE_SIZE to get how much firmware M1 holds.
        /// </summary>
        const int EXTENDED_MODE_M2_SIZE = 131072;
        const int EXTENDED_MODE_M1_AVAILABLE_SIZE = 130816;
        /// <summary>
        /// New buffers from createArrayDataFillByDefaultValue are filled with the first value. The
        /// PCH 162 hole-filling routine writes the second value into word positions whose
        /// parameters were skipped.
        /// </summary>
        const byte DEFAULT_FILL_APPLICATION_DATA = 0xFF;
        const byte DEFAULT_FILL_PARAMETER_DATA = 0xFF;

        #region EVENTS
        public event ProgressNotificationEventHandler ProgressNotification = null;
        /// <summary>
        /// Checks for subscribers before invoking, so progress is silently dropped when nobody
        /// listens to ProgressNotification.
        /// </summary>
        private void notifyProgress(int percent, UInt16 address)
        {
            if (ProgressNotification != null)
            {
                ProgressNotification(percent, address);
            }
        }
        #endregion
        
        /// <summary>
        /// Created once in the constructor and never replaced; header values read by the properties
        /// come from this object.
        /// </summary>
        private Network.MultiFunctionKeyProxy _networkMfkProxy = null;
        /// <summary>
        /// Set only by detect. It is null after a failed detection, when the key reports the
        /// formatted status, or before any detection has run.
        /// </summary>
        private String _modelName = null;        
                
        /// <summary>
        /// The network proxy is built for portName first, and then
        /// NetworkInterfaceProxy.SecondaryPortPowerSwitch is called for the same port with true.
        /// Both steps run before any detection is possible.
        /// </summary>
        public MultiFunctionKeyProxy(string portName)
        {           
            _networkMfkProxy = new Network.MultiFunctionKeyProxy(portName);
            NetworkInterfaceProxy.SecondaryPortPowerSwitch(portName, true);
        }

        #region PUBLIC METHODS

        /// <summary>
        /// Uses the normal detection path of the network proxy; DetectOnDmiForClone below uses the
        /// DMI-only path instead.
        /// </summary>
        public bool Detect()
        {
            bool useDmiOnlyForCloneMode = false;
            return detect(useDmiOnlyForCloneMode);
                       
        }

        public bool DetectOnDmiForClone()
        {
            bool useDmiOnlyForCloneMode = true;
            return detect(useDmiOnlyForCloneMode);

        }

        /// <summary>
        /// Asks the network proxy to detect, then sets _modelName. It is null when detection fails
        /// or the status equals FORMAT_DEFAULT_STATUS; otherwise it is the name FLX returns for the
        /// proxy's PCH and MOD under the session's application root. The returned flag is the raw
        /// detection result, so a formatted key yields true together with a null ModelName.
        /// </summary>
        private bool detect(bool useDmiOnlyForCloneMode)
        {
            bool result = false;

            try
            {
                if (useDmiOnlyForCloneMode)
                {
                    result = _networkMfkProxy.DetectOnDmiForClone();
                }
                else
                {
                    result = _networkMfkProxy.Detect();
                }

                if (result == false || this.IsFormatted == true) //this.IsFormatted == true means status is 170
                {
                    _modelName = null;
                }
                else
                {
                    // A new FLX is built on each successful detection, and the lookup uses the PCH
                    // and MOD held by the network proxy.
                    FLX flx = new FLX(DeviceManagerSession.Instance.ApplicationRoot);
                    _modelName = flx.GetModelName(_networkMfkProxy.PCH, _networkMfkProxy.MOD);                
                }
            }
            catch (TimeoutException tex)
            {
                // The original exception is kept as InnerException of the wrapper, so callers can
                // still inspect the port or timeout cause.
                throw new UnableToCommunicateWithDeviceException(tex);
            }
            catch (IOException ioex)
            {
                throw new UnableToOpenComPortException(ioex);
            }
            catch (UnauthorizedAccessException uaex)
            {
                throw new UnableToOpenComPortException(uaex);
            }

            return result;
        }

        /// <summary>
        /// Formats with MOD, PCH and DRV all zero through the overload below.
        /// </summary>
        public bool Format()
        {
            return Format(FORMAT_DEFAULT_MOD, FORMAT_DEFAULT_PCH, FORMAT_DEFAULT_DRV); 
        }

        /// <summary>
        /// Writes a map header carrying FORMAT_DEFAULT_STATUS and the given identifiers, with every
        /// remaining header argument false or zero. It then runs Detect again and returns true only
        /// if detection succeeds and the status, MOD, PCH and DRV read back match what was written.
        /// A key that accepts the write but reports other values yields false, not an exception.
        /// </summary>
        public bool Format(UInt16 mod, UInt16 pch, UInt16 drv)
        {
            bool result = false;

            try
            {
                _networkMfkProxy.WriteMapHeader(FORMAT_DEFAULT_STATUS, mod, pch, drv, false, 0, false , 0, 0, 0);
                // The && chain short-circuits, so when Detect returns false none of the read-back
                // fields are compared.
                result = _networkMfkProxy.Detect() && FORMAT_DEFAULT_STATUS == _networkMfkProxy.Status && mod == _networkMfkProxy.MOD && pch == _networkMfkProxy.PCH && drv == _networkMfkProxy.DRV;
            }
            catch (TimeoutException tex)
            {
                throw new UnableToCommunicateWithDeviceException(tex);
            }
            catch (IOException ioex)
            {
                throw new UnableToOpenComPortException(ioex);
            }
            catch (UnauthorizedAccessException uaex)
            {
                throw new UnableToOpenComPortException(uaex);
            }

            return result;
         
        }

        /// <summary>
        /// Picks one of three layouts for the model's full map. For Modbus Standard it trims to the
        /// configured word window. Otherwise it drops the bytes before MinWordPosition and, when a
        /// Dam_Categ skip list is set, squeezes out the words of skipped categories, with a
        /// separate routine for PCH 162. Each layout then gets a checksum byte in front before it
        /// is sent. ReadMapDataAndSetModelParameterValueAndProtection undoes each layout under the
        /// same branch conditions, so the two methods must change together.
        /// </summary>
        public bool WriteMapData(Byte[] data, DeviceManagerModel model)
        {
            bool result;
            Byte[] binaryMap = null;

            if (model.IsModBusProtocolEnabled && model.IsModBusProtocolTypeStandard)
            {
                //Modbus Standard
                UInt16 endRegister = (UInt16)Math.Min(model.MultiFunctionKeyModbusStandardWordMax, model.MaxWordPosition);
                Byte[] modbusStandardTrimmedMap = createMapTrimmedForModbusStandard(data, model.MultiFunctionKeyModbusStandardWordMin, endRegister);
                binaryMap = addChecksumToBinaryMap(modbusStandardTrimmedMap, model.MultiFunctionKeyMapStop);
            }
            else
            { 
                // Removes 2 * MinWordPosition leading bytes, so the first map byte after the
                // checksum is the first byte of word MinWordPosition.
                Byte[] initialWordPositionsRemovedMap = removeInitialWordPositions(data, model.MinWordPosition);

                // The skip list is a string and the skip tests use string.Contains. A category is
                // therefore skipped whenever its text appears anywhere inside this string.
                if (string.IsNullOrEmpty(model.MultiFunctionKeySkipDamCategOnMFK) == false)
                {
                    Byte[] holeRemovedData = null;
                    // PCH 162 walks word positions one by one; every other PCH walks normalized
                    // addresses and block sizes from the memory-block helper.
                    if (model.MultiFunctionKeyPCH == 162)
                    {
                        holeRemovedData = removeHoleInMapDataFromDamCategSkippedForPCH162(model, initialWordPositionsRemovedMap);
                    }
                    else
                    {
                        holeRemovedData = removeHoleInMapDataFromDamCategSkipped(model, initialWordPositionsRemovedMap);
                    }

                    binaryMap = addChecksumToBinaryMap(holeRemovedData, model.MultiFunctionKeyMapStop);
                }
                else
                {
                    binaryMap = addChecksumToBinaryMap(initialWordPositionsRemovedMap, model.MultiFunctionKeyMapStop);
                }
            }

            // Subscribed only after the layout and checksum work is done, so that work raises no
            // progress. The removal in finally works with a newly built delegate because delegates
            // for the same method and target compare equal.
            _networkMfkProxy.MassiveOperationProgressNotification += new Network.MultiFunctionKeyProxy.MassiveOperationProgressNotificationHandler(notifyProgress);

            try
            {
                result = _networkMfkProxy.WriteMapData(binaryMap);
            }
            catch (TimeoutException tex)
            {
                throw new UnableToCommunicateWithDeviceException(tex);
            }
            catch (IOException ioex)
            {
                throw new UnableToOpenComPortException(ioex);
            }
            catch (UnauthorizedAccessException uaex)
            {
                throw new UnableToOpenComPortException(uaex);
            }
            finally
            {
                _networkMfkProxy.MassiveOperationProgressNotification -= new Network.MultiFunctionKeyProxy.MassiveOperationProgressNotificationHandler(notifyProgress);
            }
                        
            return result;
       }

        /// <summary>
        /// Removes hole in mapData that are generated by the skip Dam_Categ feature.
        /// Function specialized for PCH 162.
        /// </summary>
        /// <param name="model"></param>
        /// <param name="binaryMap"></param>
        /// <returns></returns>
        private byte[] removeHoleInMapDataFromDamCategSkippedForPCH162(DeviceManagerModel model, Byte[] binaryMap)
        {
            // Indexes the parameters by WordPosition. When several share a position, only the
            // first one enumerated is kept, and its Dam_Categ and MicronetSize decide what happens
            // to that word.
            Dictionary<int, DeviceManagerModel.Parameter> complete_params = model.GetParameterCollection(NetworkInterfaceProxy.AuthorizationLevel.Complete);
            Dictionary<int, DeviceManagerModel.Parameter> wordPosition_parameter_collection = new Dictionary<int, DeviceManagerModel.Parameter>();

            foreach (DeviceManagerModel.Parameter param in complete_params.Values)
            {
                DeviceManagerModel.Parameter p = param as DeviceManagerModel.Parameter;

                if (wordPosition_parameter_collection.ContainsKey(p.WordPosition) == false)
                {
                    wordPosition_parameter_collection.Add(p.WordPosition, p);
                }
            }

            // The output has the input's length and starts as 0xFF, so the tail freed by
            // squeezed-out words stays 0xFF.
            byte[] holesRemovedData = createArrayDataFillByDefaultValue(binaryMap.Length);
            int holesRemovedDataIndex = 0;
            bool skippedPreviously = false;
            int previousSize = 0;

            // Word position i is read from input bytes (i - 1) * 2 and the next one; for example,
            // position 3 is read from bytes 4 and 5.
            for (UInt16 i = 1; i <= model.MaxWordPosition; i++)
            {
                UInt16 addressInBinaryMap = (UInt16)((i - 1) * 2);

                if (wordPosition_parameter_collection.ContainsKey(i) == true)
                {
                    DeviceManagerModel.Parameter parameter = wordPosition_parameter_collection[i];

                    // A skipped parameter writes nothing and sets skippedPreviously. The flag
                    // stays set across the following word positions that have no parameter, so
                    // those are dropped too, until the next kept parameter clears it.
                    if (model.MultiFunctionKeySkipDamCategOnMFK.Contains(parameter.Dam_Categ) == true)
                    {
                        skippedPreviously = true;
                        continue;
                    }
                    else
                    {
                        // Worked case: a kept 1-byte parameter is written at output bytes 0 and 1,
                        // leaving the index at 2. A skipped word follows, then a kept word. The
                        // index steps back to 1, so the new word lands on bytes 1 and 2 and
                        // overwrites the second byte of the earlier word.
                        if ((skippedPreviously == true) && (previousSize == 1))
                        {
                            //Si salvo in presenza di un undefined di un parametro di 2 byte, tengo !! 255
                            //lo stesso comportamento viene attuato nel FLX, mettendo !!20 sulle posizioni non occupate da parametri
                            holesRemovedDataIndex--; //overwrite 255 undefined
                        }

                        holesRemovedData[holesRemovedDataIndex] = binaryMap[addressInBinaryMap];
                        holesRemovedData[holesRemovedDataIndex + 1] = binaryMap[addressInBinaryMap + 1];

                        holesRemovedDataIndex += 2;

                        skippedPreviously = false;
                        previousSize = parameter.MicronetSize;
                        continue;
                    }
                }
                else
                {
                    if (skippedPreviously == true)
                    {
                        continue;
                    }
                    else
                    {
                        // Parameterless words that follow a kept word are copied unchanged, so
                        // gaps inside runs that are not skipped keep their place.
                        holesRemovedData[holesRemovedDataIndex] = binaryMap[addressInBinaryMap];
                        holesRemovedData[holesRemovedDataIndex + 1] = binaryMap[addressInBinaryMap + 1];

                        holesRemovedDataIndex += 2;

                        continue;
                    }
                }

            }
            
            return holesRemovedData;
        }

        /// <summary>
        /// Removes hole in mapData that are generated by the skip Dam_Categ feature.
        /// </summary>
        /// <param name="model"></param>
        /// <param name="binaryMapFromModel"></param>
        /// <returns></returns>
        private byte[] removeHoleInMapDataFromDamCategSkipped(DeviceManagerModel model, Byte[] binaryMapFromModel)
        {
            SortedDictionary<UInt16, int> addressSizeDictionary;
            SortedDictionary<UInt16, string> addressDAMCategDictionary;

            // Builds maps from address to size and from address to Dam_Categ, both sorted by
            // address and covering value blocks as well as protection blocks.
            getAddressLenghtAndDamCategDictionary_usedInFillRemoveHolesFunctions(model, out addressSizeDictionary, out addressDAMCategDictionary);

            UInt16 firstAddress = 0;

            // The first key of the sorted map is the lowest address and serves as the base for
            // reading the input. It stays 0 when the model has no parameters.
            foreach (KeyValuePair<UInt16, int> pair in addressSizeDictionary)
            {
                firstAddress = pair.Key;
                break;
            }

            int previousSize = 0;
            UInt16 previousAddress = firstAddress;
            bool skippedPreviously = false;
            byte[] holesRemovedData = createArrayDataFillByDefaultValue(binaryMapFromModel.Length);
            int holesRemovedDataIndex = 0;
            int addressInBinaryMap = 0;

            // skippedPreviously is set after a kept entry and cleared after a skipped one. A kept
            // entry right after another kept entry advances the output index by the address gap,
            // keeping unused bytes between them. A kept entry right after a skipped one advances
            // only by the last kept size, which closes the hole. Example: kept A at 10 with size
            // 2, skipped B at 12, kept C at 14 puts A at output 0 and C at 2, not 4.
            foreach (KeyValuePair<UInt16, int> pair in addressSizeDictionary)
            {
                UInt16 address = pair.Key;
                int size = pair.Value;
                string Dam_Categ = addressDAMCategDictionary[address];

                if (model.MultiFunctionKeySkipDamCategOnMFK.Contains(Dam_Categ) == true)
                {
                    //Skip it !!!
                    skippedPreviously = false;
                }
                else
                {
                    if (skippedPreviously == true)
                    {
                        holesRemovedDataIndex += (int)(address - previousAddress);
                    }
                    else
                    {
                        holesRemovedDataIndex += previousSize;
                    }

                    // The input is read at address - firstAddress, so input byte 0 belongs to the
                    // lowest address in the map.
                    addressInBinaryMap = address - firstAddress;

                    holesRemovedData[holesRemovedDataIndex] = binaryMapFromModel[addressInBinaryMap];

                    // Only size 2 copies a second byte. Size 1 entries, including every protection
                    // entry, leave the next output byte as it was.
                    if (size == 2)
                    {
                        holesRemovedData[holesRemovedDataIndex + 1] = binaryMapFromModel[addressInBinaryMap + 1];
                    }

                    previousAddress = address;
                    previousSize = size;
                    skippedPreviously = true;
                }
            }

            return holesRemovedData;            
        }
        
        /// <summary>
        /// Builds the address/size and address/Dam_Categ dictionaries used by the fill and remove holes functions.
        /// </summary>
        /// <param name="model"></param>
        /// <param name="addressSizeDictionary"></param>
        /// <param name="addressDAMCategDictionary"></param>
        private void getAddressLenghtAndDamCategDictionary_usedInFillRemoveHolesFunctions(DeviceManagerModel model, out SortedDictionary<UInt16, int> addressSizeDictionary, out SortedDictionary<UInt16, string> addressDAMCategDictionary)
        {
            Dictionary<int, DeviceManagerModel.Parameter> parameters_collection = model.GetParameterCollection(NetworkInterfaceProxy.AuthorizationLevel.Complete);
            List<DeviceManagerModel.Parameter> parameters_extended = new List<DeviceManagerModel.Parameter>(parameters_collection.Values);
            addressSizeDictionary = new SortedDictionary<UInt16, int>();
            addressDAMCategDictionary = new SortedDictionary<UInt16, string>();

            foreach (DeviceManagerModel.Parameter param in parameters_extended)
            {
                DeviceManagerModel.Parameter p = param as DeviceManagerModel.Parameter;

                bool micronetProtocolEnabled;

                // This local flag holds the opposite of model.IsMicronetProtocolEnabled. It is
                // passed to the address normalizer and, when true, selects ModbusSize over
                // MicronetSize for the entry's length.
                if (model.IsMicronetProtocolEnabled)
                {
                    micronetProtocolEnabled = false;
                }
                else
                {
                    micronetProtocolEnabled = true;
                }

                UInt16 baseAddress = DeviceManagerModel.ReadWriteHelper.NormalizzaIndirizzoMicronetModbusPerOperazBlocchi(p, micronetProtocolEnabled, DeviceManagerModel.MemoryBlockCollectionType.Value);

                // Only the first parameter seen at a normalized address is recorded; later
                // parameters at the same address are ignored in both maps.
                if (addressSizeDictionary.ContainsKey(baseAddress) == false)
                {
                    if (micronetProtocolEnabled)
                    {
                        addressSizeDictionary.Add(baseAddress, p.ModbusSize);
                    }
                    else
                    {
                        addressSizeDictionary.Add(baseAddress, p.MicronetSize);
                    }

                    addressDAMCategDictionary.Add(baseAddress, p.Dam_Categ);
                }

                // A protection block gets its own size-1 entry at the address the normalizer
                // returns for the Protection block type. It is tagged with the owning parameter's
                // Dam_Categ, so it is skipped or kept together with the value.
                if (p.HasProtection)
                {
                    UInt16 protectionIndex = DeviceManagerModel.ReadWriteHelper.NormalizzaIndirizzoMicronetModbusPerOperazBlocchi(p, micronetProtocolEnabled, DeviceManagerModel.MemoryBlockCollectionType.Protection);

                    if (addressSizeDictionary.ContainsKey(protectionIndex) == false)
                    {
                        addressSizeDictionary.Add(protectionIndex, 1);
                        addressDAMCategDictionary.Add(protectionIndex, p.Dam_Categ);
                    }
                }                
            }
        }

        /// <summary>
        /// Returns the word position/Dam_Categ dictionary for Modbus Standard.
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        private SortedDictionary<UInt16, string> getWordPositionDamCategDictionary_usedInFillRemoveHolesFunctionsModbusStandard(DeviceManagerModel model)
        {
            Dictionary<int, DeviceManagerModel.Parameter> parameters_collection = model.GetParameterCollection(NetworkInterfaceProxy.AuthorizationLevel.Complete);
            List<DeviceManagerModel.Parameter> parameters_extended = new List<DeviceManagerModel.Parameter>(parameters_collection.Values);
            SortedDictionary<UInt16, string> addressDAMCategDictionary = new SortedDictionary<UInt16, string>();

            foreach (DeviceManagerModel.Parameter param in parameters_extended)
            {
            }

            return addressDAMCategDictionary;
        }

        /// <summary>
        /// Writes a header with status byte 0x55 instead of FORMAT_DEFAULT_STATUS. Unlike Format it
        /// reads nothing back; the result is just what the network proxy's write returns.
        /// </summary>
        public bool WriteMapHeader(UInt16 mod, UInt16 pch, UInt16 drv)
        {
            bool result = false;

            try
            {
                result = _networkMfkProxy.WriteMapHeader(0x55, mod, pch, drv);
            }
            catch (TimeoutException tex)
            {
                throw new UnableToCommunicateWithDeviceException(tex);
            }
            catch (IOException ioex)
            {
                throw new UnableToOpenComPortException(ioex);
            }
            catch (UnauthorizedAccessException uaex)
            {
                throw new UnableToOpenComPortException(uaex);
            }
            return result;
        }

        /// <summary>
        /// Passes every header field straight to the network proxy. Nothing is checked or returned
        /// here, so a failure shows only as one of the translated exceptions.
        /// </summary>
        public void WriteApplicationHeader(UInt16 modelCompatibility, 
                                           UInt16 firmwareMaskNumber, 
                                           UInt16 firmwareRevision, 
                                           Byte encryptionCode, 
                                           UInt16 driverApplication, 
                                           bool applicationExtendedAreaEnabled,
                                           Byte applicationExtendedAreaStartAddressPage,
                                           Byte applicationExtendedAreaStartAddressMSB,
                                           Byte applicationExtendedAreaStartAddressLSB,
                                           bool writeToNetworkInterface)
        {     
            try
            {
                _networkMfkProxy.WriteApplicationHeader(modelCompatibility, 
                                                        firmwareMaskNumber, 
                                                        firmwareRevision, 
                                                        encryptionCode, 
                                                        driverApplication, 
                                                        applicationExtendedAreaEnabled, 
                                                        applicationExtendedAreaStartAddressPage, 
                                                        applicationExtendedAreaStartAddressMSB, 
                                                        applicationExtendedAreaStartAddressLSB,
                                                        writeToNetworkInterface);
            }
            catch (TimeoutException tex)
            {
                throw new UnableToCommunicateWithDeviceException(tex);
            }
            catch (IOException ioex)
            {
                throw new UnableToOpenComPortException(ioex);
            }
            catch (UnauthorizedAccessException uaex)
            {
                throw new UnableToOpenComPortException(uaex);
            }            
        }

        /// <summary>
        /// Same pass-through and exception mapping as WriteApplicationHeader, with only the
        /// network-interface flag as argument.
        /// </summary>
        public void WriteHeaderApplicationNotEnabled(bool writeToNetworkInterface)
        {
            try
            {
                _networkMfkProxy.WriteHeaderApplicationNotEnabled(writeToNetworkInterface);
            }
            catch (TimeoutException tex)
            {
                throw new UnableToCommunicateWithDeviceException(tex);
            }
            catch (IOException ioex)
            {
                throw new UnableToOpenComPortException(ioex);
            }
            catch (UnauthorizedAccessException uaex)
            {
                throw new UnableToOpenComPortException(uaex);
            }
        }

        /// <summary>
        /// Standard mode writes one image with useFirstEEProm false and start address 0.
        /// </summary>
        public bool WriteApplicationData(byte[] firmwareByteMap, bool writeToNetworkInterface)
        {
            return writeApplicationData(firmwareByteMap, writeToNetworkInterface, false, 0);
        }

        /// <summary>
        /// Writes the M1 part first, with useFirstEEProm true and the given start address, then M2
        /// at address 0. Because of the &amp;&amp;, M2 is not attempted when the M1 write returns
        /// false.
        /// </summary>
        public bool WriteApplicationDataExtendedMode(byte[] firmwareByteMapM1, UInt32 firmwareStartAddressOnM1, byte[] firmwareByteMapM2, bool writeToNetworkInterface)
        {
            bool success = writeApplicationData(firmwareByteMapM1, writeToNetworkInterface, true, (UInt32)firmwareStartAddressOnM1);
            success = success && writeApplicationData(firmwareByteMapM2, writeToNetworkInterface, false, 0);

            return success;
        }

        /// <summary>
        /// Shared by both public firmware write paths. Progress is subscribed before the try, and
        /// the finally removes it whether the write returns or throws.
        /// </summary>
        private bool writeApplicationData(byte[] firmwareByteMap, bool writeToNetworkInterface, bool useFirstEEProm, UInt32 firmwareStartAddressOnEEProm)
        {
            _networkMfkProxy.MassiveOperationProgressNotification += new Network.MultiFunctionKeyProxy.MassiveOperationProgressNotificationHandler(notifyProgress);

            bool result;

            try
            {
                result = _networkMfkProxy.WriteApplicationData(firmwareByteMap, firmwareStartAddressOnEEProm, writeToNetworkInterface, useFirstEEProm);
            }
            catch (TimeoutException tex)
            {
                throw new UnableToCommunicateWithDeviceException(tex);
            }
            catch (IOException ioex)
            {
                throw new UnableToOpenComPortException(ioex);
            }
            catch (UnauthorizedAccessException uaex)
            {
                throw new UnableToOpenComPortException(uaex);
            }
            finally
            {
                _networkMfkProxy.MassiveOperationProgressNotification -= new Network.MultiFunctionKeyProxy.MassiveOperationProgressNotificationHandler(notifyProgress);
            }           

            return result;
        }
                
        /// <summary>
        /// Reads the map, verifies its leading checksum, then undoes the layout WriteMapData would
        /// have produced and sets values and protections on the model's parameters. An
        /// InvalidChecksumException is thrown before any parameter is touched, so a bad read leaves
        /// the model unchanged.
        /// </summary>
        public void ReadMapDataAndSetModelParameterValueAndProtection(DeviceManagerModel model)
        {
            _networkMfkProxy.MassiveOperationProgressNotification += new Network.MultiFunctionKeyProxy.MassiveOperationProgressNotificationHandler(notifyProgress);

            try
            {
                int numberOfByteToRead = 0;  
                if (model.IsModBusProtocolEnabled && model.IsModBusProtocolTypeStandard)
                {
                    UInt16 endRegister = (UInt16)Math.Min(model.MultiFunctionKeyModbusStandardWordMax, model.MaxWordPosition);
                    // The count handed to ReadMapData is the inclusive number of word positions.
                    // For example, WordMin 0 with endRegister 300 gives 301, and MinWordPosition 1
                    // with MaxWordPosition 300 gives 300.
                    numberOfByteToRead = endRegister - model.MultiFunctionKeyModbusStandardWordMin + 1;
                }
                else
                {
                    numberOfByteToRead = model.MaxWordPosition - model.MinWordPosition + 1;
                }

                Byte[] payload = _networkMfkProxy.ReadMapData(numberOfByteToRead);

                // payload[0] is the checksum byte placed by addChecksumToBinaryMap; the body after
                // it is checksummed again with the model's map stop.
                Byte[] byteCollectionWithoutCheckSum = removeChecksumFromBinaryMap(payload);
                Byte calculatedChecksum = calculateChecksumOnBinaryMap(byteCollectionWithoutCheckSum, model.MultiFunctionKeyMapStop);

                // A computed 0xFF is rejected even when it matches. An empty body, or a mapStop
                // below 2, always computes 0xFF because no byte enters the XOR.
                if ((calculatedChecksum != payload[0]) || (calculatedChecksum == 0xFF))
                {
                    throw new InvalidChecksumException(calculatedChecksum, payload[0]);
                }

                // This branch requires both IsModBusProtocolEnabled and IsModBusProtocolTypeStandard,
                // matching the write side.
                if (model.IsModBusProtocolEnabled && model.IsModBusProtocolTypeStandard)
                {
                    //Modbus Standard
                    setParameterValueAndProtectionFromByteCollectionModbusStandard(model, byteCollectionWithoutCheckSum);
                }
                else
                { 
                    if (string.IsNullOrEmpty(model.MultiFunctionKeySkipDamCategOnMFK) == true)
                    {
                        // Without a skip list the body is used as read, indexed from
                        // MinWordPosition.
                        setParameterValueAndProtectionFromByteCollection(model, byteCollectionWithoutCheckSum);
                    }
                    else
                    {
                        Byte[] holesFilledData = null;
                        if (model.MultiFunctionKeyPCH == 162)
                        {
                            holesFilledData = fillHoleInMapDataFromDamCategSkippedForPCH162(model, byteCollectionWithoutCheckSum);
                        }
                        else
                        {
                            holesFilledData = fillHoleInMapDataFromDamCategSkipped(model, byteCollectionWithoutCheckSum);
                        }
                    
                        setParameterValueAndProtectionFromByteCollection(model, holesFilledData);
                    }
                }
            }
            catch (TimeoutException tex)
            {
                throw new UnableToCommunicateWithDeviceException(tex);
            }
            catch (IOException ioex)
            {
                throw new UnableToOpenComPortException(ioex);
            }
            catch (UnauthorizedAccessException uaex)
            {
                throw new UnableToOpenComPortException(uaex);
            }
             finally
            {
                _networkMfkProxy.MassiveOperationProgressNotification -= new Network.MultiFunctionKeyProxy.MassiveOperationProgressNotificationHandler(notifyProgress);
            }
        }

        /// <summary>
        /// Fill holes in mapData that where removed from the skip Dam_Categ feature.
        /// Funtion specialized for PCH 162.
        /// </summary>
        /// <param name="model"></param>
        /// <param name="binaryMap"></param>
        /// <returns></returns>
        private byte[] fillHoleInMapDataFromDamCategSkippedForPCH162(DeviceManagerModel model, Byte[] binaryMap)
        {
            Dictionary<int, DeviceManagerModel.Parameter> complete_params = model.GetParameterCollection(NetworkInterfaceProxy.AuthorizationLevel.Complete);
            Dictionary<int, DeviceManagerModel.Parameter> wordPosition_parameter_collection = new Dictionary<int, DeviceManagerModel.Parameter>();
            
            foreach (DeviceManagerModel.Parameter param in complete_params.Values)
            {
                DeviceManagerModel.Parameter p = param as DeviceManagerModel.Parameter;

                if (wordPosition_parameter_collection.ContainsKey(p.WordPosition) == false)
                {
                    wordPosition_parameter_collection.Add(p.WordPosition, p);
                }
            }

            // The output has the compact input's length and starts as 0xFF. It is written at
            // full-map positions (i - 1) * 2, while the input is consumed in sequence through
            // holesFilledDataIndex, mirroring the PCH 162 remove routine step for step.
            Byte[] holesFilledData = createArrayDataFillByDefaultValue(binaryMap.Length);
            int holesFilledDataIndex = 0;
            bool skippedPreviously = false;
            int previousSize = 0;
            
            for (UInt16 i = 1; i <= model.MaxWordPosition; i++)
            {
                UInt16 addressInBinaryMap = (UInt16)((i - 1) * 2);

                if (wordPosition_parameter_collection.ContainsKey(i) == true)
                {
                    DeviceManagerModel.Parameter parameter = wordPosition_parameter_collection[i];

                    // Skipped parameters, and parameterless positions after them, are written as
                    // DEFAULT_FILL_PARAMETER_DATA and consume no input bytes.
                    if (model.MultiFunctionKeySkipDamCategOnMFK.Contains(parameter.Dam_Categ) == true)
                    {
                        holesFilledData[addressInBinaryMap] = DEFAULT_FILL_PARAMETER_DATA;
                        holesFilledData[addressInBinaryMap + 1] = DEFAULT_FILL_PARAMETER_DATA;

                        skippedPreviously = true;
                        continue;
                    }
                    else
                    {
                        // Steps back one byte exactly as the remove routine did, so reading
                        // resumes where that routine wrote the next word.
                        if ((skippedPreviously == true) && (previousSize == 1))
                        {
                            holesFilledDataIndex--; //overwrite 255 undefined
                        }

                        holesFilledData[addressInBinaryMap] = binaryMap[holesFilledDataIndex];
                        holesFilledData[addressInBinaryMap + 1] = binaryMap[holesFilledDataIndex + 1];

                        holesFilledDataIndex += 2;

                        skippedPreviously = false;
                        previousSize = parameter.MicronetSize;
                        continue;
                    }
                }
                else
                {
                    if (skippedPreviously == true)
                    {
                        holesFilledData[addressInBinaryMap] = DEFAULT_FILL_PARAMETER_DATA;
                        holesFilledData[addressInBinaryMap + 1] = DEFAULT_FILL_PARAMETER_DATA;

                        continue;
                    }
                    else
                    {
                        holesFilledData[addressInBinaryMap] = binaryMap[holesFilledDataIndex];
                        holesFilledData[addressInBinaryMap + 1] = binaryMap[holesFilledDataIndex + 1];

                        holesFilledDataIndex += 2;

                        continue;
                    }
                }

            }

            return holesFilledData;
        }

        /// <summary>
        /// Fill holes in mapData that where removed from the skip Dam_Categ feature.
        /// </summary>
        /// <param name="model"></param>
        /// <param name="binaryMapFromMFK"></param>
        /// <returns></returns>
        private byte[] fillHoleInMapDataFromDamCategSkipped(DeviceManagerModel model, Byte[] binaryMapFromMFK)
        {
            SortedDictionary<UInt16, int> addressSizeDictionary;
            SortedDictionary<UInt16, string> addressDAMCategDictionary;

            getAddressLenghtAndDamCategDictionary_usedInFillRemoveHolesFunctions(model, out addressSizeDictionary, out addressDAMCategDictionary);

            UInt16 firstAddress = 0;

            foreach (KeyValuePair<UInt16, int> pair in addressSizeDictionary)
            {
                firstAddress = pair.Key;
                break;
            }

            int binaryMapAddress = 0;
            bool skippedPreviously = false;
            UInt16 previousAddress = firstAddress;
            int previousSize = 0;

            byte[] holesFilledData = createArrayDataFillByDefaultValue(binaryMapFromMFK.Length);

            int address = 0;

            // Mirrors removeHoleInMapDataFromDamCategSkipped. binaryMapAddress follows the compact
            // input using the same advance rules, while kept entries land at their address minus
            // firstAddress in the output. Bytes of skipped entries keep the 0xFF the buffer was
            // created with.
            foreach (KeyValuePair<UInt16, int> pair in addressSizeDictionary)
            {
                UInt16 abstractMemoryAddress = pair.Key;
                int size = pair.Value;
                string Dam_Categ = addressDAMCategDictionary[abstractMemoryAddress];

                if (model.MultiFunctionKeySkipDamCategOnMFK.Contains(Dam_Categ) == true)
                {
                    //Skip it !!!
                    skippedPreviously = false;
                }
                else
                {
                    if (skippedPreviously == true)
                    {
                        binaryMapAddress += (abstractMemoryAddress - previousAddress);
                    }
                    else
                    {
                        binaryMapAddress += previousSize;
                    }

                    address = abstractMemoryAddress - (int)firstAddress;
                    holesFilledData[address] = binaryMapFromMFK[binaryMapAddress];

                    if (size == 2)
                    {
                       holesFilledData[address + 1] = binaryMapFromMFK[binaryMapAddress + 1];
                    }

                    previousAddress = abstractMemoryAddress;
                    previousSize = size;
                    skippedPreviously = true;
                }
            }

            return holesFilledData;
        }

        private bool isMemoryAddressOdd(UInt16 address)
        {
            return ((address & 0x1) == 0x1);
        }
                
        /// <summary>
        /// The byte collection starts at MultiFunctionKeyModbusStandardWordMin with two bytes per
        /// word. A parameter at word p reads bytes (p - WordMin) * 2 and the next one; for example,
        /// WordMin 10 and p 12 read bytes 4 and 5. Parameters outside the window are not updated.
        /// </summary>
        private void setParameterValueAndProtectionFromByteCollectionModbusStandard(DeviceManagerModel model, byte[] byteCollection)
        {
            Dictionary<int, DeviceManagerModel.Parameter> parameters_collection = model.GetParameterCollection(NetworkInterfaceProxy.AuthorizationLevel.Complete);
            Int32 mfkModbusStandardWordMin = model.MultiFunctionKeyModbusStandardWordMin;
            Int32 mfkModbusStandardWordMax = model.MultiFunctionKeyModbusStandardWordMax;

            foreach (DeviceManagerModel.Parameter param in parameters_collection.Values)
            {
                if ((param.WordPosition >= mfkModbusStandardWordMin) && (param.WordPosition <= mfkModbusStandardWordMax))
                {
                    Byte[] valueCollection = new Byte[2];
                    valueCollection[1] = byteCollection[(param.WordPosition - mfkModbusStandardWordMin) * 2 + 1];
                    valueCollection[0] = byteCollection[(param.WordPosition - mfkModbusStandardWordMin) * 2];
                    param.SetBinDeviceValueFromByteCollection(valueCollection);
                }

                // Protection is read from ProtectionWordPosition only when that position lies in
                // the window and is above zero; a position of zero is never read.
                if ((param.ProtectionWordPosition >= mfkModbusStandardWordMin) && (param.ProtectionWordPosition <= mfkModbusStandardWordMax))
                {
                    if (param.ProtectionWordPosition > 0)
                    {
                        Byte[] protectionCollection = new Byte[2];
                        protectionCollection[1] = byteCollection[(param.ProtectionWordPosition - mfkModbusStandardWordMin) * 2 + 1];
                        protectionCollection[0] = byteCollection[(param.ProtectionWordPosition - mfkModbusStandardWordMin) * 2];
                        param.SetBinDeviceProtectionFromByte(protectionCollection);
                    }
                }
            }
        }

        /// <summary>
        /// The byte collection starts at MinWordPosition, so word p is at bytes (p -
        /// MinWordPosition) * 2 and the next one. Every parameter's value is set, and its
        /// protection only when ProtectionWordPosition is above zero.
        /// </summary>
        private void setParameterValueAndProtectionFromByteCollection(DeviceManagerModel model, byte[] byteCollection)
        {
            Dictionary<int, DeviceManagerModel.Parameter> parameters_collection = model.GetParameterCollection(NetworkInterfaceProxy.AuthorizationLevel.Complete);
            Int32 mfkMinimumWordPosition = model.MinWordPosition;

            foreach (DeviceManagerModel.Parameter param in parameters_collection.Values)
            {
                Byte[] valueCollection = new Byte[2];
                valueCollection[1] = byteCollection[(param.WordPosition - mfkMinimumWordPosition) * 2 + 1];
                valueCollection[0] = byteCollection[(param.WordPosition - mfkMinimumWordPosition) * 2];
                param.SetBinDeviceValueFromByteCollection(valueCollection);

                if (param.ProtectionWordPosition > 0)
                {
                    Byte[] protectionCollection = new Byte[2];
                    protectionCollection[1] = byteCollection[(param.ProtectionWordPosition - mfkMinimumWordPosition) * 2 + 1];
                    protectionCollection[0] = byteCollection[(param.ProtectionWordPosition - mfkMinimumWordPosition) * 2];
                    param.SetBinDeviceProtectionFromByte(protectionCollection);
                }
            }
        }

       

        /// <summary>
        /// The result is one byte longer than the map: index 0 holds the checksum and the map
        /// follows unchanged. This is the framing that removeChecksumFromBinaryMap and the read
        /// check expect.
        /// </summary>
        private Byte[] addChecksumToBinaryMap(Byte[] binaryMap, UInt16 mapStop)
        {
            Byte[] mapWithChecksum = new Byte[binaryMap.Length + 1];
            mapWithChecksum[0] = calculateChecksumOnBinaryMap(binaryMap, mapStop);
            for (int i = 0; i < binaryMap.Length; i++)
            {
                mapWithChecksum[i + 1] = binaryMap[i];
            }

            return mapWithChecksum;
        }

        /// <summary>
        /// XORs the bytes from index 0 up to min(mapStop - 2, length - 1) and inverts the result.
        /// For example, {0x01, 0x02} with mapStop 1024 gives stop 1, XOR 0x03 and result 0xFC.
        /// Bytes past mapStop - 2 are not covered.
        /// </summary>
        private Byte calculateChecksumOnBinaryMap(Byte[] map, UInt16 mapStop)
        {
            int start = 0;
            int stop = Math.Min(mapStop - 2, map.Length - 1);

            byte checksum = 0;
            for (int i = start; i <= stop; i++)
            {
                checksum ^= map[i];
            }

            checksum = (byte)~checksum;

            return checksum;
        }

        /// <summary>
        /// Copies (max - min + 1) * 2 bytes starting at byte min * 2 of the full map; for example,
        /// words 10 to 12 take 6 bytes from index 20. The source must reach byte max * 2 + 1.
        /// </summary>
        private Byte[] createMapTrimmedForModbusStandard(Byte[] binaryMap, UInt16 minWordPosition, UInt16 maxWordPosition)
        {
            Int32 numberOfByte = (maxWordPosition - minWordPosition + 1) * 2;
            Byte[] trimmedMap = new byte[numberOfByte];

            for (int i = 0; i < trimmedMap.Length; i++)
            {
                trimmedMap[i] = binaryMap[minWordPosition * 2 + i];
            }

            return trimmedMap;
        }

        /// <summary>
        /// Drops 2 * minWordPosition leading bytes; for example, minWordPosition 1 on a 602-byte
        /// map leaves 600 bytes.
        /// </summary>
        private Byte[] removeInitialWordPositions(Byte[] binaryMap, int minWordPosition)
        {
            int initialPosition = 2 * minWordPosition;
            Byte[] binaryMapInitialPositionRemoved = new Byte[binaryMap.Length - initialPosition];

            for (int i = 0; i < binaryMapInitialPositionRemoved.Length; i++)
            {
                binaryMapInitialPositionRemoved[i] = binaryMap[i + initialPosition];
            }
            return binaryMapInitialPositionRemoved;
        }

        /// <summary>
        /// Returns everything after byte 0, the checksum position; the input must hold at least
        /// that one byte.
        /// </summary>
        private Byte[] removeChecksumFromBinaryMap(Byte[] binaryMap)
        {
            Byte[] map = new Byte[binaryMap.Length - 1];
            for (int i = 0; i < map.Length; i++)
            {
                map[i] = binaryMap[i + 1];
            }

            return map;
        }


        /// <summary>
        /// Returns the raw header bytes from the network proxy without parsing them;
        /// ReadMapHeaderDump below does the same for the map header.
        /// </summary>
        public Byte[] ReadApplicationHeaderDump(bool readFromNetworkInterface)
        {
            Byte[] rawData = null;
            try
            {
                rawData = _networkMfkProxy.ReadApplicationHeaderDump(readFromNetworkInterface);
            }
            catch (TimeoutException tex)
            {
                throw new UnableToCommunicateWithDeviceException(tex);
            }
            catch (IOException ioex)
            {
                throw new UnableToOpenComPortException(ioex);
            }
            catch (UnauthorizedAccessException uaex)
            {
                throw new UnableToOpenComPortException(uaex);
            }

            return rawData;
        }

        public Byte[] ReadMapHeaderDump()
        {
            Byte[] rawData = null;
            try
            {
                rawData = _networkMfkProxy.ReadMapHeaderDump();
            }
            catch (TimeoutException tex)
            {
                throw new UnableToCommunicateWithDeviceException(tex);
            }
            catch (IOException ioex)
            {
                throw new UnableToOpenComPortException(ioex);
            }
            catch (UnauthorizedAccessException uaex)
            {
                throw new UnableToOpenComPortException(uaex);
            }

            return rawData;
        }

        /// <summary>
        /// Reads from the model's alarm start address and turns each returned byte array into an
        /// Alarm. Progress is subscribed inside the try here, and the finally still removes it on
        /// every path.
        /// </summary>
        public List<DeviceManagerModel.Alarm> ReadAlarms(DeviceManagerModel model)
        {
            List<DeviceManagerModel.Alarm> alarms = null;

            try
            {
                _networkMfkProxy.MassiveOperationProgressNotification += new Network.MultiFunctionKeyProxy.MassiveOperationProgressNotificationHandler(notifyProgress);
                List<Byte[]> byteCollection = _networkMfkProxy.ReadAlarms(model.MultiFunctionKeyAlarmStartAddress);
                alarms = createAlarmsCollectionFromByteCollection(byteCollection);
            }
            catch (TimeoutException tex)
            {
                throw new UnableToCommunicateWithDeviceException(tex);
            }
            catch (IOException ioex)
            {
                throw new UnableToOpenComPortException(ioex);
            }
            catch (UnauthorizedAccessException uaex)
            {
                throw new UnableToOpenComPortException(uaex);
            }
            finally
            {
                _networkMfkProxy.MassiveOperationProgressNotification -= new Network.MultiFunctionKeyProxy.MassiveOperationProgressNotificationHandler(notifyProgress);
            }

            return alarms;
        }

        /// <summary>
        /// Each array's list index becomes its alarm's word position, starting at 0; an empty list
        /// gives an empty collection.
        /// </summary>
        private List<DeviceManagerModel.Alarm> createAlarmsCollectionFromByteCollection(List<Byte[]> alarmByteCollection)
        {
            List<DeviceManagerModel.Alarm> alarms = new List<DeviceManagerModel.Alarm>();

            for (int wordPosition = 0; wordPosition < alarmByteCollection.Count; wordPosition++)
            {
                DeviceManagerModel.Alarm alarm = new DeviceManagerModel.Alarm(wordPosition, alarmByteCollection[wordPosition]);
                alarms.Add(alarm);
            }

            return alarms;
        }

        /// <summary>
        /// Builds a standard image in three steps: trim into the fixed 129024-byte buffer, encrypt
        /// by type, then append two CRC bytes high byte first. The result is therefore always
        /// 129026 bytes.
        /// </summary>
        public byte[] CreateApplicationDataToWrite(byte encryptionType, byte[] payload, String microProcessorType, Int32 bootLoaderSize)
        {
            byte[] trimmedData = trimPayload(payload, microProcessorType, bootLoaderSize);
                        
            byte[] encryptedData = encryptData(encryptionType, trimmedData);

            byte[] crcCollection = calculateCRC(encryptedData);

            byte[] encryptedDataWithCrc = new byte[encryptedData.Length + 2];
            Array.Copy(encryptedData, encryptedDataWithCrc, encryptedData.Length);
            encryptedDataWithCrc[encryptedDataWithCrc.Length - 2] = crcCollection[0];
            encryptedDataWithCrc[encryptedDataWithCrc.Length - 1] = crcCollection[1];

            return encryptedDataWithCrc;
        }

        public void CreateApplicationDataToWriteExtendedMode(byte encryptionType, byte[] payload, String microProcessorType, Int32 bootLoaderSize, UInt32 applicationAreaStartAddressOnM1, out byte[] dataToWriteM1, out byte[] dataToWriteM2)
        {
            // The M1 firmware area shrinks as the start address grows; for example, start address
            // 256 gives 130816 - 256 = 130560 bytes.
            int firmwareAreaSizeAvailableOnM1 = EXTENDED_MODE_M1_AVAILABLE_SIZE - (int)applicationAreaStartAddressOnM1;
            byte[] trimmedData = trimPayloadExtendedMode(payload, firmwareAreaSizeAvailableOnM1, microProcessorType, bootLoaderSize);
   
            byte[] encryptedData = encryptData(encryptionType, trimmedData);

            byte[] crcCollection = calculateCRC(encryptedData);

            byte[] encryptedDataWithCrc = new byte[encryptedData.Length + 2];
            Array.Copy(encryptedData, encryptedDataWithCrc, encryptedData.Length);
            encryptedDataWithCrc[encryptedDataWithCrc.Length - 2] = crcCollection[0];
            encryptedDataWithCrc[encryptedDataWithCrc.Length - 1] = crcCollection[1];

            // M1 gets the tail from offset EXTENDED_MODE_M2_SIZE, which is the M1 area plus the
            // two CRC bytes; M2 gets the first EXTENDED_MODE_M2_SIZE bytes. With start address
            // 256, the trimmed buffer is 261632 bytes and 261634 with CRC, so M1 gets 130562 bytes
            // from offset 131072 and M2 gets 131072.
            dataToWriteM1 = new byte[firmwareAreaSizeAvailableOnM1 + 2];
            Array.Copy(encryptedDataWithCrc, EXTENDED_MODE_M2_SIZE, dataToWriteM1, 0, firmwareAreaSizeAvailableOnM1 + 2);

            dataToWriteM2 = new byte[EXTENDED_MODE_M2_SIZE];
            Array.Copy(encryptedDataWithCrc, 0, dataToWriteM2, 0, EXTENDED_MODE_M2_SIZE);
        }
      
        /// <summary>
        /// The buffer starts as all 0xFF. For "ATMEL" the copy starts at payload byte 0; for
        /// "MICROCHIP" it starts after bootLoaderSize bytes. Any other type string, compared
        /// exactly, leaves the buffer all 0xFF. Example: a 100000-byte payload with a 4096-byte
        /// boot loader copies min(129024, 95904) = 95904 bytes.
        /// </summary>
        private byte[] trimPayload(byte[] payload, String microProcessorType, Int32 bootLoaderSize)
        {
            byte[] trimmedData = createArrayDataFillByDefaultValue(APPLICATION_DATA_SIZE_128);
                        
            int count = Math.Min(trimmedData.Length, payload.Length - bootLoaderSize);

            switch (microProcessorType)
            {
                case "ATMEL":

                    Array.Copy(payload, 0, trimmedData, 0, count);
                    

                 break;

                case "MICROCHIP":

                    Array.Copy(payload, bootLoaderSize, trimmedData, 0, count);
 
                    break;

                default:
                    break;
            }
           
            return trimmedData;
        }

        /// <summary>
        /// Same copy rules as trimPayload, but the buffer is M2's full size plus the M1 area, so
        /// its length depends on the M1 start address.
        /// </summary>
        private byte[] trimPayloadExtendedMode(byte[] payload, int firmwareAreaSizeOnM1, String microProcessorType, Int32 bootLoaderSize)
        { 
            int firmwareAreaSize = EXTENDED_MODE_M2_SIZE + firmwareAreaSizeOnM1;
            int count = Math.Min(firmwareAreaSize, payload.Length - bootLoaderSize);

            byte[] trimmedData = createArrayDataFillByDefaultValue(firmwareAreaSize);

            switch (microProcessorType)
            {
                case "ATMEL":

                    Array.Copy(payload, 0, trimmedData, 0, count);
                    
                    break;

                case "MICROCHIP":

                    Array.Copy(payload, bootLoaderSize, trimmedData, 0, count);

                    break;

                default:
                    break;
            }

            return trimmedData;
        }

        /// <summary>
        /// Returns a new array of size bytes, all set to DEFAULT_FILL_APPLICATION_DATA; it serves
        /// the firmware buffers and the map hole routines alike.
        /// </summary>
        private byte[] createArrayDataFillByDefaultValue(int size)
        {
            byte[] buffer = new byte[size];
            for (int i = 0; i < size; i++)
            {
                buffer[i] = DEFAULT_FILL_APPLICATION_DATA;
            }

            return buffer;
        }

        /// <summary>
        /// Type 0 and any unknown type return a byte-for-byte copy. Type 1 XORs each byte with a
        /// five-byte key repeated every five bytes, byte i using key[i % 5]. The output always has
        /// the input's length.
        /// </summary>
        private byte[] encryptData(byte encryptionType, byte[] byteData)
        {
            byte[] buffer = new byte[byteData.Length];

            switch (encryptionType)
            {
                case 0x00:
                    Array.Copy(byteData, buffer, byteData.Length);
                    break;

                case 0x01:
                
                    // placeholder key
                    byte[] key = new byte[5] { 0x00, 0x00, 0x00, 0x00, 0x00 };
                    for (int i = 0; i < byteData.Length; i++)
                    {
                        int w = i % 5;
                        buffer[i] = (byte)(byteData[i] ^ key[w]);
                    }
                    break;

                default:

                    Array.Copy(byteData, buffer, byteData.Length);
                        
                    break;
            }
            return buffer;
        }

        /// <summary>
        /// Bitwise CRC-16 with initial value 0xFFFF, reflected polynomial 0xA001 and no final XOR.
        /// Each byte is XORed into the low bits and shifted out over eight steps. The result is
        /// returned high byte first; for example, an empty array leaves 0xFFFF and returns {0xFF,
        /// 0xFF}.
        /// </summary>
        private byte[] calculateCRC(byte[] packetByteArray)
        {
            byte[] crcArray = new byte[2];
            UInt32 crc16;
            int j;

            crc16 = 0xFFFF;
            
            for (int i = 0; i < packetByteArray.Length; i++)
            {
                crc16 = crc16 ^ packetByteArray[i];
                for (j = 0; j < 8; j++)
                {
                    if ((crc16 & 0x0001) == 0x0001)
                    {
                        crc16 = crc16 >> 1;
                        crc16 = crc16 ^ 0xA001;
                    }
                    else
                    {
                        crc16 = crc16 >> 1;
                    }
                }
            }

            crcArray[0] = (byte)((crc16 >> 8) & 0x00FF);
            crcArray[1] = (byte)(crc16 & 0x00FF);

            return crcArray;
        }

        /// <summary>
        /// The four images are written in a fixed order: DMI E1, DMI E2, MFK M1, MFK M2. The
        /// results are combined with AND, so true means every write succeeded.
        /// CurrentOperation is reset to Idle on both success and failure.
        /// </summary>
        public bool WriteClonedImageData(Byte[] payload1, Byte[] payload2, Byte[] payload3, Byte[] payload4)
        {
            _networkMfkProxy.MassiveOperationProgressNotification += new Network.MultiFunctionKeyProxy.MassiveOperationProgressNotificationHandler(notifyProgress);

            bool result;

            try
            {
                
                // CurrentOperation on the shared session names the image being written while that
                // write's progress events arrive.
                DeviceManagerSession.Instance.CurrentOperation = DeviceManagerSession.Operation.WriteDMIE1;
                result = _networkMfkProxy.WriteClonedImage(payload1, true, false);

                DeviceManagerSession.Instance.CurrentOperation = DeviceManagerSession.Operation.WriteDMIE2;
                // &= on bool evaluates its right side every time, so all four writes run even
                // after one returns false; only an exception stops the sequence.
                result &= _networkMfkProxy.WriteClonedImage(payload2, true, true);

                DeviceManagerSession.Instance.CurrentOperation = DeviceManagerSession.Operation.WriteMFKM1;
                result &= _networkMfkProxy.WriteClonedImage(payload3, false, false);

                DeviceManagerSession.Instance.CurrentOperation = DeviceManagerSession.Operation.WriteMFKM2;
                result &= _networkMfkProxy.WriteClonedImage(payload4, false, true);

            }
            catch (TimeoutException tex)
            {
                throw new UnableToCommunicateWithDeviceException(tex);
            }
            catch (IOException ioex)
            {
                throw new UnableToOpenComPortException(ioex);
            }
            catch (UnauthorizedAccessException uaex)
            {
                throw new UnableToOpenComPortException(uaex);
            }
            finally
            {
                DeviceManagerSession.Instance.CurrentOperation = DeviceManagerSession.Operation.Idle;
                _networkMfkProxy.MassiveOperationProgressNotification -= new Network.MultiFunctionKeyProxy.MassiveOperationProgressNotificationHandler(notifyProgress);
            }

            return result;
        }

        /// <summary>
        /// Reads the four images in the same order, with the same flag pairs, as
        /// WriteClonedImageData writes them, so payload1 to payload4 line up with that method's
        /// arguments. If a read throws, the translated exception propagates and the session is
        /// still reset to Idle.
        /// </summary>
        public void ReadClonedImageData(out Byte[] payload1, out Byte[] payload2, out Byte[] payload3, out Byte[] payload4)
        {
            _networkMfkProxy.MassiveOperationProgressNotification += new Network.MultiFunctionKeyProxy.MassiveOperationProgressNotificationHandler(notifyProgress);

            try
            {
                DeviceManagerSession.Instance.CurrentOperation = DeviceManagerSession.Operation.ReadDMIE1;
                payload1 = _networkMfkProxy.ReadClonedImage(true, false);

                DeviceManagerSession.Instance.CurrentOperation = DeviceManagerSession.Operation.ReadDMIE2;
                payload2 = _networkMfkProxy.ReadClonedImage(true, true);

                DeviceManagerSession.Instance.CurrentOperation = DeviceManagerSession.Operation.ReadMFKM1;
                payload3 = _networkMfkProxy.ReadClonedImage(false, false);

                DeviceManagerSession.Instance.CurrentOperation = DeviceManagerSession.Operation.ReadMFKM2;
                payload4 = _networkMfkProxy.ReadClonedImage(false, true);
            }
            catch (TimeoutException tex)
            {
                throw new UnableToCommunicateWithDeviceException(tex);
            }
            catch (IOException ioex)
            {
                throw new UnableToOpenComPortException(ioex);
            }
            catch (UnauthorizedAccessException uaex)
            {
                throw new UnableToOpenComPortException(uaex);
            }
            finally
            {
                DeviceManagerSession.Instance.CurrentOperation = DeviceManagerSession.Operation.Idle;
                _networkMfkProxy.MassiveOperationProgressNotification -= new Network.MultiFunctionKeyProxy.MassiveOperationProgressNotificationHandler(notifyProgress);
            }
        } 
        #endregion



        #region PUBLIC PROPERTIES
        
        /// <summary>
        /// Compares the network proxy's current Status with FORMAT_DEFAULT_STATUS. detect and the
        /// MOD, PCH, DRV and VISMOD getters all depend on this test.
        /// </summary>
        public Boolean IsFormatted
        {
            get
            {
                return (_networkMfkProxy.Status == FORMAT_DEFAULT_STATUS);
            }
        }

        public byte Status
        {
            get
            {
                return _networkMfkProxy.Status;
            }
        }
        
        /// <summary>
        /// A formatted key reports FORMAT_DEFAULT_MOD whatever the device holds. The setter always
        /// writes through to the network proxy, so a value set on a formatted key still reads back
        /// as the default.
        /// </summary>
        public UInt16 MOD
        {
            get
            {                
                if (this.IsFormatted == true)
                {
                    return FORMAT_DEFAULT_MOD;
                }
                else 
                {
                    return _networkMfkProxy.MOD;
                }
            }
            set
            {
                _networkMfkProxy.MOD = value;
            }
        }

        /// <summary>
        /// Read-only; a formatted key reports FORMAT_DEFAULT_VISMOD.
        /// </summary>
        public UInt16 VISMOD
        {
            get
            {
                if (this.IsFormatted == true)
                {
                    return FORMAT_DEFAULT_VISMOD;
                }
                else
                {
                    return _networkMfkProxy.VISMOD;
                }
            }
        }
        
        /// <summary>
        /// Same formatted-key rule and write-through setter as MOD; DRV below behaves the same way.
        /// </summary>
        public UInt16 PCH
        {            
            get
            {
                if (this.IsFormatted == true)
                {
                    return FORMAT_DEFAULT_PCH;
                }
                else
                {
                    return  _networkMfkProxy.PCH;
                }                
            }
            set
            {
                _networkMfkProxy.PCH = value;
            }
        }

        public UInt16 DRV
        {
            get
            {
                if (this.IsFormatted == true)
                {
                    return FORMAT_DEFAULT_DRV;
                }
                else
                {
                    return _networkMfkProxy.DRV;
                }
            }
            set
            {
                _networkMfkProxy.DRV = value;
            }
        }

        /// <summary>
        /// This property and the ones after it pass the network proxy's values through without the
        /// formatted-key substitution used for MOD, PCH, DRV and VISMOD.
        /// </summary>
        public Boolean AlarmAreaEnabled
        {
            get
            {                
                return _networkMfkProxy.AlarmAreaEnabled;
            }
        }
        
        public Boolean ApplicationAreaEnabled
        {
            get
            {
                return _networkMfkProxy.ApplicationAreaEnabled;
            }
        }

        /// <summary>
        /// Filled only by Detect or DetectOnDmiForClone.
        /// </summary>
        public String ModelName
        {
            get
            {
                return _modelName;
            }
        }

        public UInt16 ApplicationFamily
        {
            get
            {
                return _networkMfkProxy.ApplicationFamily;
            }
        }

        public byte ApplicationRelease
        {
            get
            {
                return _networkMfkProxy.ApplicationRelease;
            } 
        }

        public UInt16 ApplicationDriver
        {
            get
            {
                return _networkMfkProxy.ApplicationDriver;
            }
        }

        public UInt16 AlarmCount
        {
            get
            {
                return _networkMfkProxy.AlarmCount;
            }
        }        

        #endregion



        #region NESTED CLASSES
        /// <summary>
        /// Carries an empty message; the port failure is kept as InnerException.
        /// </summary>
        public class UnableToOpenComPortException : ApplicationException
        {
            public UnableToOpenComPortException(SystemException innerException)
                : base(String.Empty, innerException)
            {
                
            }
        }

        /// <summary>
        /// Carries an empty message; the timeout is kept as InnerException.
        /// </summary>
        public class UnableToCommunicateWithDeviceException : ApplicationException
        {
            public UnableToCommunicateWithDeviceException(SystemException innerException)
                : base(String.Empty, innerException)
            {

            }
        }

        /// <summary>
        /// The message shows the checksum computed over the body as expected and the leading byte
        /// read from the key as detected.
        /// </summary>
        public class InvalidChecksumException : ApplicationException
        {
            const String INVALID_CHECKSUM_DEFAULT_MESSAGE = "MFK INVALID CHECKSUM";

            public InvalidChecksumException(Byte expectedChecksum, Byte detectedChecksum)
                : base("MFK INVALID CHECKSUM" + " [expected " + expectedChecksum.ToString() + ", detected " + detectedChecksum.ToString() + "]")
            {
                                
            }
        
        }
        #endregion
    }
}
