/*
 * Turns a P0435 Excel workbook and a dictionary workbook into a driver XML document plus a
 * generated dictionary, and can store such a pair as a new model. Generate reads the P0435 table
 * names from DeviceManagerSession and detects the workbook version. It scans the workbook with a
 * P0435 whose progress reaches GenerationProgress through notifyProgress, then wraps the result in
 * a PMX. Before serialising, it fills in derived parameter base addresses and a multi-function-key
 * word range. SaveNewModel is a separate static step that rejects names already used by any
 * existing model, ignoring case. The remaining static members pass straight through to FLX and
 * PMX.Parameter.
 */
using System;
using System.Xml;
using System.Xml.XPath;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Ixvoto.DeviceManager.Persistence;
using Ixvoto.DeviceManager.Network;

namespace Ixvoto.DeviceManager.Business
{
   /// <summary>
   /// Only the progress event and Generate need an instance; model saving, firmware list access and
   /// the physical-command check are static.
   /// </summary>
   public class DeviceDriverHelper
   {

      #region Xml processing constants

      // xml tags for Setup
      public const string XML_ELEMENT_NAME_SETUP = "Setup";
      public const string XML_ELEMENT_NAME_VERSION = "Version";
      public const string XML_ELEMENT_NAME_PARAMETERS = "Parameters";
      public const string XML_ELEMENT_NAME_RESOURCES = "Resources"; // resource name handle
      public const string XML_ELEMENT_NAME_MODELS = "Models";
      public const string XML_ELEMENT_NAME_SUPPORT_ALARM_DOWNLOAD = "SupportAlarmDownload";
      public const string XML_ELEMENT_NAME_SUPPORT_MULTI_FUNCTION_KEY = "SupportMultiFunctionKey";
      public const string XML_ELEMENT_NAME_SUPPORT_TEST_MODE = "SupportTestMode";
      public const string XML_ELEMENT_NAME_SUPPORT_APPLICATION_UPGRADE = "SupportApplicationUpgrade";
      public const string XML_ELEMENT_NAME_SUPPORT_RESOURCES = "SupportResources";
      public const string XML_ELEMENT_NAME_ALARM_CONFIG = "AlarmDownload";
      public const string XML_ELEMENT_NAME_ALARM_SETTINGS_COUNT_ADDRESS_MICRONET = "AlarmCountAddress";
      public const string XML_ELEMENT_NAME_ALARM_SETTINGS_START_ADDRESS_MICRONET = "AlarmStartAddress";
      public const string XML_ELEMENT_NAME_ALARM_SETTINGS_COUNT_ADDRESS_MODBUS = "AlarmCountAddressModbus";
      public const string XML_ELEMENT_NAME_ALARM_SETTINGS_START_ADDRESS_MODBUS = "AlarmStartAddressModbus";
      public const string XML_ELEMENT_NAME_ALARM_SETTINGS_MAX_NUMBER = "AlarmMaxNumber";
      public const string XML_ELEMENT_NAME_MULTI_FUNCTION_KEY_CONFIG = "MultiFunctionKey";
      public const string XML_ELEMENT_NAME_MULTI_FUNCTION_KEY_SETTINGS_MOD = "MultiFunctionKeyMOD";
      public const string XML_ELEMENT_NAME_MULTI_FUNCTION_KEY_SETTINGS_PCH = "MultiFunctionKeyPCH";
      public const string XML_ELEMENT_NAME_MULTI_FUNCTION_KEY_SETTINGS_DRV = "MultiFunctionKeyDRV";
      public const string XML_ELEMENT_NAME_MULTI_FUNCTION_KEY_SETTINGS_MAP_STOP = "MultiFunctionKeyMapStop";
      public const string XML_ELEMENT_NAME_MULTI_FUNCTION_KEY_SETTINGS_DAM_CATEG = "MultiFunctionKeyDamCateg";
      public const string XML_ELEMENT_NAME_MULTI_FUNCTION_KEY_SETTINGS_SKIP_DAM_CATEG_ON_MFK = "MultiFunctionKeySkipDamCategOnMFK";
      public const string XML_ELEMENT_NAME_MULTI_FUNCTION_KEY_SETTINGS_ALARM_START_ADDRESS = "MultiFunctionKeyAlarmStartAddress";
      public const string XML_ELEMENT_NAME_MULTI_FUNCTION_KEY_SETTINGS_MODBUS_STANDARD_WORD_MIN = "MultiFunctionKeyModbusStandardWordMin";
      public const string XML_ELEMENT_NAME_MULTI_FUNCTION_KEY_SETTINGS_MODBUS_STANDARD_WORD_MAX = "MultiFunctionKeyModbusStandardWordMax";
      public const string DAM_CATEG_LIST_VALUE_SEPARATOR = ";"; // Used to join and split the list in order to handle it as a single string

