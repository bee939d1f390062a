namespace SelnoLor
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of LRCtxDescriptClass.
    /// </summary>
    [ComImport]
    [Guid("393D9612-8BE9-4D4A-84E7-3418A29F6D57")]
    [CoClass(typeof(LRCtxDescriptClass))]
    public interface LRCtxDescript : ILRCtxDescript
    {
    }
}
