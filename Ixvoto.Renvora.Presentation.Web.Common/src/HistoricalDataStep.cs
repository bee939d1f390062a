namespace Ixvoto.Renvora.Presentation.Web.Common
{
    /// <summary>
    /// The step of the historical wizard a user last reached (WebUser.HistoricalDataStep).
    /// </summary>
    public static class HistoricalDataStep
    {
        public const short PART_1 = 1;
        public const short PART_2 = 2;
        public const short PART_3 = 3;
    }
}
