namespace Ixvoto.Renvora.Service.Core
{
    /// <summary>
    /// Dictionary ids of the messages the plant writes while starting and notifying. A missing
    /// generic setting is text 1160, as elsewhere in the service.
    /// </summary>
    public enum DictionaryDetailsEnum
    {
        MissingGenericSetting = 1160,
        WrongDataBaseVersion = 30101,
        WrongDataBaseVersionFound = 30102,
        WrongDataBaseVersionExpected = 30103,
        CommunicationError = 30104,
        Renvoraion = 30105,
        MissingGenericSetting_SmsDeviceId = 30106,
        MissingGenericSetting_FaxDeviceId = 30107,
        MessageSentOk = 30108,
        PleaseCheckRemoteDispatchingModule = 30109,
        SendingNotificationFailed = 30110
    }
}
