namespace Ixvoto.BusinessObjects
{
    /// <summary>
    /// A device (instrument) as the command pages select it.
    /// </summary>
    public class InstrumentDTO
    {
    }
}
