namespace Ixvoto.BusinessObjects
{
    /// <summary>
    /// The media a message can be sent or a connection made through.
    /// </summary>
    public enum MediumCompatibility
    {
        None = 0,
        NativeEthernet,
        DialUpGSM,
        DialUpPSTN,
        GPRS,
        PhoneGSM,
        PhonePSTN,
    }
}
