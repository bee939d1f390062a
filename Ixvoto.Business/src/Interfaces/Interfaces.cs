using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Remoting;
using Ixvoto.BusinessObjects;
using Ixvoto.Enums;
using Ixvoto.BusinessObjects.Authentication;

namespace Ixvoto.Business.Interfaces
{
    /// <summary>
    /// Interface of <see cref="CommandManager" />
    /// </summary>
    public interface ICommandManager
    {
        /// <summary>
        /// Reads the network structure
        /// </summary>
        /// <returns>the network structure</returns>
        NetworkStructureDTO GetNetworkStructure();
        #region Network Commands

        /// <summary>
        /// Reads the parameters of a device
        /// </summary>
        /// <param name="serialCode">the serial code</param>
        /// <param name="instrAddress">the device address</param>
        /// <param name="microFamily">the micro family code</param>
        /// <param name="modelCode">the model code</param>
        /// <param name="fwRelease">the firmware release</param>
        /// <param name="key">the accenting key</param>
        /// <returns>the parameters</returns>
        Collection<Parameters> ReadParameters(int serialCode, int instrAddress, int microFamily, int modelCode, int fwRelease, String key);

        /// <summary>
        /// Reads the values of one resource from a device. The device is identified by the same
        /// five values that ReadParameters and the other parameter calls take: serial code,
        /// address, micro family, model code and firmware release. These five should be passed the
        /// same way here so that every call reaches the same device. Unlike ReadParameters, this
        /// call takes no accenting key. The result is a list, so a single resId can return more
        /// than one DamResourceValue, and callers should not assume exactly one element.
        /// </summary>
        List<DamResourceValue> ReadResourceValue(int serialCode, int instrAddress, int microFamily, int modelCode, int fwRelease, Int32 resId);


        /// <summary>
        /// Reads the parameter value
        /// </summary>
        /// <param name="serialCode">the serial code</param>
        /// <param name="instrAddress">the device address</param>
        /// <param name="microFamily">the micro family code</param>
        /// <param name="modelCode">the model code</param>
        /// <param name="fwRelease">the firmware release</param>
        /// <param name="param">the parameter</param>
        /// <returns>the value read</returns>
        Object ReadParameterValue(int serialCode, int instrAddress, int microFamily, int modelCode, int fwRelease, Parameters param);

        /// <summary>
        /// Reads the parameter value, returning a formatted string instead of an object
        /// </summary>
        /// <param name="serialCode">the serial code</param>
        /// <param name="instrAddress">the device address</param>
        /// <param name="microFamily">the micro family code</param>
        /// <param name="modelCode">the model code</param>
        /// <param name="fwRelease">the firmware release</param>
        /// <param name="param">the parameter</param>
        /// <returns>the formatted string</returns>
        String ReadParameterValueFormatted(int serialCode, int instrAddress, int microFamily, int modelCode, int fwRelease, Parameters param);

        /// <summary>
        /// Writes the parameter value
        /// </summary>
        /// <param name="serialCode">the serial code</param>
        /// <param name="instrAddress">the device address</param>
        /// <param name="microFamily">the micro family code</param>
        /// <param name="modelCode">the model code</param>
        /// <param name="fwRelease">the firmware release</param>
        /// <param name="paramID">the parameter ID</param>
        /// <param name="paramValue">the parameter value</param>
        /// <param name="paramType">the parameter type</param>
        void WriteParameterValue(int serialCode, int instrAddress, int microFamily, int modelCode, int fwRelease, Int32 paramID, Object paramValue, String paramType);

        /// <summary>
        /// Writes the parameter value of a device
        /// </summary>
        /// <param name="serialCode">the serial code</param>
        /// <param name="instrAddress">the device address</param>
        /// <param name="microFamily">the micro family code</param>
        /// <param name="modelCode">the model code</param>
        /// <param name="fwRelease">the firmware release</param>
        /// <param name="paramID">the parameter ID</param>
        /// <param name="paramValue">the parameter value</param>
        /// <param name="paramType">the parameter type</param>
        /// <param name="paramDecPos">the parameter decimal places, valid only for data parameters</param>
        /// <param name="langId">the parameter or data descriptor language, valid only for text parameters</param>
        /// <param name="key">the accenting key</param>
        /// <returns>true if the parameter has been written</returns>
        bool WriteParameterValueFormatted(int serialCode, int instrAddress, int microFamily, int modelCode, int fwRelease, Int32 paramID, String paramValue, String paramType, int paramDecPos, int langId, String key);

