using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Ixvoto.Renvora.Business;
using Ixvoto.Renvora.Common;
using Ixvoto.Tests.Renvora;
using Ixvoto.Tests.Service;
using Ixvoto.Tests.Web;
using Xunit;

namespace Ixvoto.Tests.WebSettings
{
    /// <summary>
    /// Computer > Printers: the page lists the printers of the system and stores the chosen one;
    /// Computer > SMS and Communication read the database on the machine-name data source (ADODBContext).
    /// </summary>
    public class PrintersTests : IClassFixture<RenvoraServiceHost>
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

        /// <summary>
        /// The pages load on the served site; the printer stored as the page's save stores it shows on
        /// Communication after a reload (as not detected: this machine has none installed).
        /// </summary>
        [Fact]
        public void TheComputerPagesLoadAndCommunicationShowsTheStoredPrinter()
        {
            string printer = "Printer " + Guid.NewGuid().ToString("N").Substring(0, 8);
            using (WebSite site = new WebSite())
            {
                site.Login();
                foreach (string page in new[] { "/Computer/Printers.aspx", "/Computer/SMS.aspx", "/Computer/Communication.aspx" })
                {
                    site.Get(page);
                    Assert.EndsWith(page, site.Url.AbsolutePath);
                }

                new ComputerManager.Printers().SavePrinterToDatabase(new PrinterInfo(printer));
                try
                {
                    Assert.Contains(printer, site.Get("/Computer/Communication.aspx"));
                }
                finally
                {
                    RenvoraDatabase.Scalar("DELETE FROM Printers WHERE Name = @n", new SqlParameter("@n", printer));
                }
            }
        }
    }
}
