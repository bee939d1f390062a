/*
 * Four compiler states; ReadyToStart, listed first, is the default value.
 */
namespace Ixvoto.DataAcquisition.DriverGenerator.Processors
{
    public enum DriverCompilerStatus
    {
        ReadyToStart,
        Running,
        ErrorDetected,
        DriverSuccessFullyCreated
    }
}
