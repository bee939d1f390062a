namespace SelnoLor
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of RecDescriptClass.
    /// </summary>
    [ComImport]
    [Guid("311C94F4-6FDD-4B55-A665-72AE4A2CDC20")]
    [CoClass(typeof(RecDescriptClass))]
    public interface RecDescript : IRecDescript
    {
    }
}
