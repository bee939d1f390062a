/*
 * Gathers what the user interface shows about the machine: a merged list of connected interfaces,
 * processor, operating-system and memory figures, database locations, application file versions,
 * installed modems, SMS alphabets and printers. The ComputerManager constructor creates one
 * instance of each nested helper and passes the same culture code on, and that code drives every
 * dictionary label and number format. SystemInformation reads WMI, the kernel memory call, the
 * database and the install folder once, inside its constructor, and afterwards only hands back the
 * stored lists. The modem, alphabet and printer helpers query afresh on every property read.
 * ConnectedInterfaces builds its own ComputerManager to reach the modem and printer lists, and it
 * shows the printer row that SavePrinterToDatabase flags as selected.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Management;
using System.Runtime.InteropServices;
using System.Web;

using Ixvoto.Enums;
using Ixvoto.Common;
using Ixvoto.Dictionary;
using Ixvoto.Renvora.Service.Proxy;
using Ixvoto.Business;

using Ixvoto.BusinessObjects;
using Ixvoto.Renvora.Common;
using Ixvoto.Renvora.Common.BusinessObjects;
using Ixvoto.Renvora.Persistence;
using Ixvoto.Renvora.Persistence.NH;

namespace Ixvoto.Renvora.Business
{
  /// <summary>
  /// Gestisce le richieste provenienti dall'interfaccia che riguardano 
  /// le caratteristiche della macchina e le risorse collegate.
  /// </summary>
  public class ComputerManager
  {
    #region CLASS PRIVATE FIELDS FOR PROPERTIES

    /// <summary>
    /// Built once by the constructor and handed out by the Interfaces property; the helper keeps no
    /// list of its own, so each read of ConnectedInterfaces queries everything again.
    /// </summary>
    private ComputerInterfaces    _interfaces;
    /// <summary>
    /// Holds figures collected while the ComputerManager constructor ran, so they describe the
    /// machine at that moment and are not refreshed by later reads.
    /// </summary>
    private SystemInformation     _systemInformation;

    /// <summary>
    /// The modem and alphabet helpers hold no state; every read of their List property builds a new
    /// list.
    /// </summary>
    private SMSModems             _installedSMSModems;
    private FaxModems             _installedFaxModems;
    private SMSAlphabets          _smsAlphabetItems;

    /// <summary>
    /// Reads printers from the system through WMI, and reads and writes the chosen printer through
    /// NHibernate.
    /// </summary>
    private Printers              _installedPrinters;

    #endregion

    #region CLASS NESTED USER-DEFINED OBJECTS

    /// <summary>
    /// Oggetto contenitore per le interfacce della macchina.
    /// </summary>
    public class ComputerInterfaces
    {
      /// <summary>
      /// Culture code used to look up dictionary texts; it is also passed to the nested
      /// ComputerManager created while the list is built.
      /// </summary>
      private string            _descriptionsCultureCode;

      /// <summary>
      /// Only stores the culture code; nothing is queried until ConnectedInterfaces is read.
      /// </summary>
      public ComputerInterfaces( string descriptionsCultureCode )
      {
        _descriptionsCultureCode = descriptionsCultureCode;
      }

      /// <summary>
      /// Restituisce la lista delle interfacce connesse.
      /// </summary>
      public List<ComputerInterface> ConnectedInterfaces
      {
        // Builds the list in a fixed order: network ports, detected fax modems, a possible
        // undetected fax placeholder, detected SMS modems, a possible undetected SMS placeholder
        // and, last, the printer selected in the database. Nothing is cached, so every read
        // repeats the network, proxy, settings, WMI and database calls.
        get
        {
          List<ComputerInterface> theList = new List<ComputerInterface>();
          ComputerInterface theInterfaceToAdd = null;

          // One entry is produced for each network returned here; an empty result simply leaves
          // the list to start with the modems.
          IList<PhysicalNetwork> theIpList = CommandManager.Instance.GetCurrentNetworks();

          foreach( PhysicalNetwork theIp in theIpList )
          {
            // Each network is refreshed before its values are copied, so the entry reflects the
            // state that UpdateProperties leaves in place rather than the state at the time
            // GetCurrentNetworks returned.
            theIp.UpdateProperties();

            theInterfaceToAdd = new ComputerInterface( theIp.Id.ToString() );
            theInterfaceToAdd.Address              = theIp.Address;
            theInterfaceToAdd.ConnectedDevice      = theIp.Description;
            // InterfacePort is shown in the LicenseNumber column and COMPort in Port; only
            // PortType, not these values, decides the Type below.
            theInterfaceToAdd.LicenseNumber        = theIp.InterfacePort.ToString();
            theInterfaceToAdd.NetworkPortTypeImagePath = theIp.PortTypeWebImagePath;

            // Any port type other than SatelliteAntenna, including values this switch does not
            // know, is shown as LAN.
            switch( theIp.PortType )
            {
              case PhysicalNetworkPortType.LAN:
                theInterfaceToAdd.Type = ComputerInterfaceType.LAN;
                break;
              case PhysicalNetworkPortType.SatelliteAntenna:
                theInterfaceToAdd.Type = ComputerInterfaceType.SatelliteAntenna;
                break;
              default:
                theInterfaceToAdd.Type = ComputerInterfaceType.LAN;
                break;
            }
            
            theInterfaceToAdd.Port                 = theIp.COMPort.ToString();

            theInterfaceToAdd.StatusWebImagePath   = theIp.StatusWebImagePath;
            // The label text is set for every status first; only the NO_LINK branch replaces it
            // with the message text that shares the same dictionary constant, so that status alone
            // gets the message wording.
            theInterfaceToAdd.StatusDescription    = DictionaryFacade.GetDictionaryItem( _descriptionsCultureCode, DictionaryItemType.Labels, theIp.StatusDictionaryConst );
            switch( theIp.Status )
            {
              case PhysicalNetworkStatus.OK:
                theInterfaceToAdd.Status = ComputerInterfaceStatus.OK;
                break;
              case PhysicalNetworkStatus.DOWN:
                theInterfaceToAdd.Status = ComputerInterfaceStatus.DOWN;
                break;
              case PhysicalNetworkStatus.NO_LINK:
                theInterfaceToAdd.Status = ComputerInterfaceStatus.NO_LINK;
                theInterfaceToAdd.StatusDescription = DictionaryFacade.GetDictionaryItem( _descriptionsCultureCode, DictionaryItemType.Messages, theIp.StatusDictionaryConst );
                break;
              // A status value this switch does not know falls through to SATELLITE_ANTENNA
              // together with that case, not to OK.
              case PhysicalNetworkStatus.SATELLITE_ANTENNA:
              default:
                theInterfaceToAdd.Status = ComputerInterfaceStatus.SATELLITE_ANTENNA;
                break;
            }

            theList.Add( theInterfaceToAdd );
          }

          // Creating a ComputerManager also runs the SystemInformation constructor, so each read
          // of this property also does the WMI, memory, database and file lookups, even though
          // only the modem and printer helpers are used below.
          ComputerManager       manager = new ComputerManager( _descriptionsCultureCode );
          List<FAXModemInfo>    faxList = manager.InstalledFaxModems.List;

          // The configured fax description decides whether a placeholder entry is needed; a
          // missing setting leaves the description empty, which disables the placeholder.
          GenericSetting        theSetting = GenericSettingsManager.GetGenericSetting( "FaxModemDescription" );
          string                theDescription = string.Empty;
          bool                  faxModemDescriptionFound = false;
          if( theSetting != null )
          {
            theDescription = theSetting.Value;
          }

          // FAX MODEM
          foreach( FAXModemInfo faxModem in faxList )
          {
            // The comparison ignores surrounding blanks and letter case, so " Fax Modem " matches
            // "FAX MODEM". The loop does not stop on a match: every detected modem is still
            // listed, and the flag only records that the configured one is among them.
            if( StringHelper.ToUpperInvariant( faxModem.Description.Trim() ) == StringHelper.ToUpperInvariant( theDescription.Trim() ) )
            {
              faxModemDescriptionFound = true;
            }

            theInterfaceToAdd = new ComputerInterface( faxModem.DeviceID.ToString() );
            theInterfaceToAdd.Address              = faxModem.Port;
            theInterfaceToAdd.ConnectedDevice      = faxModem.Description;
            theInterfaceToAdd.LicenseNumber        = string.Empty;
            theInterfaceToAdd.NetworkPortTypeImagePath = "img_fax_modem";
            theInterfaceToAdd.Port                 = string.Empty;
            theInterfaceToAdd.StatusWebImagePath   = "fax_modem_available";
            
            // Detected modems always get LAN as type and AVAILABLE as status whatever their port;
            // the image keys are fixed strings, and the port text goes into Address while Port
            // stays empty.
            theInterfaceToAdd.Type                 = ComputerInterfaceType.LAN;
            theInterfaceToAdd.Status               = ComputerInterfaceStatus.AVAILABLE;
            theInterfaceToAdd.StatusDescription    = DictionaryFacade.GetDictionaryItem( _descriptionsCultureCode, DictionaryItemType.Labels, 1017 );

            theList.Add( theInterfaceToAdd );
          }

          // aggiunge il Fax Modem appena inserito ma non ancora rilevato
          if( !faxModemDescriptionFound && theDescription != string.Empty )
          {
            // Reached only when a fax description is configured and no detected modem matched it,
            // so the configured device still appears, marked NOT_DETECTED, with the description as
            // device name and the identifier and port taken from settings; a missing setting
            // leaves that field empty.
            theSetting = GenericSettingsManager.GetGenericSetting( "FaxDeviceID" );
            string deviceID = string.Empty;
            if( theSetting != null )
            {
              deviceID = theSetting.Value;
            }

            theSetting = GenericSettingsManager.GetGenericSetting( "FaxModemPort" );
            string port = string.Empty;
            if( theSetting != null )
            {
              port = theSetting.Value;
            }

            theInterfaceToAdd = new ComputerInterface( deviceID );
            theInterfaceToAdd.Address              = string.Empty;
            theInterfaceToAdd.ConnectedDevice      = theDescription;
            theInterfaceToAdd.LicenseNumber        = string.Empty;
            theInterfaceToAdd.NetworkPortTypeImagePath = "img_fax_modem";
            theInterfaceToAdd.Port                 = port;
            theInterfaceToAdd.StatusWebImagePath   = "fax_modem_NO_LINK";
            theInterfaceToAdd.Type                 = ComputerInterfaceType.LAN;
            theInterfaceToAdd.Status               = ComputerInterfaceStatus.NOT_DETECTED;
            theInterfaceToAdd.StatusDescription    = DictionaryFacade.GetDictionaryItem( _descriptionsCultureCode, DictionaryItemType.Messages, 212 );

            theList.Add( theInterfaceToAdd );
          }

          // Reading this list runs the proxy auto-detection a second time, independent of the one
          // done for the fax list.
          List<SMSModemInfo>      smsList = manager.InstalledSMSModems.List;

          // theDescription is reset before the SMS setting is read, so a missing SMS setting
          // cannot inherit the fax description and trigger a wrong placeholder.
          theSetting = GenericSettingsManager.GetGenericSetting( "SmsModemDescription" );
          theDescription = string.Empty;
          bool smsDescriptionFound = false;
          if( theSetting != null )
          {
            theDescription = theSetting.Value;
          }

          // SMS MODEM
          foreach( SMSModemInfo smsModem in smsList )
          {
            // Same matching rule as for fax modems: trimmed, case-insensitive, and every detected
            // modem is listed whether or not it matches.
            if( StringHelper.ToUpperInvariant( smsModem.Description.Trim() ) == StringHelper.ToUpperInvariant( theDescription.Trim() ) )
            {
              smsDescriptionFound = true;
            }

            theInterfaceToAdd = new ComputerInterface( smsModem.DeviceID.ToString() );
            theInterfaceToAdd.Address              = smsModem.Port;
            theInterfaceToAdd.ConnectedDevice      = smsModem.Description;
            theInterfaceToAdd.LicenseNumber        = string.Empty;
            theInterfaceToAdd.NetworkPortTypeImagePath = "img_sms_modem";
            theInterfaceToAdd.Port                 = string.Empty; 
            theInterfaceToAdd.StatusWebImagePath   = "sms_modem_available";
            theInterfaceToAdd.Status               = ComputerInterfaceStatus.AVAILABLE;
            theInterfaceToAdd.StatusDescription    = DictionaryFacade.GetDictionaryItem( _descriptionsCultureCode, DictionaryItemType.Labels, 1017 );
            theInterfaceToAdd.Type                 = ComputerInterfaceType.LAN;

            theList.Add( theInterfaceToAdd );
          }

          // aggiunge l' SMS Modem appena inserito ma non ancora rilevato
          if( !smsDescriptionFound && theDescription != string.Empty )
          {
            // Same placeholder rule as for fax modems, using the SMS keys for identifier and port;
            // the placeholder carries the port in Port and leaves Address empty, the reverse of
            // detected modems.
            theSetting = GenericSettingsManager.GetGenericSetting( "SmsDeviceID" );
            string deviceID = string.Empty;
            if( theSetting != null )
            {
              deviceID = theSetting.Value;
            }

            theSetting = GenericSettingsManager.GetGenericSetting( "SmsModemPort" );
            string port = string.Empty;
            if( theSetting != null )
            {
              port = theSetting.Value;
            }

            theInterfaceToAdd = new ComputerInterface( deviceID );
            theInterfaceToAdd.Address              = string.Empty;
            theInterfaceToAdd.ConnectedDevice      = theDescription;
            theInterfaceToAdd.LicenseNumber        = string.Empty;
            theInterfaceToAdd.NetworkPortTypeImagePath = "img_sms_modem";
            theInterfaceToAdd.Port                 = port;
            theInterfaceToAdd.StatusWebImagePath   = "sms_modem_NO_LINK";
            theInterfaceToAdd.Type                 = ComputerInterfaceType.LAN;
            theInterfaceToAdd.Status               = ComputerInterfaceStatus.NOT_DETECTED;
            theInterfaceToAdd.StatusDescription    = DictionaryFacade.GetDictionaryItem( _descriptionsCultureCode, DictionaryItemType.Messages, 212 );
            theList.Add( theInterfaceToAdd );
          }

          // PRINTERS (stampanti)
          List<PrinterInfo>  printersList = manager.InstalledPrinters.ListReadFromSystem;
          // Set only when the selected printer is found among the printers read from the system.
          bool printerFound = false;

          string selectedPrinterName = string.Empty;
          // Only the printer flagged as selected in the database is shown; other installed
          // printers never enter this list, and with no selected row no printer entry is added at
          // all.
          PrinterInfo selectedPrinter = manager.InstalledPrinters.GetSelectedPrinterFromDB();
          if(  selectedPrinter != null )
          {
            selectedPrinterName = selectedPrinter.Name;

            // Names are matched trimmed and ignoring case. The first match adds an AVAILABLE entry
            // with the name as identifier and the system port as Address, and the break keeps a
            // second printer with the same name from adding another entry.
            foreach( PrinterInfo printer in printersList )
            {
              if( StringHelper.ToUpperInvariant( printer.Name.Trim() ) == StringHelper.ToUpperInvariant( selectedPrinterName.Trim() ) )
              {
                printerFound = true;

                theInterfaceToAdd = new ComputerInterface( printer.Name );
                theInterfaceToAdd.Address               = printer.PortName;
                theInterfaceToAdd.ConnectedDevice       = printer.Name;
                theInterfaceToAdd.LicenseNumber         = string.Empty;
                theInterfaceToAdd.NetworkPortTypeImagePath = "img_printer_modem";
                theInterfaceToAdd.Port                  = string.Empty; 
                theInterfaceToAdd.StatusWebImagePath    = "sms_printer_available";
                theInterfaceToAdd.Status                = ComputerInterfaceStatus.AVAILABLE;
                theInterfaceToAdd.StatusDescription     = DictionaryFacade.GetDictionaryItem( _descriptionsCultureCode, DictionaryItemType.Labels, 1017 );
                theInterfaceToAdd.Type                  = ComputerInterfaceType.LAN;

                theList.Add( theInterfaceToAdd );
                break;
              }
            }

            // Covers a selected printer whose name is stored but not reported by the system, for
            // example after it was removed; the name then fills identifier, address and device,
            // and the status becomes NOT_DETECTED.
            if( !printerFound && selectedPrinterName != string.Empty )
            {
              // aggiunge la Printer appena inserita ma non ancora rilevata
              theInterfaceToAdd = new ComputerInterface( selectedPrinterName );  // in questo caso, l'ID passato è il  Nome della stampante
              theInterfaceToAdd.Address               = selectedPrinterName;
              theInterfaceToAdd.ConnectedDevice       = selectedPrinterName;
              theInterfaceToAdd.LicenseNumber         = string.Empty;
              theInterfaceToAdd.NetworkPortTypeImagePath = "img_printer_modem";
              theInterfaceToAdd.Port                  = string.Empty; 
              theInterfaceToAdd.StatusWebImagePath    = "sms_printer_available";
              theInterfaceToAdd.Status                = ComputerInterfaceStatus.NOT_DETECTED;
              theInterfaceToAdd.StatusDescription     = DictionaryFacade.GetDictionaryItem( _descriptionsCultureCode, DictionaryItemType.Messages, 212 );
              theInterfaceToAdd.Type                  = ComputerInterfaceType.LAN;
              theList.Add( theInterfaceToAdd );
            }
          }

          return theList;
        }
      }
    }

    /// <summary>
    /// Contenitore per le informazioni di sistema.
    /// </summary>
    public class SystemInformation
    {
      // WMI CLASSES
      private const string WMI_PROCESSOR_CLASS    = "Win32_Processor";
      private const string WMI_OS_CLASS           = "Win32_OperatingSystem";
      
      /// <summary>
      /// Culture code used for label lookups and for the thousand separators in the processor clock
      /// and memory values.
      /// </summary>
      private string            _descriptionsCultureCode;

      /// <summary>
      /// Maps each parameter to its label from the Labels dictionary; a parameter with no case here
      /// yields an empty string, which would leave the characteristic blank.
      /// </summary>
      private string computerParamNameFromEnum( ComputerInformationItem.ComputerParameters param )
      {
        switch( param )
        {
          case ComputerInformationItem.ComputerParameters.AvailablePhysRAM:
            return DictionaryFacade.GetDictionaryItem( _descriptionsCultureCode, DictionaryItemType.Labels, 1087 );  // "RAM fisica disponibile"
          case ComputerInformationItem.ComputerParameters.AvailableVirtualRAM:
            return DictionaryFacade.GetDictionaryItem( _descriptionsCultureCode, DictionaryItemType.Labels, 1088 );  // "RAM virtuale disponibile"
          case ComputerInformationItem.ComputerParameters.BrowserVersion:
            return DictionaryFacade.GetDictionaryItem( _descriptionsCultureCode, DictionaryItemType.Labels, 1089 );  // "Versione Browser"
          case ComputerInformationItem.ComputerParameters.ClockSpeed:
            return DictionaryFacade.GetDictionaryItem( _descriptionsCultureCode, DictionaryItemType.Labels, 1092 );  // "Velocità di clock"
          case ComputerInformationItem.ComputerParameters.OperatingSystemDescriprion:
            return DictionaryFacade.GetDictionaryItem( _descriptionsCultureCode, DictionaryItemType.Labels, 1090 );  // "Sistema operativo"
          case ComputerInformationItem.ComputerParameters.ProcessorName:
            return DictionaryFacade.GetDictionaryItem( _descriptionsCultureCode, DictionaryItemType.Labels, 1091 );  // "Nome processore"
          case ComputerInformationItem.ComputerParameters.TotalPhysRAM:
            return DictionaryFacade.GetDictionaryItem( _descriptionsCultureCode, DictionaryItemType.Labels, 1093 );  // "RAM fisica totale"
          case ComputerInformationItem.ComputerParameters.TotalVirtualRAM:
            return DictionaryFacade.GetDictionaryItem( _descriptionsCultureCode, DictionaryItemType.Labels, 1094 );  // "RAM virtuale totale"
          case ComputerInformationItem.ComputerParameters.WindowsBuild:
            return DictionaryFacade.GetDictionaryItem( _descriptionsCultureCode, DictionaryItemType.Labels, 1096 );  // "Build di Windows"
          case ComputerInformationItem.ComputerParameters.WindowsVersion:
            return DictionaryFacade.GetDictionaryItem( _descriptionsCultureCode, DictionaryItemType.Labels, 1095 );  // "Versione di Windows"
          default:
            return string.Empty;
        }
      }


      /// <summary>
      /// Riempie l'elenco di informazioni sul PC composto dalle caratteristiche della CPU
      /// e le informazioni sul SO.
      /// </summary>
      private void fillComputerProcessorInfo()
      {
        ManagementObjectCollection  processorCollection     = null;
        ManagementObjectSearcher    processorSearcher       = null;

        // processor info
        processorSearcher = new ManagementObjectSearcher( string.Format( "Select * from {0}", WMI_PROCESSOR_CLASS ) );
        // Get runs the query; each returned ManagementObject is one processor entry, and all of
        // them are listed.
        processorCollection = processorSearcher.Get();
        
        // il processore può appartenere ad una configurazione multi-core
        // in tal caso viene aggiunto alla dicitura un numero progressivo
        // a partire da 1 (che viene omesso)
        short processorsCount = 1;
        // Suffix added to both labels of one processor; it stays empty for the first one.
        string number = string.Empty;

        ComputerInformationItem theInfoItem = null;

        foreach( ManagementObject proc in processorCollection )
        {
          number = string.Empty;
          // With two processors the labels read "Name" for the first and "Name (2)" for the
          // second, and the same suffix goes on the clock speed label of that processor.
          if( processorsCount > 1 ) number = string.Format( " ({0})", processorsCount );

          PropertyDataCollection pdc = proc.Properties;
          
          // nome processore
          theInfoItem = new ComputerInformationItem();
          theInfoItem.Characteristic = computerParamNameFromEnum( ComputerInformationItem.ComputerParameters.ProcessorName ) + number;
          // The value is converted without a null check; if this or any later read throws, the try
          // around this method in the constructor discards the error, and only the entries added
          // before the failure remain.
          theInfoItem.Value = pdc[ "Name" ].Value.ToString().Trim();
          _computerInfoItems.Add( theInfoItem );

          // velocità clock
          theInfoItem = new ComputerInformationItem();
          theInfoItem.Characteristic = computerParamNameFromEnum( ComputerInformationItem.ComputerParameters.ClockSpeed ) + number;
          
          // formatta con separatore migliaia
          object clockRate = pdc[ "CurrentClockSpeed" ].Value;
          // The WMI value is parsed from its text. A clock of 2400 becomes "2,400" under en-US and
          // "2.400" under it-IT; a value that does not parse is shown as its raw text.
          long providedClockRate = Int64.MinValue;
          if( Int64.TryParse( clockRate.ToString(), out providedClockRate ) )
          {
            // A new CultureInfo is built for each processor from the stored code; an unknown
            // culture name makes the constructor throw, which ends this method as described above.
            CultureInfo theCulture  = new CultureInfo( _descriptionsCultureCode );
            theInfoItem.Value = providedClockRate.ToString( "#,##0", theCulture );
          }
          else
          {
            theInfoItem.Value = clockRate.ToString();
          }
          
          _computerInfoItems.Add( theInfoItem );

          processorsCount++;
        }
      }

      private void fillSystemInfo()
      {
        string versionInString          = string.Empty;
        
        ManagementObjectCollection  osCollection     = null;
        ManagementObjectSearcher    osSearcher       = null;

        osSearcher = new ManagementObjectSearcher( string.Format( "Select * from {0}", WMI_OS_CLASS ) );
        osCollection = osSearcher.Get();

        // il SO può essere composto da più sistemi operativi collegati fra loro
        // in tal caso viene aggiunto alla dicitura un numero progressivo
        // a partire da 1 (che viene omesso)
        short operatingSystemsCount = 1;
        string number = string.Empty;

        ComputerInformationItem theInfoItem = null;

        // One entry set per operating-system object, numbered with the same suffix rule as
        // processors.
        foreach( ManagementObject os in osCollection )
        {
          number = string.Empty;
          if( operatingSystemsCount > 1 ) number = string.Format( " ({0})", operatingSystemsCount );

          PropertyDataCollection pdc = os.Properties;

          // SO
          theInfoItem = new ComputerInformationItem();
          theInfoItem.Characteristic = computerParamNameFromEnum( ComputerInformationItem.ComputerParameters.OperatingSystemDescriprion ) + number;
          
          // CSDVersion goes through Convert.ToString, which turns a null value into an empty
          // string; with no service pack the text is the caption followed by the separating blank.
          theInfoItem.Value = string.Format( "{0} {1}", pdc[ "Caption" ].Value.ToString().Trim(), Convert.ToString( pdc[ "CSDVersion" ].Value ).Trim() );
          _computerInfoItems.Add( theInfoItem );

          // WINDOWS VERSION
          theInfoItem = new ComputerInformationItem();
          theInfoItem.Characteristic = computerParamNameFromEnum( ComputerInformationItem.ComputerParameters.WindowsVersion ) + number;
          versionInString            = pdc[ "Version" ].Value.ToString().Trim();   // ad es. 5.1.2600
          // Keeps the text only up to the last dot when it has at least two dots: "5.1.2600" gives
          // "5.1" and "10.0.19045" gives "10.0"; with one dot or none, IndexOf and LastIndexOf
          // agree and the text is kept whole.
          if( versionInString.IndexOf( '.' ) < versionInString.LastIndexOf( '.' ) )
          {
            versionInString = versionInString.Substring( 0, versionInString.LastIndexOf( '.' ) );
          }
          theInfoItem.Value = versionInString;
          _computerInfoItems.Add( theInfoItem );

          // WINDOWS BUILD
          theInfoItem = new ComputerInformationItem();
          theInfoItem.Characteristic = computerParamNameFromEnum( ComputerInformationItem.ComputerParameters.WindowsBuild ) + number;
          // The build number dropped from the version above is shown here as its own item.
          theInfoItem.Value = pdc[ "BuildNumber" ].Value.ToString().Trim();
          _computerInfoItems.Add( theInfoItem );

          operatingSystemsCount++;
        }
        
        // VERSIONE DI INTERNET EXPLORER
        theInfoItem = new ComputerInformationItem();
        // Added once after the loop, with no numbering suffix. The value comes from the shlwapi
        // version call; if that call throws, the try in the constructor discards it and the
        // operating-system entries already added stay.
        theInfoItem.Characteristic = computerParamNameFromEnum( ComputerInformationItem.ComputerParameters.BrowserVersion );
        theInfoItem.Value = Utilities.GetInternetExplorerVersion();
        _computerInfoItems.Add( theInfoItem );
      }

      /// <summary>
      /// Fills four memory entries from a single GlobalMemoryStatusEx call; every value is divided
      /// by 1024 and formatted with the culture's thousand separators.
      /// </summary>
      private void fillMemoryInfo()
      {
        Utilities.MEMORYSTATUSEX theMemory = new Utilities.MEMORYSTATUSEX();
        // Init stores the struct size in dwLength before the call, because the native function
        // reads that field to know how large the structure is.
        theMemory.Init();
        // The return code is not checked; a field the call does not fill stays 0 and is shown as
        // "0".
        Utilities.GlobalMemoryStatusEx( ref theMemory );

        ComputerInformationItem theInfoItem = null;
        CultureInfo theCulture  = new CultureInfo( _descriptionsCultureCode );

        // TOTALE RAM FISICA
        theInfoItem = new ComputerInformationItem();
        theInfoItem.Characteristic = computerParamNameFromEnum( ComputerInformationItem.ComputerParameters.TotalPhysRAM );

        // Integer division drops the remainder: 8,589,934,592 bytes divided by 1024 give
        // 8,388,608, shown as "8,388,608" under en-US.
        theInfoItem.Value = ( theMemory.ullTotalPhys / ( 1024 ) ).ToString( "#,##0", theCulture );
        
        _computerInfoItems.Add( theInfoItem );

        // RAM FISICA DISPONIBILE
        theInfoItem = new ComputerInformationItem();
        theInfoItem.Characteristic = computerParamNameFromEnum( ComputerInformationItem.ComputerParameters.AvailablePhysRAM );

        theInfoItem.Value = ( theMemory.ullAvailPhys / ( 1024 ) ).ToString( "#,##0", theCulture );
        
        _computerInfoItems.Add( theInfoItem );

        // TOTALE RAM VIRTUALE
        theInfoItem = new ComputerInformationItem();
        theInfoItem.Characteristic = computerParamNameFromEnum( ComputerInformationItem.ComputerParameters.TotalVirtualRAM );

        // The virtual figures describe the user-mode address space of the calling process; the
        // page-file fields of the structure are not shown.
        theInfoItem.Value = ( theMemory.ullTotalVirtual / ( 1024 ) ).ToString( "#,##0", theCulture );
        
        _computerInfoItems.Add( theInfoItem );

        // RAM VIRTUALE DISPONIBILE
        theInfoItem = new ComputerInformationItem();
        theInfoItem.Characteristic = computerParamNameFromEnum( ComputerInformationItem.ComputerParameters.AvailableVirtualRAM );

        theInfoItem.Value = ( theMemory.ullAvailVirtual / ( 1024 ) ).ToString( "#,##0", theCulture );
        
        _computerInfoItems.Add( theInfoItem );
      }

      /// <summary>
      /// Labels for the database parameters; a parameter with no case here yields an empty string.
      /// </summary>
      private string databaseParamNameFromEnum( DatabaseInformationItem.DatabaseParameters param )
      {
        switch( param )
        {
          case DatabaseInformationItem.DatabaseParameters.DatabaseLocation:
            return DictionaryFacade.GetDictionaryItem( _descriptionsCultureCode, DictionaryItemType.Labels, 1097 ); // "Localizzazione del database"
          case DatabaseInformationItem.DatabaseParameters.DatabaseVersion:
            return DictionaryFacade.GetDictionaryItem( _descriptionsCultureCode, DictionaryItemType.Labels, 1081 ); // "Versione database"
          case DatabaseInformationItem.DatabaseParameters.ExchangeFilesLocation:
            return DictionaryFacade.GetDictionaryItem( _descriptionsCultureCode, DictionaryItemType.Labels, 1098 ); // "Localizzazione cartella scambio files"
          case DatabaseInformationItem.DatabaseParameters.FaxImagesLocation:
            return DictionaryFacade.GetDictionaryItem( _descriptionsCultureCode, DictionaryItemType.Labels, 1099 ); // "Localizzazione immagini per fax"
          case DatabaseInformationItem.DatabaseParameters.ArchiveFilesLocation:
            return DictionaryFacade.GetDictionaryItem( _descriptionsCultureCode, DictionaryItemType.Labels, 1100 ); // "Localizzazione cartella archivi"
          default:
            return string.Empty;
        }
      }
      /// <summary>
      /// Reads four location values from ADODBContext and then the database version, adding them in
      /// a fixed order. This method has no try around it, so a failure here propagates out of the
      /// SystemInformation constructor.
      /// </summary>
      private void fillDatabaseInfo()
      {
        ADODBContext  provider      = new ADODBContext();
        DatabaseInformationItem theInfoItem = null;

        // Localizzazione Directory Scambio Files
        theInfoItem = new DatabaseInformationItem();
        theInfoItem.Characteristic = databaseParamNameFromEnum( DatabaseInformationItem.DatabaseParameters.ExchangeFilesLocation );

        theInfoItem.Value = provider.GetDBParameterValue( DatabaseInformationItem.DatabaseParameters.ExchangeFilesLocation );
        
        _dbInfoItems.Add( theInfoItem );

        // Localizzazione Directory Immagini Fax
        theInfoItem = new DatabaseInformationItem();
        theInfoItem.Characteristic = databaseParamNameFromEnum( DatabaseInformationItem.DatabaseParameters.FaxImagesLocation );

        theInfoItem.Value = provider.GetDBParameterValue( DatabaseInformationItem.DatabaseParameters.FaxImagesLocation );
        
        _dbInfoItems.Add( theInfoItem );

        // Localizzazione Database
        theInfoItem = new DatabaseInformationItem();
        theInfoItem.Characteristic = databaseParamNameFromEnum( DatabaseInformationItem.DatabaseParameters.DatabaseLocation );

        theInfoItem.Value = provider.GetDBParameterValue( DatabaseInformationItem.DatabaseParameters.DatabaseLocation );

        _dbInfoItems.Add( theInfoItem );

        // Localizzazione Directory Archivi
        theInfoItem = new DatabaseInformationItem();
        theInfoItem.Characteristic = databaseParamNameFromEnum( DatabaseInformationItem.DatabaseParameters.ArchiveFilesLocation );

        theInfoItem.Value = provider.GetDBParameterValue( DatabaseInformationItem.DatabaseParameters.ArchiveFilesLocation );
        
        _dbInfoItems.Add( theInfoItem );

        // Versione database
        theInfoItem = new DatabaseInformationItem();
        theInfoItem.Characteristic = databaseParamNameFromEnum( DatabaseInformationItem.DatabaseParameters.DatabaseVersion );

        // The version comes from the DB_VERSION generic setting rather than from the database
        // context; a missing setting leaves it empty.
        GenericSetting theSetting = GenericSettingsManager.GetGenericSetting( "DB_VERSION" );

        theInfoItem.Value = string.Empty;
        if( theSetting != null )
          theInfoItem.Value = theSetting.Value;

        _dbInfoItems.Add( theInfoItem );
      }

      /// <summary>
      /// Turns an enum member name into a file name by replacing every underscore with a dot, so
      /// SMSServer_exe becomes "SMSServer.exe" and RenvoraConfiguration_exe becomes
      /// "RenvoraConfiguration.exe".
      /// </summary>
      private string appFileParamNameFromEnum( FileInformationItem.FileParameters param )
      {
        return param.ToString().Replace( "_", "." );
      }
      /// <summary>
      /// Resolves the install folder once and then looks up six fixed files in it in a set order;
      /// every file yields an item whether it exists or not, so the list always holds six entries
      /// when this method completes.
      /// </summary>
      private void fillAppFilesInfo()
      {
        FileInformationItem theInfoItem = null;

        string applicationInstallationFolderPath = string.Empty;
        GenericSetting theSetting = GenericSettingsManager.GetGenericSetting( "RenvoraInstallDir" );
        // The RenvoraInstallDir setting takes priority; an empty or missing value falls back to
        // the parent of the web application folder, which needs a current HTTP request.
        if( ( theSetting != null ) && 
            ( !string.IsNullOrEmpty( theSetting.Value ) )
          )
        {
          // A value made only of blanks passes the IsNullOrEmpty test and trims to an empty
          // string; Path.Combine then returns the bare file name, which File.Exists resolves
          // against the current directory.
          applicationInstallationFolderPath = theSetting.Value.Trim();
        } 
        else
        {
          // ricava il percorso dall'applicazione
          DirectoryInfo localApplicationFolder = new DirectoryInfo( HttpContext.Current.Request.PhysicalApplicationPath );
          // The files are looked for one level above the folder the web application runs from.
          applicationInstallationFolderPath = localApplicationFolder.Parent.FullName;
        }

        // invoca il metodo di utilita'
        theInfoItem = Utilities.GetRenvoraNETFileInfo( applicationInstallationFolderPath, appFileParamNameFromEnum( FileInformationItem.FileParameters.D_EXE ) );
        _appFileInfoItems.Add( theInfoItem );

        theInfoItem = Utilities.GetRenvoraNETFileInfo( applicationInstallationFolderPath, appFileParamNameFromEnum( FileInformationItem.FileParameters.SMSServer_exe ) );
        _appFileInfoItems.Add( theInfoItem );

        theInfoItem = Utilities.GetRenvoraNETFileInfo( applicationInstallationFolderPath, appFileParamNameFromEnum( FileInformationItem.FileParameters.FAXServer_exe ) );
        _appFileInfoItems.Add( theInfoItem );

        theInfoItem = Utilities.GetRenvoraNETFileInfo( applicationInstallationFolderPath, appFileParamNameFromEnum( FileInformationItem.FileParameters.SERVICE_EXE ) );
        _appFileInfoItems.Add( theInfoItem );
      
        theInfoItem = Utilities.GetRenvoraNETFileInfo( applicationInstallationFolderPath, appFileParamNameFromEnum( FileInformationItem.FileParameters.RenvoraConfiguration_exe ) );
        _appFileInfoItems.Add( theInfoItem );
      
        theInfoItem = Utilities.GetRenvoraNETFileInfo( applicationInstallationFolderPath, appFileParamNameFromEnum( FileInformationItem.FileParameters.RenvoraAdministration_exe ) );
        _appFileInfoItems.Add( theInfoItem );
      }

      /// <summary>
      /// Created and filled only by the constructor; the properties return these same instances, so
      /// any change a caller makes shows up in every later read.
      /// </summary>
      private List<ComputerInformationItem>     _computerInfoItems  = null;
      private List<DatabaseInformationItem>     _dbInfoItems        = null;
      private List<FileInformationItem>         _appFileInfoItems   = null;
      
      /// <summary>
      /// Collects in a fixed order: processor, system and memory each inside its own try, so a
      /// failure drops only that part's remaining entries; the database and file steps have no try,
      /// so an error there leaves this constructor, and the ComputerManager constructor, by
      /// exception.
      /// </summary>
      public SystemInformation( string descriptionsCultureCode )
      {
        _descriptionsCultureCode = descriptionsCultureCode;

        _computerInfoItems = new List<ComputerInformationItem>();
        // Where WMI or kernel32 is not available (Mono), what cannot be read is left out.
        try { this.fillComputerProcessorInfo(); } catch( Exception ) { }
        try { this.fillSystemInfo(); } catch( Exception ) { }
        try { this.fillMemoryInfo(); } catch( Exception ) { }

        _dbInfoItems = new List<DatabaseInformationItem>();
        this.fillDatabaseInfo();
        
        _appFileInfoItems = new List<FileInformationItem>();
        this.fillAppFilesInfo();
      }

      /// <summary>
      /// Restituisce l'elenco di informazioni sul PC composto dalle caratteristiche della CPU
      /// e le informazioni sul SO.
      /// </summary>
      public List<ComputerInformationItem> ComputerInfos
      {
        get
        {
          return _computerInfoItems;
        }
      }

      /// <summary>
      /// Restituisce l'elenco di informazioni sul database
      /// </summary>
      public List<DatabaseInformationItem> DatabaseInfos
      {
        get
        {
          return _dbInfoItems;
        }
      }

      /// <summary>
      /// Restituisce l'elenco di informazioni sui principali files di sistema che fanno parte
      /// del software renvora.
      /// </summary>
      public List<FileInformationItem> AppFilesInfos
      {
        get
        {
          return _appFileInfoItems;
        }
      }
    }

    /// <summary>
    /// Holds no state; each read of List goes to the proxy singleton.
    /// </summary>
    public class FaxModems
    {
      public FaxModems()
      {
      }

      /// <summary>
      /// Restituisce la lista dei modem FAX installati
      /// </summary>
      public List<FAXModemInfo> List
      {
        get
        {
          RenvoraPlantProxy theProxy             = RenvoraPlantProxy.Instance;
          List<FAXModemInfo> theList             = new List<FAXModemInfo>();

          // Auto-detection runs on the proxy before the device list is requested, and every read
          // of List repeats both calls.
          theProxy.AutodetectCfgQuaroro();
          Collection<FAXModemInfo> collectionList = theProxy.GetFaxDevicesList();
          // An empty collection returns the fresh empty list; otherwise the items are copied into
          // a new List, so adding to or removing from the returned list leaves the proxy's
          // collection untouched.
          if( collectionList.Count > 0 )
          {
            theList = new List<FAXModemInfo>( collectionList );
          }

          return theList;
        }
      }
    }

    /// <summary>
    /// Same pattern as FaxModems, but for SMS devices.
    /// </summary>
    public class SMSModems
    {
      public SMSModems()
      {
      }

      /// <summary>
      /// Restituisce la lista dei modem SMS installati
      /// </summary>
      public List<SMSModemInfo> List
      {
        get
        {
          RenvoraPlantProxy theProxy             = RenvoraPlantProxy.Instance;
          List<SMSModemInfo> theList             = new List<SMSModemInfo>();

          // Auto-detection is repeated here too, so reading both modem lists runs it twice.
          theProxy.AutodetectCfgQuaroro();
          Collection<SMSModemInfo> collectionList = theProxy.GetSMSDevicesList();
          if( collectionList.Count > 0 )
          {
            theList = new List<SMSModemInfo>( collectionList );
          }

          return theList;
        }
      }
    }

    /// <summary>
    /// Returns a new two-entry list on each read; descriptions and values are fixed in code and not
    /// read from settings.
    /// </summary>
    public class SMSAlphabets
    {
      public SMSAlphabets()
      {
      }

      /// <summary>
      /// Restituisce la lista degli alfabeti da usare per gli SMS in uscita
      /// </summary>
      public List<SMSAlphabet> List
      {
        get
        {
          List<SMSAlphabet> theList = new List<SMSAlphabet>();
          SMSAlphabet theAlphabet   = null;

          // Each description is paired with the numeric value stored for it; the list order is the
          // order of these two blocks.
          theAlphabet = new SMSAlphabet();
          theAlphabet.Description  = "GSM 7 BITS";
          theAlphabet.Value        = 0;
          theList.Add( theAlphabet );

          theAlphabet = new SMSAlphabet();
          theAlphabet.Description  = "UCS2";
          theAlphabet.Value        = 2;
          theList.Add( theAlphabet );

          return theList;
        }
      }
    }

    /// <summary>
    /// Reads installed printers from WMI in two passes and keeps the chosen printer in the database
    /// through NHibernate.
    /// </summary>
    public class Printers
    {
      // WMI CLASSES
      private const string WMI_PRINTER                  = "Win32_Printer";
      private const string WMI_PRINTER_CONFIGURATION    = "Win32_PrinterConfiguration";

      public Printers()
      {
      }

      /// <summary>
      /// Exact, case-sensitive match on name; the first match wins and null means the name was not
      /// found. The extended pass relies on it to attach data only to printers added by the base
      /// pass.
      /// </summary>
      private PrinterInfo getPrinterInfoObjectByName( List<PrinterInfo> theList, string name )
      {
        foreach( PrinterInfo printer in theList )
        {
          if( printer.Name == name )
          {
            return printer;
          }
        }
        return null;
      }

      /// <summary>
      /// Completa la lista di stampanti con informazioni estese e dettagliate
      /// </summary>
      private void fillPrintersExtendedInfos( List<PrinterInfo> theList )
      {
        ManagementObjectCollection  printerConfigCollection     = null;
        ManagementObjectSearcher    printerConfigSearcher       = null;

        // This WMI class supplies paper size, orientation and resolution, keyed by printer name.
        printerConfigSearcher = new ManagementObjectSearcher( string.Format( "Select * from {0}", WMI_PRINTER_CONFIGURATION ) );
        printerConfigCollection = printerConfigSearcher.Get();
        
        PrinterInfo theInfoItem = null;
        object tempObject = null;

        foreach( ManagementObject printer in printerConfigCollection )
        {
          PropertyDataCollection pdc = printer.Properties;

          tempObject = pdc[ "Name" ].Value;
          // Names starting with "FAX" in any letter case are skipped, the same rule as the base
          // pass, so both passes cover the same printers.
          if( StringHelper.ToUpperInvariant( tempObject.ToString() ).StartsWith( "FAX" ) )
            continue;

          // The trimmed name is compared exactly with the trimmed base names; a configuration
          // entry whose printer was not added in the base pass is ignored.
          theInfoItem = this.getPrinterInfoObjectByName( theList, tempObject.ToString().Trim() );
          if( theInfoItem != null )
          {
            // Each property is copied only when WMI reports a value, so a missing one leaves
            // whatever the PrinterInfo already held.
            tempObject = pdc[ "PaperSize" ].Value;
            if( tempObject != null )
            {
              theInfoItem.PaperSize = Convert.ToInt32( tempObject );
            }

            tempObject = pdc[ "Orientation" ].Value;
            if( tempObject != null )
            {
              theInfoItem.Orientation = Convert.ToInt16( tempObject );
            }

            tempObject = pdc[ "XResolution" ].Value;
            if( tempObject != null )
            {
              theInfoItem.XResolution = Convert.ToInt16( tempObject );
            }

            tempObject = pdc[ "YResolution" ].Value;
            if( tempObject != null )
            {
              theInfoItem.YResolution = Convert.ToInt16( tempObject );
            }
          }
        }
      }

      /// <summary>
      /// Inserisce le informazioni base delle stampanti installate
      /// </summary>
      private void fillPrintersBaseInfos( List<PrinterInfo> theList )
      {
        ManagementObjectCollection  printerCollection     = null;
        ManagementObjectSearcher    printerSearcher       = null;

        // The base pass creates the entries and must run before the extended pass, which only
        // fills in entries already in the list.
        printerSearcher = new ManagementObjectSearcher( string.Format( "Select * from {0}", WMI_PRINTER ) );
        printerCollection = printerSearcher.Get();
        
        PrinterInfo theInfoItem = null;
        object tempObject = null;

        foreach( ManagementObject printer in printerCollection )
        {
          PropertyDataCollection pdc = printer.Properties;

          tempObject = pdc[ "Name" ].Value;
          // Printers whose name starts with "FAX" in any letter case are left out of the list.
          if( StringHelper.ToUpperInvariant( tempObject.ToString() ).StartsWith( "FAX" ) )
            continue;

          // One PrinterInfo per printer, named with the trimmed WMI name so the extended pass can
          // find it by exact comparison.
          theInfoItem = new PrinterInfo( tempObject.ToString().Trim() );

          tempObject = pdc[ "PortName" ].Value;
          if( tempObject != null )
          {
            // The port stays unset when WMI reports no value.
            theInfoItem.PortName = tempObject.ToString();
          }

          theList.Add( theInfoItem );
        }
      }

      /// <summary>
      /// Inserisce le informazioni estese delle stampanti installate
      /// </summary>
      private void fillPrintersInfos( List<PrinterInfo> theList )
      {
        // inserimento delle informazioni di base
        this.fillPrintersBaseInfos( theList );
        
        // inserimento delle informazioni estese
        this.fillPrintersExtendedInfos( theList );
      }

      /// <summary>
      /// Restituisce la lista delle stampanti installate
      /// </summary>
      public List<PrinterInfo> ListReadFromSystem
      {
        get
        {
          // A fresh list on each read; the printers are queried again every time.
          List<PrinterInfo> theList = new List<PrinterInfo>();
          
          // riempie la lista delle stampanti
          try { this.fillPrintersInfos( theList ); }
          // Where WMI is not available (Mono), the names come from the print system, without port.
          catch( Exception ) { theList.Clear(); foreach( string name in System.Drawing.Printing.PrinterSettings.InstalledPrinters ) theList.Add( new PrinterInfo( name ) ); }

          return theList;
        }
      }

      /// <summary>
      /// Restituisce la lista delle stampanti configurate dal db.
      /// </summary>
      public IList<PrinterInfo> ListReadFromDatabase
      {
        // Loads all stored printer rows on each read, without filtering on the Selected flag.
        get
        {
          NHibernateProvider<PrinterInfo> theProvider = new NHibernateProvider<PrinterInfo>();
          return theProvider.LoadAll();
        }

      }

      /// <summary>
      /// Restituisce la stampante selezionata facendo la ricerca sul DB.
      /// </summary>
      /// <returns>Restituisce NULL se non esiste nessuna impostazione della stampante corrente
      /// nella tabella del database.</returns>
      public PrinterInfo GetSelectedPrinterFromDB()
      {
        // Returns the first row flagged Selected in load order; an empty table or a table with no
        // flagged row gives null.
        NHibernateProvider<PrinterInfo> theProvider = new NHibernateProvider<PrinterInfo>();
        IList<PrinterInfo> theList = theProvider.LoadAll();
        if( ( theList != null ) && ( theList.Count > 0 ) )
        {
          foreach( PrinterInfo printer in theList )
          {
            if( printer.Selected )
            {
              return printer;
            }
          }
        }
        return null;
      }

    /// <summary>
    /// Salva nel database locale le informazioni della stampante passata come parametro.
    /// </summary>
    /// <remarks>PRIMA di salvare i dati, cancella tutti i record presenti nella tabella</remarks>
    /// <param name="thePrinter">La stampanta da salvare nel database locale.</param>
    public void SavePrinterToDatabase( PrinterInfo thePrinter )
    {
      // FirstInserted defaults to now; only a stored row with exactly the same name passes its
      // original date on, so choosing the same printer again keeps its first date while a
      // different printer starts fresh.
      DateTime firstInsert = DateTime.Now;
      thePrinter.LastUpdated = DateTime.Now;

      NHibernateProvider<PrinterInfo> theProvider = new NHibernateProvider<PrinterInfo>();
      IList<PrinterInfo> theList = theProvider.LoadAll();
      // Every stored row is deleted, including the one with the same name, so after the save the
      // passed printer is the only row; that is why GetSelectedPrinterFromDB finds a single
      // selected printer.
      foreach( PrinterInfo printer in theList )
      {
        if( printer.Name == thePrinter.Name )
        {
          firstInsert = printer.FirstInserted;
        }

        // cancella la stampante dal database
        theProvider.Delete( printer );
      }

      thePrinter.FirstInserted = firstInsert;
      // The Selected flag is what GetSelectedPrinterFromDB, and through it ConnectedInterfaces,
      // look for.
      thePrinter.Selected = true;

      // The passed object itself is saved after LastUpdated, FirstInserted and Selected were set
      // on it, so the caller sees these new values.
      theProvider.SaveNew( thePrinter );
    }
    }

    #endregion

    /// <summary>
    /// The interfaces and the modem, alphabet and printer helpers only store data or nothing;
    /// SystemInformation does all its reading here, so constructing a ComputerManager costs WMI,
    /// memory, database and file lookups and can throw from the database or file steps.
    /// </summary>
    public ComputerManager( string descriptionsCultureCode )
		{
      _interfaces           = new ComputerInterfaces( descriptionsCultureCode );
      _systemInformation    = new SystemInformation( descriptionsCultureCode );
      _installedFaxModems   = new FaxModems();
      _installedSMSModems   = new SMSModems();
      _smsAlphabetItems     = new SMSAlphabets();
      _installedPrinters    = new Printers();
		}

    public ComputerInterfaces Interfaces
    {
      get
      {
        return _interfaces;
      }
    }

    public SystemInformation SysInformation
    {
      get
      {
        return _systemInformation;
      }
    }

    public SMSModems InstalledSMSModems
    {
      get
      {
        return _installedSMSModems;
      }
    }

    public FaxModems InstalledFaxModems
    {
      get
      {
        return _installedFaxModems;
      }
    }

    public SMSAlphabets SMSAlphabetItems
    {
      get
      {
        return _smsAlphabetItems;
      }
    }

    public Printers InstalledPrinters
    {
      get
      {
        return _installedPrinters;
      }
    }

    #region CLASS UTILITY METHODS/CLASSES NESTED SYSTEM CLASSES DEFINITIONS

    /// <summary>
    /// Groups the native structures and calls with two static helpers; the private constructor
    /// keeps it from being instantiated, so all use goes through the static members.
    /// </summary>
    private class Utilities
    {
      #region CLASSES NESTED STRUCTURES FOR P/Invoke FUNCTIONS

      /// <summary>
      /// Sequential layout keeps the fields in declaration order, matching the structure the
      /// shlwapi version call writes into.
      /// </summary>
      [StructLayout ( LayoutKind.Sequential, CharSet = CharSet.Auto )]
      internal struct DLLVERSIONINFO 
      {
        internal int cbSize;
        internal int dwMajorVersion;
        internal int dwMinorVersion;
        internal int dwBuildNumber;
        internal int dwPlatformID;
      }

      /// <summary>
      /// The extended form starts with the basic structure, so the basic fields sit at the same
      /// offsets; the size written into the embedded cbSize covers the whole extended structure.
      /// </summary>
      [StructLayout ( LayoutKind.Sequential, CharSet = CharSet.Auto )]
      private struct DLLVERSIONINFO2
      {
        internal ComputerManager.Utilities.DLLVERSIONINFO info1;
        internal int   dwFlags;
        internal ulong ullVersion;
      }
      
      /// <summary>
      /// Field order and sizes must stay as they are, because GlobalMemoryStatusEx writes into the
      /// structure by position.
      /// </summary>
      [StructLayout( LayoutKind.Sequential, CharSet = CharSet.Unicode )]
      internal struct MEMORYSTATUSEX
      {
          internal int          dwLength;
          internal int          dwMemoryLoad;   // Number between 0 and 100 that specifies that approximate percent of physical memory that is in use (0 indicates no memory use and 100 indicates full memory use).
          internal long         ullTotalPhys;   // Amount of actual physical memory, in bytes.
          internal long         ullAvailPhys;   // Amount of physical memory currently available, in bytes.
          internal long         ullTotalPageFile;   // size of the committed memory limit, in bytes. This is physical memory plus the size of the page file, minus a small overhead.
          internal long         ullAvailPageFile;
          internal long         ullTotalVirtual;    // Size of the user-mode portion of the virutal address space of the calling process, in bytes.
          internal long         ullAvailVirtual;    // Size of unreserved and uncommitted memory in the user mode portion of the virtual address space of the calling process, in bytes.
          internal long         ullAvailExtendedVirtual;
          /// <summary>
          /// Marshal.SizeOf gives the unmanaged size of the whole structure, which is what the
          /// native call expects in dwLength.
          /// </summary>
          internal void Init()  { dwLength = Marshal.SizeOf( typeof ( ComputerManager.Utilities.MEMORYSTATUSEX ) ); }
      }

      #endregion

      #region P/Invoke FUNCTIONS DECLARATIONS

      /// <summary>
      /// Bound when first called; if the library or entry point cannot be found the call throws,
      /// and the try around fillSystemInfo in the constructor discards that error.
      /// </summary>
      [DllImport( "shlwapi", CharSet = CharSet.Auto )]
      private static extern int DllGetVersion ( ref ComputerManager.Utilities.DLLVERSIONINFO2 pdvi );

      [DllImport( "kernel32.dll", CharSet = CharSet.Unicode )]
      internal static extern int GlobalMemoryStatusEx ( ref ComputerManager.Utilities.MEMORYSTATUSEX memoryStatusEx );

      #endregion

      private Utilities() 
      {
      }
      
      /// <summary>
      /// Returns the version reported by the shlwapi DllGetVersion call as major.minor.build;
      /// fields 6, 0 and 2900 give "6.0.2900".
      /// </summary>
      internal static string GetInternetExplorerVersion()
      {
        ComputerManager.Utilities.DLLVERSIONINFO2 dvi   = new ComputerManager.Utilities.DLLVERSIONINFO2();

        // The size of the whole extended structure tells the native call that the caller's buffer
        // holds the extended fields too.
        dvi.info1.cbSize    = Marshal.SizeOf( typeof( ComputerManager.Utilities.DLLVERSIONINFO2 ) ); ;

        // The return code is ignored; fields the call does not fill stay 0, giving "0.0.0".
        DllGetVersion( ref dvi );
        
        return string.Format( "{0}.{1}.{2}", dvi.info1.dwMajorVersion, dvi.info1.dwMinorVersion, dvi.info1.dwBuildNumber );
      }

      /// <summary>
      /// Builds an item for one file in the given folder; when the file is missing, the item keeps
      /// only the file name and the empty and null values handed to its constructor.
      /// </summary>
      internal static FileInformationItem GetRenvoraNETFileInfo( string folderPath, string fileName )
      {
        string filePath = Path.Combine( folderPath, fileName );

        FileInformationItem theItem = new FileInformationItem( fileName, string.Empty, null, null );
        if( File.Exists( filePath ) )
        {
          FileVersionInfo theInfo = FileVersionInfo.GetVersionInfo( filePath );
          theItem.Version = string.Format( "{0}.{1}.{2}", theInfo.FileMajorPart, theInfo.FileMinorPart, theInfo.FileBuildPart );

          FileInfo fileInfo = new FileInfo( filePath );
          // LastAccessTime is in local time and Length is the size in bytes.
          theItem.LastAccessDate  = fileInfo.LastAccessTime;
          theItem.Size            = fileInfo.Length;
        }

        return theItem;
      }
    }
    #endregion
  }
}
