namespace SelnoLor
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of LRDescriptClass.
    /// </summary>
    [ComImport]
    [Guid("6070366B-BF6A-43E8-8751-FC4C516C8F64")]
    [CoClass(typeof(LRDescriptClass))]
    public interface LRDescript : ILRDescript
    {
    }
}
