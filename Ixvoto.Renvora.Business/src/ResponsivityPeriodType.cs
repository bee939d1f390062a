namespace Ixvoto.Renvora.Business
{
    /// <summary>
    /// Reserved interval sets of the alarm classes: TP_ALWAYS (IDSet 10000) is the period that
    /// covers the whole year.
    /// </summary>
    public enum ResponsivityPeriodType
    {
        TP_ALWAYS = 10000
    }
}
