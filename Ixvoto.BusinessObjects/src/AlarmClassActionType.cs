namespace Ixvoto.BusinessObjects
{
    /// <summary>
    /// Represents an action executed by an alarm class.
    /// </summary>
    public interface IAlarmClassAction
    {
        /// <summary>
        /// Gets the unique identifier.
        /// </summary>
        int ID { get; }

        /// <summary>
        /// Gets the description.
        /// </summary>
        string Description { get; }

        /// <summary>
        /// Gets the action type enumerated value.
        /// </summary>
        EnumeratedActionType EnumeratedValue { get; }
    }


    /// <summary>
    /// Enumerated values that represent an action type.
    /// </summary>
    public enum EnumeratedActionType
    {
        /// <summary>
        /// Fax sending
        /// </summary>
        Fax = 1,
        /// <summary>
        /// Sms Sending
        /// </summary>
        Sms,
        /// <summary>
        /// E-mail sending
        /// </summary>
        Email,
        /// <summary>
        /// Alarm Print
        /// </summary>
        PrintAlarmMessage = 5,
        /// <summary>
        /// Display Popup Window
        /// </summary>
        DisplayPopup = 7,
        /// <summary>
        /// Alarm notification
        /// </summary>
        SendAlarmMessageToReceivers = 8,
        /// <summary>
        /// Send digital output
        /// </summary>
        ActivateAlarmRelay = 11,

        /// <summary>
        /// Other action
        /// </summary>
        Other,

        None = 0,
        SMS = Sms,
        DisplayPopUp = DisplayPopup,
        SendMessageToReceivers = SendAlarmMessageToReceivers,
        OperatorListener = SendAlarmMessageToReceivers,
        AlarmRelay = ActivateAlarmRelay,
        DigitalOutput = ActivateAlarmRelay,
        WriteDigitalOutput = ActivateAlarmRelay,
        SendEMailNotification = SendAlarmMessageToReceivers,
        // Names the alarm classes view (035 Alarm_View) uses.
        VoiceMail = Fax,
        MessageToReceiver = SendAlarmMessageToReceivers,
        Popup = DisplayPopup,
        PrintOut = PrintAlarmMessage
    }
}
