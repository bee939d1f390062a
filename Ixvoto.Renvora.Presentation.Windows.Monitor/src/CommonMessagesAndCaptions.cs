namespace Ixvoto.Renvora.Presentation.Windows.Monitor
{
    /// <summary>
    /// Labels of the monitor, read from the Renvora module (DictionaryType.CommonMessagesAndCaptions).
    /// The status captions are the ones the management shows; the tray texts follow the restore
    /// caption.
    /// </summary>
    public enum CommonMessagesAndCaptions
    {
        SoftwareVersion = 260,
        DemoMode = 486,
        Site = 637,
        Alarm = 736,
        DataAcquisition = 958,
        Status = 1043,
        Service = 1044,
        Restore = 1131,
        Exit = 1139,
        IsExecutingInSystemTray = 1145,
        RepeatAlarmNotification = 1147
    }
}