      public const string XML_ELEMENT_NAME_SETUP_PARAMETERS_BASE_ADDRESS_MICRONET = "ParametersBaseAddressMicronet";
      public const string XML_ELEMENT_NAME_SETUP_PARAMETERS_BASE_ADDRESS_MODBUS = "ParametersBaseAddressModbus";

      // P0435 version
      public const string XML_ELEMENT_NAME_P0435_VERSION = "P0435Version";

      // xml tags SupportEquivalentsParameter
      public const string XML_ELEMENT_NAME_SUPPORT_EQUIVALENTS_PARAMETER = "SupportEquivalentsParameter";
      public const string XML_ELEMENT_NAME_EQUIVALENTS_PARAMETER_CONFIG = "EquivalentsParameter";
      public const string XML_ELEMENT_NAME_EQUIVALENTS_PARAMETER_AREA = "EquivalentsParameterArea";
      public const string XML_ELEMENT_NAME_EQUIVALENTS_PARAMETER_INDEX = "EquivalentsParameterIndex";

      // xml tags cold parameter
      public const string XML_ELEMENT_NAME_SUPPORT_COLD_PARAMETER = "SupportColdParameter";
      public const string XML_ELEMENT_NAME_COLD_PARAMETER_CONFIG = "ColdParameter";
      public const string XML_ELEMENT_NAME_COLD_PARAMETER_AREA = "ColdParameterArea";
      public const string XML_ELEMENT_NAME_COLD_PARAMETER_INDEX = "ColdParameterIndex";
      public const string XML_ELEMENT_NAME_COLD_PARAMETER_SECONDARY_AREA = "ColdParameterSecondaryArea";
      public const string XML_ELEMENT_NAME_COLD_PARAMETER_SECONDARY_INDEX = "ColdParameterSecondaryIndex";

      // en-V7 xml tags
      public const string XML_ELEMENT_NAME_MODBUS_TYPE = "ModbusProtocolType";
      public const string XML_ELEMENT_NAME_IS_MICRONET_PROTOCOL_ENABLED = "MicronetProtocolEnabled";
      public const string XML_ELEMENT_NAME_IS_MODBUS_PROTOCOL_ENABLED = "ModbusProtocolEnabled";

      #endregion

      #region undefined value constants

      public const string POLI_VALUE_UNDEFINED = "";

      #endregion

      #region event handlers

      /// <summary>
      /// Receives the text and percentage that the P0435 scanner reports while it processes the
      /// workbooks.
      /// </summary>
      public delegate void GenerationProgressHandler(string message, int percent);
      public event GenerationProgressHandler GenerationProgress;

      #endregion

      #region notification functions

      /// <summary>
      /// Has the same signature as P0435.ExcelProcessingProgressEventHandler, so Generate can
      /// subscribe it directly and relay scanner progress to this class's own listeners.
      /// </summary>
      public void notifyProgress(string message, int percent)
      {
         // With no subscriber attached the event is null, and invoking it would throw, so the
         // report is dropped instead.
         if (GenerationProgress != null)
         {
            GenerationProgress(message, percent);
         }
      }

      #endregion

      /// <summary>
      /// Thrown by SaveNewModel when the requested name matches an existing model name, compared
      /// without regard to case.
      /// </summary>
      public class ModelNameAlreadyExistsException : ApplicationException
      {
         public ModelNameAlreadyExistsException()
            : base() { }
      }

