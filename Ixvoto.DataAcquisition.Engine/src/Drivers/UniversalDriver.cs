/*
 * Serves instruments of the universal mode by reporting a fixed driver info and building an
 * anagraphic record only from identity codes.
 */
using Ixvoto.Constants;

namespace Ixvoto.DataAcquisition.Engine.Drivers
{
    /// <summary>
    /// A driver for instruments implementing the Universal Mode
    /// </summary>
    public abstract class UniversalDriver : Driver
    {
        internal override DriverInfo DriverInfo
        {
            get { return DriverInfo.UniversalDriver; }
        }

        public override AnagraphicRecord GetAnagraphicRecord(IdentityCodeCollection identityCodes)
        {
            string family = "";

            // The two arrays are parallel: the identity code class at index i is labelled by the
            // language string at the same index.
            IdentityCodeClass[] ctc = new IdentityCodeClass[]{IdentityCodeClass.AsFamilyCode,
                                                              IdentityCodeClass.AsRevisionCode,
                                                              IdentityCodeClass.AsPolyCode};

            string[] ictc = new string[] { CexcLanguageMapStrings.LS_001087,//FAMILY
                                           CexcLanguageMapStrings.LS_001041,//REVISION
                                           CexcLanguageMapStrings.LS_001042 };//POLY

            for (int i = 0; i < ctc.Length; ++i)
            {
                IdentityCode level = identityCodes.Get(ctc[i]);
                if (level == null)
                {
                    continue;
                }

                if (family.Length > 0)
                {
                    family += ";";
                }

                // Missing codes are skipped and present ones are joined with semicolons, each as
                // its label followed by its number: family 12 and poly 3 with no revision give the
                // family label, 12, a semicolon, the poly label and 3; with no codes the string
                // stays empty.
                family += ictc[i] + level.AsUInt32.ToString();
            }

            // The same string is passed as both record arguments.
            AnagraphicRecord record = new AnagraphicRecord(family, family);
            return record;
        }
    }
}
