namespace Ixvoto.BusinessObjects
{
    /// <summary>
    /// A field-bus network of the plant, with its devices.
    /// </summary>
    public class PhysicalNetwork
    {
    }
}
