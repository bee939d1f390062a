namespace SelnoLor
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Default interface of RecDescriptClass, one record handed to a ResultsCollection.
    /// </summary>
    [ComImport]
    [Guid("311C94F4-6FDD-4B55-A665-72AE4A2CDC20")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IRecDescript
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        void Clear();
    }
}