        /// <summary>
        /// Executes a network command
        /// </summary>
        /// <param name="networkDTOSelected">the selected network</param>
        /// <param name="instrumentsDTOselected">the selected devices</param>
        /// <param name="cmd">an array of String, containing the command ID and the command input data</param>
        void ExecuteNetworkCommand(ref NetworkDTO networkDTOSelected, Collection<InstrumentDTO> instrumentsDTOselected, String[] cmd);

        /// <summary>
        /// Executes a network extended command
        /// </summary>
        /// <param name="networkDTOSelected">the selected network</param>
        /// <param name="instrumentsDTOselected">the selected devices</param>
        /// <param name="cmd">an array of String, containing the command ID and the command input data</param>
        void ExecuteNetworkExtendedCommand(ref NetworkDTO networkDTOSelected, Collection<InstrumentDTO> instrumentsDTOselected, String[] cmd);

        /// <summary>
        /// Reads the available extended commands
        /// </summary>
        /// <param name="network">the network</param>
        /// <param name="instruments">the devices</param>
        /// <returns>the available extended commands</returns>
        Collection<int> GetNetworkExtendedCommands(NetworkDTO network, Collection<InstrumentDTO> instruments);

        /// <summary>
        /// Saves the specified virtual physical networks persisting the changes to DB
        /// </summary>
        /// <param name="networks">List of networks to be saved</param>
        void SaveVirtualPhysNetworks(IList<PhysicalNetwork> networks);

        /// <summary>
        /// Returns the list of physical networks stored into the managed db.
        /// </summary>
        /// <returns>Returns the list of physical networks.</returns>
        IList<PhysicalNetwork> GetCurrentNetworks();

        /// <summary>
        /// Saves the specified logical networks properties persisting the changes to DB
        /// </summary>
        /// <param name="networks">List of networks to be saved</param>
        void SaveLogicalNetworks(IList<PhysicalNetwork> networks, LogicalDataChange logicalDataChange);

        /// <summary>
        /// Visit DAM network for collect the instruments located in their branches. Modify the networks property.
        /// </summary>
        /// <param name="networks">Networks to be analized. Results are here.</param>
        /// <returns>A list of physical networks so as exist in bus. Also retrieve here failed networks for which the scanner hasn't been able to visit branches.</returns>
        IList<PhysicalNetwork> DiscoverNetworks(IList<PhysicalNetwork> networks);

        #endregion
    }
    #region Concurrency Manager 
    /// <summary>
    /// Concurrency manager interface
    /// </summary>
    public interface IConcurrencyManager
    {

        /// <summary>
        /// Register a user to a business function, defined in BusinessFunctions.dat.
        /// </summary>
        /// <param name="cultureCode">culture code</param>
        /// <param name="businessFunctionId">business function identifier</param>
        /// <param name="user">user</param>
        /// <returns>A string parameter containing a message that compete to the user (f.e.: "Ok you can go on... "or "Sorry you can't... because of...")</returns>
        string RegisterToBusinessFunction(string cultureCode, int businessFunctionId, IUser user);

        /// <summary>
        /// Releases the business function
        /// </summary>
        /// <param name="businessFunctionId">business function identifier</param>
        /// <param name="user">the user</param>
        void ReleaseBusinessFunction(int businessFunctionId, IUser user);

   
    }

    #endregion

    #region Data Acquisition Manager
    /// <summary>
    /// Data acquisition manager interface
    /// </summary>
    public interface IDataAcquisitionManager
    {
            /// <summary>
            /// Returns the ComputerName
            /// </summary>
            string ComputerName
            {
                // The contract has only a getter, so callers can read the computer name but cannot
                // set it through this interface.
                get;
            }

            /// <summary>
            /// Starts the data acquisitions
            /// </summary>
            void StartAcquisitions();

            /// <summary>
            /// Stops the data acquisitions
            /// </summary>
            void StopAcquisitions();

            /// <summary>
            /// Starts/Stops the timer chart cached values
            /// </summary>
            /// <param name="start">true for starting the timer</param>
            void StartStopTimerChartCachedValues(bool start);

