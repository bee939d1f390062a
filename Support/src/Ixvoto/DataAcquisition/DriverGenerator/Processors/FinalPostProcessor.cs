/*
 * Final step of driver building: it computes a per-identity summary of parameter access levels,
 * checks that the resources cover group read, write and execute, checks that some parameter
 * carries the tag property flag, optionally clears the parameter body, then attaches a
 * configuration core to the driver's anagraphics. Run combines the step results with &=, which
 * always evaluates its right side, so every step runs even after an earlier failure and each
 * failing check adds its own notification. The sheet collection is not used.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Ixvoto.Constants;
using Ixvoto.DataAcquisition.Common;
using Ixvoto.DataAcquisition.DriverGenerator.Common;
using Ixvoto.DataAcquisition.DriverGenerator.Excel;
using Ixvoto.DataAcquisition.DriverGenerator.Processors;
using Ixvoto.DataAcquisition.Engine.Drivers;

namespace Ixvoto.DataAcquisition.DriverGenerator.Processors
{
    public class FinalPostProcessor : DriverBuilderProcessor
    {
        public FinalPostProcessor()
        {
        }

        public override bool Run(ref Dictionary<string, ExcelSheet> sheetCollection, ref Driver driver)
        {
            bool passed = true;
            passed &= AdjustParameterVisibility(driver);
            passed &= CheckTagGroupAccess(driver);
            passed &= CheckTagPropertyAccess(driver);
            passed &= RemoveParameters(driver);
            // Runs whether or not the checks passed, so the anagraphics always receive a
            // configuration core built through InheritFromCore.
            CompilerConfigurationCore compilerConfigurationCore = new CompilerConfigurationCore(); ;
            CompilerConfiguration.InheritFromCore(CompilerConfiguration, compilerConfigurationCore);
            driver.Anagraphics.ConfigurationCore = compilerConfigurationCore;
            return passed;
        }

        private bool AdjustParameterVisibility(Driver driver)
        {
            SerializableDictionary<IdentityCode, AnagraphicRecord> dictionary = driver.Anagraphics.AnagraphicLookup;

            foreach (KeyValuePair<IdentityCode, AnagraphicRecord> kvp in dictionary)
            {
                // Each record's summary is overwritten, and may become null when
                // ComputeParametersVisibility stops early.
                kvp.Value.ParametersVisibilitySummary = ComputeParametersVisibility(driver, kvp.Key);
            }

            return true;
        }

        /// <summary>
        /// Counts how many parameters have each access level at this identity's index in their
        /// AccessClasses. Example: levels 2, 2 and 5 give Values {2, 5} and Counts {2, 1}, in
        /// dictionary enumeration order. A null parameter dictionary or an unknown identity yields
        /// a summary with empty arrays rather than null.
        /// </summary>
        private ParametersVisibilitySummary ComputeParametersVisibility(Driver driver, IdentityCode identity)
        {
            ParametersVisibilitySummary summary = null;

            SerializableDictionary<uint, ParameterSpecification> dictionary = driver.Parameters;
            Dictionary<int, int> accessLevels = new Dictionary<int, int>();

            if (dictionary != null)
            {
                int? indexIdCode = driver.GetIdentityCodeIndex(identity);

                if (indexIdCode != null)
                {
                    int idCode = (int)indexIdCode;
                    foreach (KeyValuePair<uint, ParameterSpecification> kvp in dictionary)
                    {
                        int[] accessClasses = kvp.Value.AccessClasses;
                        // A single parameter whose AccessClasses is too short for the index makes
                        // the whole result null, discarding counts already gathered.
                        if (idCode < accessClasses.Length)
                        {
                            int accessLevel = accessClasses[idCode];

                            if (accessLevels.ContainsKey(accessLevel))
                            {
                                accessLevels[accessLevel]++;
                            }
                            else
                            {
                                accessLevels.Add(accessLevel, 1);
                            }
                        }
                        else
                        {
                            return summary;
                        }
                    }
                }
            }

            // The arrays are parallel: Counts[i] is the number of parameters at level Values[i].
            int[] values = new int[accessLevels.Count];
            int[] counts = new int[accessLevels.Count];

            int index = 0;

            foreach (KeyValuePair<int, int> kvp in accessLevels)
            {
                values[index] = kvp.Key;
                counts[index] = kvp.Value;
                index++;
            }

            summary = new ParametersVisibilitySummary();
            summary.Values = values;
            summary.Counts = counts;

            return summary;
        }

        private bool RemoveParameters(Driver driver)
        {
            // Only ParametersBody is cleared; the Parameters dictionary read by the earlier steps
            // stays as it is.
            if (CompilerConfiguration.RemoveParameters.Value)
            {
                driver.ParametersBody = null;
            }
            return true;
        }

        private bool CheckTagGroupAccess(Driver driver)
        {
            if (CompilerConfiguration.IgnoreMissingGroups.Value)
            {
                return true;
            }

            // OR of all resource categories; only the three group flags are compared below, so
            // other category bits are ignored.
            ResourceCategory itemsFound = 0;

            foreach (KeyValuePair<uint, ResourceSpecification> kvp in driver.Resources)
            {
                ResourceSpecification resource = kvp.Value;
                itemsFound |= resource.Category;
            }

            // The three flags may come from different resources: one resource with read and write
            // plus another with execute passes.
            if ((itemsFound & (ResourceCategory.CATEGORY_GROUP_READ | ResourceCategory.CATEGORY_GROUP_WRITE | ResourceCategory.CATEGORY_GROUP_EXECUTE)) != (ResourceCategory.CATEGORY_GROUP_READ | ResourceCategory.CATEGORY_GROUP_WRITE | ResourceCategory.CATEGORY_GROUP_EXECUTE))
            {
                Error error = new Error("At least one tag group is missing");
                // The sheet name is resolved for the configured P0435 version so the error points
                // at the resources sheet.
                error.SheetName = P0435Translator.GetSheet(P0435Functions.SHEET_4_RESOURCES, CompilerConfiguration.P0435Version);
                AddNotification(error);
                return false;
            }

            return true;
        }

        private bool CheckTagPropertyAccess(Driver driver)
        {
            if (CompilerConfiguration.IgnoreMissingProperties.Value)
            {
                return true;
            }

            foreach (KeyValuePair<uint, ParameterSpecification> kvp in driver.Parameters)
            {
                ParameterSpecification parameter = kvp.Value;
                // Every bit of CATEGORY_TAG_PROPERTY must be set, and one matching parameter is
                // enough; an empty parameter collection falls through to the error.
                if (((uint)parameter.Properties & (uint)ParameterCategory.CATEGORY_TAG_PROPERTY) == (uint)ParameterCategory.CATEGORY_TAG_PROPERTY)
                {
                    return true;
                }
            }

            Error error = new Error("No tag property is specified in the manager");
            error.SheetName = P0435Translator.GetSheet(P0435Functions.SHEET_4_PARAM_MANAGER, CompilerConfiguration.P0435Version);
            AddNotification(error);
            return false;
        }
    }
}
