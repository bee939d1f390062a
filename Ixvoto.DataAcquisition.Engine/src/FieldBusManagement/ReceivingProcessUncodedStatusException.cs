using System;

namespace Ixvoto.DataAcquisition.Engine.FieldBusManagement
{
    /// <summary>
    /// A bus access is in a stage the receiving process has no rule for.
    /// </summary>
    [Serializable]
    public class ReceivingProcessUncodedStatusException : Exception
    {
        public ReceivingProcessUncodedStatusException()
            : base("Bus access in a stage the receiving process doesn't handle")
        {
        }
    }
}