            /// <summary>
            /// Sets the client informations
            /// </summary>
            /// <param name="clientInfoDTO">the client informations</param>
            void SetClientInformations(ClientInfoDTO clientInfoDTO);

            /// <summary>
            /// Removes the client informations
            /// </summary>
            /// <param name="sessionId">the session identifier</param>
            void RemoveClientInformations(String sessionId);

            /// <summary>
            /// Acknowledges an alarm
            /// </summary>
            /// <param name="alarmID">the alarm identifier</param>
            /// <param name="userID">the user identifier</param>
            /// <param name="notes">the notes</param>
            void AcknowledgeAlarm(int alarmID, int userID, string notes);


    }
    #endregion

    #region Layout Page Manager
    /// <summary>
    /// Layout Page Manager interface
    /// </summary>
    public interface ILayoutPageManager
    {
        /// <summary>
        /// Loads the layouts
        /// </summary>
        /// <returns>the list of layouts</returns>
        List<LayoutPageHeader> LoadLayouts();

        /// <summary>
        /// Layouts the persister.
        /// </summary>
        /// <param name="item">The item layout.</param>
        /// <param name="action">The action.</param>
        void LayoutPersister(LayoutPageHeader item, int action);

        /// <summary>
        /// Loads the full layouts of all available layout pages
        /// </summary>
        /// <returns>List of layouts</returns>
        List<Layout> LoadFullLayouts();

        /// <summary>
        /// Returns the list of values to be shown in the layout, for every trend configured in the layout
        /// </summary>
        /// <param name="layoutId">The layout Id.</param>
        /// <returns>Returns a list of trend values, where each element of the list corresponds of a specific trend</returns>
        IList<PollDTO> ReadValues(int layoutId);

        /// <summary>
        /// Saves the layout.
        /// </summary>
        /// <param name="layout">The layout.</param>
        void SaveLayout(Layout layout);

        /// <summary>
        /// Executes the specified layout and dynamic block offline logic.
        /// </summary>
        /// <param name="idLayout">Layout identifier.</param>
        /// <param name="idObject">Controller identifier.</param>
        void Execute(int idLayout, int idObject);

        /// <summary>
        /// Loads, from disk, the images which will be included in all the layouts.
        /// </summary>
        /// <returns>The images infos.</returns>
        IList<LayoutImage> LoadLayoutImages();

        /// <summary>
        /// Saves an image related to the layouts.
        /// </summary>
        /// <param name="image">Image to save.</param>
        void SaveLayoutImage(LayoutImage image);
    }
    #endregion

    #region Licence Manager
    /// <summary>
    /// Licence manager interface
    /// </summary>
    public interface ILicenceManager
    {
        /// <summary>
        /// Returns only the Licensed controllers
        /// </summary>
        /// <returns>the licenced controllers</returns>
        int GetLicensedControllers();

        /// <summary>
        /// Returns the licence permissions
        /// </summary>
        /// <returns>the permissions</returns>
        LicencePermissions GetLicensePermissions();
    }
    #endregion

    #region PlantInformation Manager
    /// <summary>
    /// Plant Information Manager interface
    /// </summary>
    public interface IPlantInformationManager
    {
        /// <summary>
        /// Gets the plant information
        /// </summary>
        /// <returns>the plant information</returns>
        PlantInformation GetPlantInformation();

        /// <summary>
        /// Returns the 'alpha' or 'beta' stage of SIMulator 
        /// </summary>
        String GetDevelopmentStage();
    }
    #endregion

    #region RVD Manager
    /// <summary>
    /// RealTimeValues Manager
    /// </summary>
    public interface IRVDManager
    {
        /// <summary>
        /// Starts the RVD mode
        /// </summary>
        /// <param name="networkHandle">the network handle</param>
        /// <param name="address">the device address</param>
        /// <param name="maskFolder">the folder containing the mask</param>
        /// <param name="fileName">the file name of the mask</param>
        void StartRVDMode(int networkHandle, int address, String maskFolder, String fileName);

        /// <summary>
        /// Stops the RVD mode
        /// </summary>
        /// <param name="networkHandle">the network handle</param>
        /// <param name="address">the device address</param>
        void StopRVDMode(int networkHandle, int address);