      /// <summary>
      /// Builds the driver document and dictionary in one pass: version detection, optional
      /// protocol check, workbook scan, PMX construction, derived defaults, then serialisation. On
      /// success the ref dictionary is replaced rather than merged.
      /// </summary>
      public void Generate(string excelP0435FileName,
                           string excelDictionaryFileName,
                           bool isEnabledResourceSupport,
                           out XmlDocument driverXmlDocument,
                           ref Dictionary<string, string> dictionaryCollection)
      {
         // Only the two P0435 file exceptions are converted to ApplicationException, keeping just
         // their message. Any other exception passes through unchanged.
         try
         {
            Dictionary<string, string> modelLanguageMap = DeviceManagerSession.Instance.ModelLanguageMap;
            string tableNameParamP0435_v3 = DeviceManagerSession.Instance.TableNameParamP0435_v3;
            string tableNameParamP0435_v4 = DeviceManagerSession.Instance.TableNameParamP0435_v4;

            string poli;
            // Besides the version, this call returns the poli value that the P0435 constructor
            // needs.
            P0435.P0435Version p0435version = P0435.GetP0435Version(excelP0435FileName, tableNameParamP0435_v3, tableNameParamP0435_v4, out poli);

            // Both protocols default to enabled, so for any version other than v4 neither is
            // switched off; only a v4 workbook is checked for which protocols it enables.
            bool isEnabledMicronetProtocol = true;
            bool isEnabledModbusProtocol = true;
            if (p0435version == P0435.P0435Version.v4)
            {
               P0435.CheckEnabledProtocol(excelP0435FileName, tableNameParamP0435_v4, out isEnabledMicronetProtocol, out isEnabledModbusProtocol);
            }

            P0435 p0435 = new P0435(p0435version, poli, excelP0435FileName, excelDictionaryFileName, modelLanguageMap, isEnabledResourceSupport, isEnabledMicronetProtocol, isEnabledModbusProtocol);
            // The handler is attached before Scan, so progress raised during the scan reaches
            // GenerationProgress.
            p0435.ExcelProcessingProgress += new P0435.ExcelProcessingProgressEventHandler(notifyProgress);
            p0435.Scan();

            List<string> modelLanguageMapList = DeviceManagerSession.Instance.ModelLanguageMapList;
            PMX pmx = new PMX(p0435, modelLanguageMapList, DeviceManagerSession.Instance.IgnoreRevInModbus);
            // Both fill-ins run before ToXml and GetGeneratedDictionary, so the derived values are
            // already set on the PMX when the outputs are produced.
            addInfoToPmx_ParametersBaseAddress(pmx);
            addInfoToPmx_MultiFunctionKeyModbusStandardMaxMinWord(pmx);
            driverXmlDocument = pmx.ToXml();
            dictionaryCollection = pmx.GetGeneratedDictionary();
         }
         catch (P0435.InvalidDictionaryFileException ex)
         {
            throw new ApplicationException(ex.Message);
         }
         catch (P0435.InvalidP0435FileException ex)
         {
            throw new ApplicationException(ex.Message);
         }
      }

      /// <summary>
      /// For each enabled protocol whose base address is the string "0", this sets the base address
      /// to the lowest address among parameters at word position 0 with read/write type Both.
      /// Example: such parameters at Micronet addresses 120, 40 and 300 give "40". The comparison
      /// is on strings, so a value such as "00" or "" is left as it is.
      /// </summary>
      private void addInfoToPmx_ParametersBaseAddress(PMX pmxToChange)
      {
         if (pmxToChange.IsMicronetProtocolEnabled && pmxToChange.ParametersBaseAddressMicronet == ((ushort)0).ToString())
         {
            List<PMX.MicronetReadWriteType> micToSearch = new List<PMX.MicronetReadWriteType> { PMX.MicronetReadWriteType.Both };
            Dictionary<int, DeviceManagerModel.Parameter> parCollBusiness = DeviceManagerModel.Parameter.CreateBusinessParameterDictionary(pmxToChange.ParameterCollection, micToSearch, null);
            // ushort.MaxValue marks that nothing was found. A parameter whose address is 65535
            // therefore never lowers the value, and in that case the result falls back to "0".
            ushort minBaseAddress = ushort.MaxValue;
            foreach (DeviceManagerModel.Parameter parBusiness in parCollBusiness.Values)
            {
               // Only the first word of a multi-word parameter counts, so later words never become
               // the base.
               if (parBusiness.WordPosition == 0 && parBusiness.MicronetAddress < minBaseAddress)
               {
                  minBaseAddress = parBusiness.MicronetAddress;
               }
            }

            // When no parameter qualifies, the value is written back as "0", which leaves the
            // property as it was.
            if (minBaseAddress == ushort.MaxValue)
            {
               pmxToChange.ParametersBaseAddressMicronet = ((ushort)0).ToString();
            }
            else
            {
               pmxToChange.ParametersBaseAddressMicronet = minBaseAddress.ToString();
            }
         }

         // Same search as the Micronet block, but with the Modbus filter and ModbusAddress. Each
         // protocol is handled on its own, so both, one or neither may change.
         if (pmxToChange.IsModBusProtocolEnabled && pmxToChange.ParametersBaseAddressModbus == ((ushort)0).ToString())
         {
            List<PMX.ModbusReadWriteType> modbusToSearch = new List<PMX.ModbusReadWriteType> { PMX.ModbusReadWriteType.Both };
            Dictionary<int, DeviceManagerModel.Parameter> parCollBusiness = DeviceManagerModel.Parameter.CreateBusinessParameterDictionary(pmxToChange.ParameterCollection, null, modbusToSearch);
            ushort minBaseAddress = ushort.MaxValue;
            foreach (DeviceManagerModel.Parameter parBusiness in parCollBusiness.Values)
            {
               if (parBusiness.WordPosition == 0 && parBusiness.ModbusAddress < minBaseAddress)
               {
                  minBaseAddress = parBusiness.ModbusAddress;
               }
            }

            if (minBaseAddress == ushort.MaxValue)
            {
               pmxToChange.ParametersBaseAddressModbus = ((ushort)0).ToString();
            }
            else
            {
               pmxToChange.ParametersBaseAddressModbus = minBaseAddress.ToString();
            }
         }
      }

