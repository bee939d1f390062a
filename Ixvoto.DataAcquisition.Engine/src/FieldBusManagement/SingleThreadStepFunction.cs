namespace Ixvoto.DataAcquisition.Engine.FieldBusManagement
{
    /// <summary>
    /// One step of a thread's work; returns the milliseconds to wait before the next step.
    /// </summary>
    public delegate int SingleThreadStepFunction();
}