        /// <summary>
        /// Gets the RVD display
        /// </summary>
        /// <param name="networkHandle">the network handle</param>
        /// <param name="address">the device address</param>
        /// <returns>the display</returns>
        DisplayRVD GetDisplayRVD(int networkHandle, int address);

        /// <summary>
        /// Gets the mask status of the device
        /// </summary>
        /// <param name="networkHandle">the network handle</param>
        /// <param name="address">the device address</param>
        /// <param name="factoryCode">the factory code</param>
        /// <returns>the mask status</returns>
        MaskStatusRVD GetMaskStatusRVD(int networkHandle, int address, String factoryCode);

        /// <summary>
        /// Executes mouse down
        /// </summary>
        /// <param name="networkHandle">the network handle</param>
        /// <param name="address">the device address</param>
        /// <param name="functionCode">the function code</param>
        /// <param name="timestamp">the timestamp</param>
        void ExecuteMouseDownRVD(int networkHandle, int address, String functionCode, String timestamp);

        /// <summary>
        /// Executes mouse click
        /// </summary>
        /// <param name="networkHandle">the network handle</param>
        /// <param name="address">the device address</param>
        /// <param name="functionCode">the function code</param>
        /// <param name="timestamp">the timestamp</param>
        void ExecuteMouseClickRVD(int networkHandle, int address, String functionCode, String timestamp);
    }
    #endregion

    #region RealTimeValues
    /// <summary>
    /// RealTimeValues Manager
    /// </summary>
    public interface IRealTimeManager
    {
        /// <summary>
        /// Returns all the Real Time Values
        /// </summary>
        /// <returns>all the Real Time Values</returns>
        Collection<VirtualResource> GetRealTimeValues();

        /// <summary>
        /// This returns a non-generic Queue, so its elements are typed as object and callers must
        /// cast each one. A Queue hands items back in the order they were added. The method takes
        /// no argument, so the caller cannot choose how many values come back.
        /// </summary>
        Queue GetLastNResValues();

        /// <summary>
        /// Returns all the Real Time Values only for instruments polled in the last N seconds
        /// </summary>
        /// <param name="alarmTimeFilter">the alarm time filter</param>
        /// <returns>all the Real Time Values only for instruments processed in the last N seconds</returns>
        Collection<VirtualResource> GetRealTimeValuesTimeFiltered(int alarmTimeFilter);

        /// <summary>
        /// Returns the list of the alarmInfo objects of the alarms. In case of a specific filtering, returns only the alarms that match
        /// such filtering
        /// </summary>
        /// <param name="ASFilterDTO">The Alarm Status filter</param>
        /// <returns>The list of the alarms sorted respectively by siteName, plant and instrument name </returns>
        AlarmStatusDTO ServiceAlarmStatus(AlarmStatusFilterDTO ASFilterDTO);
    }
    #endregion

    #region Recipients Manager
    /// <summary>
    /// Recipients Manager
    /// </summary>
    public interface IRecipientsManager
    {
        /// <summary>
        /// Saves the specified receiver to DB
        /// </summary>
        /// <param name="theReceiver">The receiver to be saved</param>
        void SaveReceiver(IReceiver theReceiver);

        /// <summary>
        /// Deletes the receiver the receiver with the specified receiverID
        /// </summary>
        /// <param name="receiverID">ID of the receiver to be deleted</param>
        void DeleteReceiver(int receiverID);

        /// <summary>
        /// Retrieves the list of all receiver objects matching the specified criteria
        /// </summary>
        /// <param name="languageID">The language to be used for language-dependant fields</param>
        /// <returns>The list containing all the receiver objects</returns>
        IList<IReceiver> GetAllReceivers(int languageID);

        /// <summary>
        /// Retrieves the receiver object with the specified receiverID
        /// </summary>
        /// <param name="receiverID">ID of the receiver to be retrieved</param>
        /// <param name="languageID">Language to be used for language-dependant fields</param>
        /// <returns>The receiver object with the specified receiverID</returns>
        IReceiver GetReceiver(int receiverID, int languageID);

        /// <summary>
        /// Returns a new receiver object that can be added to the managed db
        /// </summary>
        /// <param name="languageID">Identifier of the language to be used for language-dependant fields</param>
        /// <returns>The new receiver object</returns>
        IReceiver CreateNewReceiver(int languageID);

