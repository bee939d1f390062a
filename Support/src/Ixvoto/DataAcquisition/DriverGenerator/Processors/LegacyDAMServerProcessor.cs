/*
 * Writes the DAM server file for the driver when DTM class creation is enabled. Run builds one
 * access-right call per identity code and parameter and hands that text to
 * LegacyDamServerProcessorBridge together with the mask and driver. It then replaces the output
 * file in the auto-driver directory. Any exception is turned into a single input-file problem
 * notification and a failed run.
 */
namespace Ixvoto.DataAcquisition.DriverGenerator.Processors
{
    using Common;
    using Constants;
    using Ixvoto.DataAcquisition.Engine.Drivers;
    using Ixvoto.DataAcquisition.DriverGenerator.Excel;
    using System;
    using System.Collections.Generic;
    using Ixvoto.Common;
    using Ixvoto.DataAcquisition.Engine.DataModels;
    using Ixvoto.DataAcquisition.Common;

    /// <summary>
    /// define processor for legacy DAM server
    /// </summary>
    public class LegacyDAMServerProcessor : DriverBuilderProcessor
    {
        #region constructors
        /// <summary>
        /// constructor
        /// </summary>
        public LegacyDAMServerProcessor()
        {
        }
        #endregion

        #region Processor methods
        /// <summary>
        /// Generates the DAM server file of the driver, with the access rights of all identity codes
        /// </summary>
        /// <param name="sheetCollection">sheet collection</param>
        /// <param name="driver">driver to have the DAM server from</param>
        /// <returns>true if everything went well</returns>
        public override bool Run(ref Dictionary<string, ExcelSheet> sheetCollection, ref Driver driver)
        {
            bool ret = true;
            // With DTM class creation off there is nothing to generate, and the step counts as
            // successful.
            if (!CompilerConfiguration.CreateDtmClasses)
                return true;
            
            try
            {
                uint msk = (uint)CompilerConfiguration.Msk;
                // The file name is the configured format with the mask filled in, placed under the
                // auto-driver directory.
                string damServerFile = string.Format(Constants.BCD2.BCD2DamServerFileName,msk);
                string damServerFileName = CompilerConfiguration.AutoDriverDirectory + @"\" + damServerFile;
                FastStringBuilder assignments = new FastStringBuilder();
                // ret is combined with &=, so a failed assignment fill or file write makes the
                // whole run false without stopping the later steps.
                ret &= this.FillAssignments(assignments, driver);
                LegacyDamServerProcessorBridge damGenerator = new LegacyDamServerProcessorBridge(msk, driver, assignments.ToString());
                // Hex addressing must be set before GenerateDamServer, because the bridge produces
                // its content in that call.
                damGenerator.AddressInHexFormat = true;
                string cnt = damGenerator.GenerateDamServer();
                // The old file is deleted before the write; only the write result feeds into ret.
                bool succeeded = FileSystemHelper.SafeDelete(damServerFileName);
                ret &= FileSystemHelper.ManagedWrite(damServerFileName, cnt);
                return ret;
            }
            catch(Exception)
            {
                // Every exception from the steps above ends here, so the notification does not
                // tell which step failed.
                Error error = new Error("ProblemsWithInputFile");
                AddNotification(error);
                return false;
            }
        }

        /// <summary>
        /// fill the assignments in a FastStringBuilder
        /// </summary>
        /// <param name="clsb">class string builder</param>
        /// <param name="driver">driver</param>
        /// <returns>true if success, false else
        /// </returns>
        private bool FillAssignments(FastStringBuilder clsb, Driver driver)
        {
            // The position of each identity code in Models is the index into every parameter's
            // AccessClasses array.
            IdentityCode[] identityCodes = driver.Anagraphics.Models;

            clsb.AppendLine(string.Empty);
            int i = 0;
            foreach (IdentityCode identityCode in identityCodes)
            {
                // Each identity code gets a blank separator line, even when it yields no calls.
                clsb.AppendLine(string.Empty);
                // Identity codes with no unsigned 32-bit value produce no calls but still advance
                // the index, keeping it aligned with AccessClasses.
                if (identityCode.AsUInt32.HasValue)
                {
                    string assigmentCode = identityCode.AsUInt32.Value.ToString();
                    foreach (var item in driver.Parameters)
                    {
                        ParameterSpecification parameter = item.Value;
                        // Each line takes the form
                        // Driver->SetL1AccessRight(code,parameterKey,accessClass); for example,
                        // code 5 at index 1 with parameter key 12 and AccessClasses[1] of 3 gives
                        // Driver->SetL1AccessRight(5,12,3);
                        clsb.Append("Driver->SetL1AccessRight(");
                        clsb.Append(assigmentCode);
                        clsb.Append(",");
                        clsb.Append(item.Key.ToString());
                        clsb.Append(",");
                        clsb.Append(item.Value.AccessClasses[i].ToString());
                        clsb.AppendLine(");");
                    }
                }
                i++;
            }
            // In the shown code the fill has no failing path, so it always reports true.
            return true;
        }
        #endregion
    }
    
}