      /// <summary>
      /// Computes the range of word positions across every parameter, counting both WordPos and
      /// ProtectionWordPos. Example: WordPos 3 and 10 with ProtectionWordPos 12 and 1 give min 1
      /// and max 12.
      /// </summary>
      private void addInfoToPmx_MultiFunctionKeyModbusStandardMaxMinWord(PMX pmxToChange)
      {
         // Starting at 0 means the maximum is never below 0. With an empty parameter collection,
         // max stays 0 and min stays int.MaxValue, so "2147483647" is written.
         int maxWord = 0;
         foreach (Ixvoto.DeviceManager.Persistence.PMX.Parameter param in pmxToChange.ParameterCollection.Values)
         {
            maxWord = Math.Max(maxWord, param.WordPos);
            maxWord = Math.Max(maxWord, param.ProtectionWordPos);
         }
         int minWord = int.MaxValue;
         foreach (Ixvoto.DeviceManager.Persistence.PMX.Parameter param in pmxToChange.ParameterCollection.Values)
         {
            minWord = Math.Min(minWord, param.WordPos);
            minWord = Math.Min(minWord, param.ProtectionWordPos);
         }

         // Values already present, such as those read from the workbook, are kept; only a null or
         // empty value is replaced.
         if (String.IsNullOrEmpty(pmxToChange.MultifunctionKeyModbusStandardWordMax))
         {
            pmxToChange.MultifunctionKeyModbusStandardWordMax = maxWord.ToString();
         }
         if (String.IsNullOrEmpty(pmxToChange.MultifunctionKeyModbusStandardWordMin))
         {
            pmxToChange.MultifunctionKeyModbusStandardWordMin = minWord.ToString();
         }
      }

      /// <summary>
      /// Checks the name against every model under the application root, then builds a PMX from the
      /// document and writes the model followed by its dictionary.
      /// </summary>
      public static void SaveNewModel(string modelNameToCreate, string modelPoliToCreate, string modelModMFKToCreate, XmlDocument driverXmlDocument, Dictionary<string, string> dictionaryCollection, bool useEncryption)
      {
         string applicationRoot = DeviceManagerSession.Instance.ApplicationRoot;

         // check model name doesn't exist
         string[] modelCollection = DeviceManagerModel.GetModelCollection(applicationRoot);
         foreach (string model in modelCollection)
         {
            // Both sides are upper-cased with the invariant culture, so "pump" and "PUMP" clash
            // whatever the current culture. A null modelNameToCreate throws here when any model
            // exists.
            if (modelNameToCreate.ToUpperInvariant() == model.ToUpperInvariant())
            {
               throw new ModelNameAlreadyExistsException();
            }
         }

         PMX pmx = new PMX(driverXmlDocument, modelNameToCreate, modelPoliToCreate, modelModMFKToCreate, applicationRoot, useEncryption);
         // The model is written before the dictionary, so if SaveDictionary throws, the model has
         // already been stored.
         pmx.SaveModel(useEncryption);
         pmx.SaveDictionary(dictionaryCollection);
      }

      /// <summary>
      /// Returns whatever FLX reads for the firmware list under the given application root.
      /// </summary>
      public static string GetFirmwareListFileContent(string applicationRoot)
      {
         return FLX.GetFileContent(applicationRoot);
      }

      /// <summary>
      /// Passes the new content and the encryption flag to FLX unchanged.
      /// </summary>
      public static void ReplaceFlxFileContent(string newFileContent, string applicationRoot, bool useEncryption)
      {
         FLX.ReplaceFileContent(newFileContent, applicationRoot, useEncryption);
      }

      /// <summary>
      /// Delegates to PMX.Parameter.IsMicronetPhysicalAddress, so its rules for what counts as a
      /// physical address apply here as they are.
      /// </summary>
      public static Boolean IsMicronetPhysicalCommand(String valueReference)
      {
         return PMX.Parameter.IsMicronetPhysicalAddress(valueReference);
      }

      public const string XML_ELEMENT_NAME_MODBUS_TYPE_DALVATO = "DALVATO";
      public const string XML_ELEMENT_NAME_MODBUS_TYPE_STANDARD = "STANDARD";
   }
}