        /// <summary>
        /// Returns a new route object that can be added to a receiver
        /// </summary>
        /// <param name="parentReceiverID">Receiver the route object will be added to</param>
        /// <param name="languageID">Identifier of the language to be used for language-dependant fields</param>
        /// <returns>The new route object</returns>
        IRoute CreateNewRoute(int parentReceiverID, int languageID);

        /// <summary>
        /// Retrieves the route object with the specified routeID
        /// </summary>
        /// <param name="routeID">ID of the route to be retrieved</param>
        /// <param name="languageID">Language to be used for language-dependant fields</param>
        /// <returns>The route object with the specified routeID</returns>
        IRoute GetRoute(int routeID, int languageID);

        /// <summary>
        /// Saves the specified receiver to DB
        /// </summary>
        /// <param name="theAvailability">The receiver to be saved</param>
        void SaveAvailability(IAvailability theAvailability);

        /// <summary>
        /// Deletes the availability with the specified availabilityID
        /// </summary>
        /// <param name="availabilityID">ID of the availability to be deleted</param>
        void DeleteAvailability(int availabilityID);

        /// <summary>
        /// Retrieves the list of all availability objects independently from the availability type
        /// </summary>
        /// <returns>The list containing all the available availabilities</returns>
        IList<IAvailability> GetAllAvailabilities();

        /// <summary>
        /// Retrieves the availability object with the specified availabilityID
        /// </summary>
        /// <param name="availabilityID">ID of the availability to be retrieved</param>
        /// <returns>The availability object with the specified availabilityID</returns>
        IAvailability GetAvailability(int availabilityID);

        /// <summary>
        /// Retrieves the availability object of type "Alway"
        /// </summary>
        /// <returns>The availability object of type "alway"</returns>
        IAvailability GetAvailabilityOfTypeAlways();

        /// <summary>
        /// Returns a new availability object that can be added to the managed db
        /// </summary>
        /// <returns>The new availability object</returns>
        IAvailability CreateNewAvailability();

        /// <summary>
        /// Returns a new availability interval object that can be added to an availability of type "only during"
        /// </summary>
        /// <returns>The new availability interval object</returns>
        IAvailabilityInterval CreateNewAvailabilityInterval();

        /// <summary>
        /// Retrieves the list of route type objects
        /// </summary>
        /// <param name="languageID">Language to be used for language-dependant fields</param>
        /// <returns>The list of route type objects</returns>
        IList<IRouteType> GetAllRouteTypes(int languageID);

        /// <summary>
        /// Retrieves the route type object with the specified routeTypeID
        /// </summary>
        /// <param name="routeTypeID">ID of the route type to be retrieved</param>
        /// <param name="languageID">Language to be used for language-dependant fields</param>
        /// <returns>The route type object with the specified routeTypeID</returns>
        IRouteType GetRouteType(string routeTypeID, int languageID);
    }
    #endregion

    #region Routing Manager
    /// <summary>
    /// Routing manager interface
    /// </summary>
    public interface IRoutingManager
    {
        /// <summary>
        /// Starts the QUARORO services
        /// </summary>
        void StartQuaroroServices();

        /// <summary>
        /// Stops the QUARORO services
        /// </summary>
        void StopQuaroroServices();

        /// <summary>
        /// Activates the routing detection service
        /// </summary>
        void AutodetectCfgQuaroro();

        /// <summary>
        /// Returns the modem devices
        /// </summary>
        /// <returns>the modem devices</returns>
        Collection<ModemInfo> GetModemDevicesList();

        /// <summary>
        /// Returns the fax devices
        /// </summary>
        /// <returns>the fax devices</returns>
        Collection<FAXModemInfo> GetFaxDevicesList();

        /// <summary>
        /// Returns the SMS devices
        /// </summary>
        /// <returns>the SMS devices</returns>
        Collection<SMSModemInfo> GetSMSDevicesList();

        /// <summary>
        /// Returns if the Fax Service is stopped
        /// </summary>
        /// <returns>true if stopped</returns>
        bool IsFaxServiceStopped();

        /// <summary>
        /// Returns if the Email Service is stopped
        /// </summary>
        /// <returns>true if stopped</returns>
        bool IsEmailServiceStopped();

        /// <summary>
        /// Return if the SMS Service is stopped
        /// </summary>
        /// <returns>true if stopped</returns>
        bool IsSMSServiceStopped();

