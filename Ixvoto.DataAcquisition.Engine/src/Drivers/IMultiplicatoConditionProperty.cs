namespace Ixvoto.DataAcquisition.Engine.Drivers
{
    /// <summary>
    /// defines the accessors for the MultiplicatorCondition property
    /// </summary>
    public interface IMultiplicatoConditionProperty
    {
        /// <summary>
        /// gets or set the MultiplicatorCondition attribute value
        /// </summary>
        ECondition MultiplicatorCondition { get; set; }
    }
}
