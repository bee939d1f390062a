/*
 * Reports the licensed controller count and licence permissions to callers.
 */
using System;

namespace Ixvoto.Renvora.Service.Common
{
    public interface IRenvoraPlantLicence
    {
        Int32 GetLicensedControllers();

        LicencePermissions4Service GetLicensePermissions4Service();
    }
}