        /// <summary>
        /// Starts the fax service
        /// </summary>
        void StartFaxService();

        /// <summary>
        /// Stops the fax service
        /// </summary>
        void StopFaxService();

        /// <summary>
        /// Starts the email service
        /// </summary>
        void StartEmailService();

        /// <summary>
        /// Stops the email service
        /// </summary>
        void StopEmailService();

        /// <summary>
        /// Starts the sms service
        /// </summary>
        void StartSMSService();

        /// <summary>
        /// Stops the sms service
        /// </summary>
        void StopSMSService();

        /// <summary>
        /// Sends a fax
        /// </summary>
        /// <param name="address">the fax number</param>
        /// <param name="message">the message, formatted with: #TITLE#;#PAGEB#;#FOOTER#;#TIMESTAMP#;#TABLE1#;#REPORTPOLL1#;</param>
        /// <param name="notifyID">the notify identifier</param>
        void SendFax(String address, String message, String notifyID);

        /// <summary>
        /// Sends an email
        /// </summary>
        /// <param name="address">the email address</param>
        /// <param name="message">the message, formatted with: #SUBJECT#;#TITLE#;#HEADER#;#HRULE1#TIMESTAMP#;#TABLE1#;#REPORTPOLL1#;</param>
        /// <param name="notifyID">the notify identifier</param>
        void SendEmail(String address, String message, String notifyID);

        /// <summary>
        /// Sends a SMS
        /// </summary>
        /// <param name="address">the SMS number</param>
        /// <param name="message">the message, a string</param>
        /// <param name="notifyID">the notify identifier</param>
        void SendSMS(String address, String message, String notifyID);


        /// <summary>
        /// Saves the fax settings
        /// </summary>
        /// <param name="modemDeviceID">the modem device identifier</param>
        /// <param name="banner">the fax banner</param>
        void SaveFaxSettings(int modemDeviceID, String banner);

        /// <summary>
        /// Saves the SMS settings
        /// </summary>
        /// <param name="modemDeviceID">the modem device identifier</param>
        /// <param name="serviceCenter">the service center</param>
        /// <param name="identifier">the identifier</param>
        /// <param name="alphabet">the alphabet code</param>
        void SaveSmsSettings(int modemDeviceID, String serviceCenter, String identifier, int alphabet);

        /// <summary>
        /// Saves the email settings
        /// </summary>
        /// <param name="globalSubject">the global subject</param>
        /// <param name="notificationPattern">the notification pattern</param>
        /// <param name="RASConnectionName">the RAS connection name</param>
        /// <param name="RASUsername">the RAS username</param>
        /// <param name="RASPassword">the RAS password</param>
        /// <param name="SMTPFromAddress">the SMTP from address</param>
        /// <param name="SMTPFromUser">the SMTP from user</param>
        /// <param name="SMTPServerName">the SMTP server name</param>
        /// <param name="SMTPUseServerAuthentication">is the SMTP using server authentication?</param>
        /// <param name="SMTPServerUser">the SMTP server user</param>
        /// <param name="SMTPServerUserPwd">the SMTP server user password</param>
        void SaveEmailSettings(String globalSubject, String notificationPattern, String RASConnectionName, String RASUsername, String RASPassword, String SMTPFromAddress, String SMTPFromUser, String SMTPServerName, Boolean SMTPUseServerAuthentication, String SMTPServerUser, String SMTPServerUserPwd);

        /// <summary>
        /// Sets the routing configuration
        /// </summary>
        void SetQuaroroConfig();


    }
    #endregion

    #region Scheduler Manager for Service
    /// <summary>
    /// Scheduler Manager for Service
    /// </summary>
    public interface ISchedulerManager4Service
    {

        /// <summary>
        /// starts scheduler execution
        /// </summary>
        /// <returns>true if scheduler started successfully</returns>
        /// <exception cref="System.Runtime.Remoting.RemotingException">Thrown if communication problems with remoting server</exception>
        bool StartScheduler();

        /// <summary>
        /// stops scheduler execution
        /// </summary>
        /// <returns>true if scheduler stopped successfully </returns>
        /// <exception cref="System.Runtime.Remoting.RemotingException">Thrown if communication problems with remoting server</exception>
        bool StopScheduler();

