namespace Ixvoto.Renvora.Enums
{
    /// <summary>
    /// The side of the chart an axis is drawn on (the PositionAxis column).
    /// </summary>
    public enum ChartAxisPosition
    {
        Left = 0,
        Right = 1
    }
}
