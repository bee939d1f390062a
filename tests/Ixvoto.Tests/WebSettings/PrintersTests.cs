using System.Collections.Generic;
using Ixvoto.Renvora.Business;
using Ixvoto.Renvora.Common;
using Xunit;

namespace Ixvoto.Tests.WebSettings
{
    /// <summary>
    /// Computer > Printers: the page lists the printers of the system and stores the chosen one.
    /// </summary>
    public class PrintersTests
    {
        [Fact]
        public void ThePrintersOfTheSystemAreListedAndTheLastChosenOneIsSelected()
        {
            ComputerManager.Printers printers = new ComputerManager.Printers();

            // Read through WMI on Windows; where there is none (Mono) the list still comes.
            List<PrinterInfo> system = printers.ListReadFromSystem;
            Assert.NotNull(system);

            printers.SavePrinterToDatabase(new PrinterInfo("Test printer A"));
            printers.SavePrinterToDatabase(new PrinterInfo("Test printer B"));

            Assert.Equal("Test printer B", printers.GetSelectedPrinterFromDB().Name);
        }
    }
}
