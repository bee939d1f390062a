/*
 * Declares three byte-backed enumerations for button states, license manager kinds and licensing
 * system versions, each numbered from one.
 */
using System;

namespace SolviZa
{
    #region | Enum |

    /// <summary>
    /// Since numbering starts at 1, a default or zero value of these enums matches no named member.
    /// </summary>
    public enum ButtonStatus : byte
    {
        ButtonEnable = 1,
        ButtonDisable = 2,
        ButtonInvisible = 3,
        ButtonVisible = 4
    }

    public enum LicenseManagerType : byte
    {
        None = 1,
        Local = 2,
        Floating = 3,
        LocalAndFloating = 4
    }

    public enum LicensingSystem : byte
    {
        V1 = 1,

        V2 = 2
    }
    #endregion

}