        /// <summary>
        /// enables scheduler execution
        /// </summary>
        /// <exception cref="System.Runtime.Remoting.RemotingException">Thrown if communication problems with remoting server</exception>
        void EnableScheduler();

        /// <summary>
        /// disables scheduler execution
        /// </summary>
        /// <exception cref="System.Runtime.Remoting.RemotingException">Thrown if communication problems with remoting server</exception>
        void DisableScheduler();

        /// <summary>
        /// checks if scheduler execution is enabled
        /// </summary>
        /// <returns>true if scheduler is enabled</returns>
        /// <exception cref="System.Runtime.Remoting.RemotingException">Thrown if communication problems with remoting server</exception>
        bool IsSchedulerEnabled();

        /// <summary>
        /// checks if scheduler execution is running
        /// </summary>
        /// <returns>true if scheduler is running, false otherwise</returns>
        /// <exception cref="System.Runtime.Remoting.RemotingException">Thrown if communication problems with remoting server</exception>
        bool IsSchedulerRunning();

        /// <summary>
        /// retrieves the current status of the scheduler
        /// </summary>
        /// <returns>current service status</returns>
        /// <exception cref="System.Runtime.Remoting.RemotingException">Thrown if communication problems with remoting server</exception>
        Ixvoto.Enums.SchedulerStatus GetSchedulerStatus();

    }
    #endregion

    #region Scheduler Manager for Storage
    /// <summary>
    /// Scheduler Manager for Storage
    /// </summary>
    public interface ISchedulerManager4Storage
    {
        /// <summary>
        /// retrieves the list of scheduled tasks.
        /// </summary>
        /// <returns>the list of scheduled tasks</returns>
        /// <exception cref="InvalidPluginDllIdException">Thrown if plugin is not found</exception>
        /// <exception cref="ConnectionFailedException">Thrown if connection to storage can't be opened</exception>
        /// <exception cref="System.Runtime.Remoting.RemotingException">Thrown if communication problems with remoting server</exception>
        List<ISchedulerTask> GetScheduledTasks();

        /// <summary>
        /// retrieves the scheduled task with the specified identifier
        /// </summary>
        /// <param name="taskID">scheduled task identifier</param>
        /// <returns>the scheduled task corresponding to the task identifier parameter</returns>
        /// <exception cref="InvalidPluginDllIdException">Thrown if plugin is not found</exception>
        /// <exception cref="ConnectionFailedException">Thrown if connection to storage can't be opened</exception>
        /// <exception cref="System.Runtime.Remoting.RemotingException">Thrown if communication problems with remoting server</exception>
        ISchedulerTask GetScheduledTask(int taskID);

        /// <summary>
        /// creates a new scheduler task
        /// </summary>
        /// <returns>the newly created scheduled task</returns>
        /// <exception cref="InvalidPluginDllIdException">Thrown if plugin is not found</exception>
        /// <exception cref="ConnectionFailedException">Thrown if connection to storage can't be opened</exception>
        /// <exception cref="System.Runtime.Remoting.RemotingException">Thrown if communication problems with remoting server</exception>
        ISchedulerTask CreateNewSchedulerTask();

        /// <summary>
        /// returns the list of all available scheduler actions (pool, writeParam, execute, layout, reports, export layout)
        /// </summary>
        /// <returns>the list of scheduler actions</returns>
        /// <exception cref="InvalidPluginDllIdException">Thrown if plugin is not found</exception>
        /// <exception cref="ConnectionFailedException">Thrown if connection to storage can't be opened</exception>
        /// <exception cref="System.Runtime.Remoting.RemotingException">Thrown if communication problems with remoting server</exception>
        List<ISchedulerActionType> GetAllSchedulerActionTypes();

        /// <summary>
        /// retrieves the scheduler action with the specified action identifier
        /// </summary>
        /// <param name="actionTypeID">action identifier</param>
        /// <returns>the scheduler action with the specified action identifier</returns>
        /// <exception cref="InvalidPluginDllIdException">Thrown if plugin is not found</exception>
        /// <exception cref="ConnectionFailedException">Thrown if connection to storage can't be opened</exception>
        /// <exception cref="System.Runtime.Remoting.RemotingException">Thrown if communication problems with remoting server</exception>
        ISchedulerActionType GetSchedulerActionType(Int16 actionTypeID);

