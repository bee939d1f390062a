namespace Ixvoto.Dictionary
{
    /// <summary>
    /// Dictionary modules by the section of the program the labels belong to; the grids' texts
    /// are the _1 group of DictionaryConstants (module 1).
    /// </summary>
    public static class SectionTypes
    {
        public const int Gui = ModuleIdConstants.WebPresentation;
    }
}
