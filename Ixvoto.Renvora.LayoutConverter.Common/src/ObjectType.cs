namespace Ixvoto.Renvora.LayoutConverter.Common
{
    /// <summary>
    /// Values of the LayoutObjects.ObjectType column that the converters test (the numbering of
    /// the layout object types: 9 is a static picture, 12 a parameter table, 13 a smart button).
    /// </summary>
    public enum ObjectType : short
    {
        StaticImage = 9
    }
}
