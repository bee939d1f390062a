/*
 * Copies identity data from a previously compiled driver into the driver being built, but only
 * when the compiler configuration asks for ID inheritance. Run loads the algorithm-dependent parts
 * of the old file and copies its generation GUID and network protocol into the new driver. It then
 * lets the old configuration core feed back into the current compiler configuration. A failed load
 * is reported as a notification and returns false.
 */
using System.Collections.Generic;
using Ixvoto.DataAcquisition.Engine.Drivers;
using Ixvoto.DataAcquisition.DriverGenerator.Excel;
using Ixvoto.DataAcquisition.DriverGenerator.Common;

namespace Ixvoto.DataAcquisition.DriverGenerator.Processors
{
    public class InheritanceProcessor : DriverBuilderProcessor
    {
        public InheritanceProcessor()
            : base()
        {

        }

        public override bool Run(ref Dictionary<string, ExcelSheet> sheetCollection, ref Driver driver)
        {
            string oldFileName = null;
            
            // With inheritance switched off the processor succeeds without touching the driver.
            if (CompilerConfiguration.InheritOldDriverID)
            {
                // For example, AutoDriverDirectory "C:\Drivers" and OriginalFilename "Pump" give
                // "C:\Drivers\Pump.drv"; the separator is always a backslash.
                oldFileName = CompilerConfiguration.AutoDriverDirectory + @"\" + driver.Anagraphics.OriginalFilename + ".drv";
            }
            else 
            {
                //Old behavior is not performed
                return true;
            }

            Driver auxDriver = new Driver();


            //Load old driver
            if (!auxDriver.LoadBinaryDriverParts(oldFileName, DriverParts.AllAlgoDependent))
            {
                Error error = new Error("Fail to load old driver \"{0}\" for ID inheritance",
                    new string[] { oldFileName }
                    );

                AddNotification(error);
                return false;
            }

            if (driver.Anagraphics != null)
            {
                driver.Anagraphics.GenerationGuid = auxDriver.Anagraphics.GenerationGuid;
                driver.Anagraphics.NetworkProtocol = auxDriver.Anagraphics.NetworkProtocol;
                // The inherited protocol is also stored in the shared configuration, so anything
                // reading CompilingProtocol afterwards sees the old driver's protocol.
                CompilerConfiguration.CompilingProtocol = auxDriver.Anagraphics.NetworkProtocol;
            }

            if (auxDriver.Anagraphics.ConfigurationCore != null)
            {
                Ixvoto.DataAcquisition.DriverGenerator.Common.CompilerConfiguration.InheritFromCore(auxDriver.Anagraphics.ConfigurationCore,CompilerConfiguration);
            }

            return true;
        }
    }
}
