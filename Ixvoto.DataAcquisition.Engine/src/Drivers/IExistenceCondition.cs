namespace Ixvoto.DataAcquisition.Engine.Drivers
{
    /// <summary>
    /// defines the attribute accessor for the existence condition
    /// </summary>
    public interface IExistenceCondition
    {
        /// <summary>
        /// gets or sets the existance condition
        /// </summary>
        ECondition ExistenceCondition { get; set; }
    }
}
