/*
 * Driver lookup result; NotAvailable is zero, the value of an unset field.
 */
namespace Ixvoto.Enums
{
    public enum DriverInfo
    {
        NotAvailable,
        DriverNotFound,
        DriverFound
    }
}
