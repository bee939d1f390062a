namespace SelnoLor
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of ResultsCollectionClass.
    /// </summary>
    [ComImport]
    [Guid("DC4E4D5B-DB94-4EDF-B44F-AC82532E1EF6")]
    [CoClass(typeof(ResultsCollectionClass))]
    public interface ResultsCollection : IResultsCollection
    {
    }
}