        /// <summary>
        /// returns the list of all available network commands
        /// </summary>
        /// <returns>the list of all network commands</returns>
        /// <exception cref="InvalidPluginDllIdException">Thrown if plugin is not found</exception>
        /// <exception cref="ConnectionFailedException">Thrown if connection to storage can't be opened</exception>
        /// <exception cref="System.Runtime.Remoting.RemotingException">Thrown if communication problems with remoting server</exception>
        List<ISchedulerCommand> GetAllSchedulerNetworkCommands();

        /// <summary>
        /// retrieves the scheduler network command with the specified command identifier
        /// </summary>
        /// <param name="commandID">command identifier</param>
        /// <returns>the scheduler network command with the specified command identifier</returns>
        /// <exception cref="InvalidPluginDllIdException">Thrown if plugin is not found</exception>
        /// <exception cref="ConnectionFailedException">Thrown if connection to storage can't be opened</exception>
        /// <exception cref="System.Runtime.Remoting.RemotingException">Thrown if communication problems with remoting server</exception>
        ISchedulerCommand GetSchedulerNetworkCommand(int commandID);

        /// <summary>
        /// returns the list of all available network extend commands
        /// </summary>
        /// <returns>the list of all network extended commands</returns>
        /// <exception cref="InvalidPluginDllIdException">Thrown if plugin is not found</exception>
        /// <exception cref="ConnectionFailedException">Thrown if connection to storage can't be opened</exception>
        /// <exception cref="System.Runtime.Remoting.RemotingException">Thrown if communication problems with remoting server</exception>
        List<ISchedulerCommand> GetAllSchedulerExtendedCommands();

        /// <summary>
        /// retrieves the scheduler extended command with the specified command identifier
        /// </summary>
        /// <param name="commandID">command identifier</param>
        /// <returns>the scheduler extended command with the specified command identifier</returns>
        /// <exception cref="InvalidPluginDllIdException">Thrown if plugin is not found</exception>
        /// <exception cref="ConnectionFailedException">Thrown if connection to storage can't be opened</exception>
        /// <exception cref="System.Runtime.Remoting.RemotingException">Thrown if communication problems with remoting server</exception>
        ISchedulerCommand GetSchedulerExtendedCommand(int commandID);

        /// <summary>
        /// saves the scheduled task
        /// </summary>
        /// <param name="theTask">scheduled task</param>
        /// <exception cref="InvalidPluginDllIdException">Thrown if plugin is not found</exception>
        /// <exception cref="ConnectionFailedException">Thrown if connection to storage can't be opened</exception>
        /// <exception cref="System.Runtime.Remoting.RemotingException">Thrown if communication problems with remoting server</exception>
        /// <exception cref="StorageException">Thrown if error to storage occurs</exception>
        void SaveTask(ISchedulerTask theTask);

        /// <summary>
        /// deletes the scheduled task
        /// </summary>
        /// <param name="theTask">scheduled task</param>
        /// <exception cref="InvalidPluginDllIdException">Thrown if plugin is not found</exception>
        /// <exception cref="ConnectionFailedException">Thrown if connection to storage can't be opened</exception>
        /// <exception cref="System.Runtime.Remoting.RemotingException">Thrown if communication problems with remoting server</exception>
        /// <exception cref="StorageException">Thrown if error to storage occurs</exception>
        void DeleteTask(ISchedulerTask theTask);
    }
    #endregion

    #region Supervisor Manager
    /// <summary>
    /// Supervisor manager interface
    /// </summary>
    public interface ISupervisorManager
    {
        /// <summary>
        /// Returns the service status
        /// </summary>
        /// <returns>the service status</returns>
        ServiceStatus GetServiceStatus();
        
        /// <summary>
        /// Returns the data acquisition status
        /// </summary>
        /// <returns>the data acquisition status</returns>
        DataAcquisitionStatus GetDataAcquisitionStatus();

        /// <summary>
        /// Returns the site name
        /// </summary>
        /// <returns>the site name</returns>
        String GetSiteName();

        /// <summary>
        /// Returns the alarms status
        /// </summary>
        /// <returns>the alarms status</returns>
        AlarmsStatus GetAlarmsStatus();

        /// <summary>
        /// Closes manager
        /// </summary>
        void CloseManager();

    }
    #endregion
}
