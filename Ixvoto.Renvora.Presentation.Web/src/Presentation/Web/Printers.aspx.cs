/*
 * Lets the user choose one of the printers installed on the system, store that choice in the
 * database and print a test text on it. Page_Load rebinds the grid from the system's printer list
 * on every request. On first load it marks the stored printer and starts in view mode; on
 * postbacks the radio column reads its selection from the posted form. The toolbar's Edit, Save
 * and Cancel buttons switch between edit mode and view mode through enabledPage. The test panel
 * (text box and send button) is enabled either by a forced value or by checking whether the
 * database holds a printer. Sending always prints on the printer read from the database, not on
 * the grid selection.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI.WebControls;

using Ixvoto.Presentation.Web;
using Ixvoto.Trace;
using Ixvoto.Renvora.Business;
using Ixvoto.Renvora.Common;
using Ixvoto.Dictionary;
using Ixvoto.Renvora.Enums;
using Ixvoto.Renvora.Presentation.Web.UC;
using Ixvoto.Business;

namespace Ixvoto.Presentation.Web
{
public class Printers : Ixvoto.Presentation.Web.Common.WebPage
{
    protected ToolBar tlbPage;
    protected Literal gridPrintersTitle;
    protected UC.GenericGrid gGridPrintersList;
    protected UC.GenericContainer printers;
    protected UC.GenericRadio columnRadio;
    protected UC.GenericText columnPort;
    protected UC.GenericText columnPrinterName;
    protected Literal testBoxTitle;
    protected Label lblMessage;
    protected TextBox txtMessage;
    protected Button btnSendMessage;
    protected Label lblMessageToUser;
    protected UC.PageTitle PageTitle1;

    #region aux methods

    /// <summary>
    /// Identity converter that turns each PrinterInfo into object so the list fits the grid's
    /// ObjectList.
    /// </summary>
    private object itemToObject(PrinterInfo theItem)
    {
        return theItem;
    }

    /// <summary>
    /// Radio keys are printer names, and savePage matches them against PrinterInfo.Name. The test
    /// panel is enabled only when a printer is stored. The key is added without clearing existing
    /// ones, so callers clear SelectedKeys first when they need only the stored printer selected.
    /// </summary>
    private void loadValuesFromDB()
    {
        ComputerManager computerManager = new ComputerManager(SessionHelper.CultureCode);
        PrinterInfo theSelectedPrinter = computerManager.InstalledPrinters.GetSelectedPrinterFromDB();

        if (theSelectedPrinter != null)
        {
            columnRadio.SelectedKeys.Add(theSelectedPrinter.Name);
        }

        manageTestPanelEnableStatus(true, theSelectedPrinter != null);
    }

    /// <summary>
    /// Order matters here: loadValuesFromDB enables the test panel when a printer is stored, and
    /// the final call overrides that, so the test panel stays disabled while editing.
    /// </summary>
    private void editPage()
    {
        lblMessageToUser.CssClass = string.Empty;
        lblMessageToUser.Text = string.Empty;
        txtMessage.Text = string.Empty;

        enabledPage(true);
        
        loadValuesFromDB();

        manageTestPanelEnableStatus(true, false);
    }

    /// <summary>
    /// Only the first selected key is used. It is looked up in the grid's current object list,
    /// which Page_Load rebuilt from the system. The page returns to view mode only after a
    /// successful save. When no printer matches, or the save throws, an error is shown and the page
    /// stays in edit mode.
    /// </summary>
    private void savePage()
    {
        PrinterInfo theSelectedPrinterAtTheGridBackEnd = null;
        
        if (columnRadio.SelectedKeys.Count > 0)
        {
            foreach(object printer in gGridPrintersList.ObjectList)
            {
                // Convert.ToString handles non-string keys, and == on strings is an ordinal,
                // case-sensitive comparison.
                if (((PrinterInfo)printer).Name == Convert.ToString(columnRadio.SelectedKeys[0]))
                {
                    theSelectedPrinterAtTheGridBackEnd = (PrinterInfo)printer;
                    break;
                }
            }
        }

        try
        {
            if (theSelectedPrinterAtTheGridBackEnd != null)
            {
                ComputerManager computerManager = new ComputerManager(SessionHelper.CultureCode);
                computerManager.InstalledPrinters.SavePrinterToDatabase(theSelectedPrinterAtTheGridBackEnd);

                enabledPage(false);
                manageTestPanelEnableStatus(true, true);
            }
            else
            {
                writeErrorMessageToUser(DictionaryFacade.GetDictionaryItem(base.SessionHelper.CultureCode, BaseCodeItem.BaseCode_Web, 1162));
                manageTestPanelEnableStatus(true, false);
            }
        }
        catch(Exception ex)
        {
            writeErrorMessageToUser(ex.Message);
            // After a failed save, the no-argument overload reads the database again to decide
            // whether the test panel can stay on.
            manageTestPanelEnableStatus();
        }
    }

    /// <summary>
    /// Clearing the keys first discards the unsaved choice, so after the reload only the stored
    /// printer, if any, is selected.
    /// </summary>
    private void cancelPage()
    {
        txtMessage.Text = string.Empty;
        columnRadio.SelectedKeys.Clear();

        loadValuesFromDB();
        enabledPage(false);
    }

    /// <summary>
    /// true means edit mode: grid writable, Save and Cancel on, Edit off. false gives the exact
    /// opposite state.
    /// </summary>
    private void enabledPage(bool enabled)
    {
        gGridPrintersList.ReadOnly = !enabled;
        tlbPage.SetButtonEnabled(ToolbarButtonType.SavePage, enabled);
        tlbPage.SetButtonEnabled(ToolbarButtonType.CancelPage, enabled);
        tlbPage.SetButtonEnabled(ToolbarButtonType.EditRecord, !enabled);
    }

    /// <summary>
    /// CssClass and ForeColor are both reset so that the style from an earlier error does not carry
    /// over to an information message.
    /// </summary>
    private void writeInfoMessageToUser(string theMessage)
    {
        lblMessageToUser.ForeColor = System.Drawing.Color.Black;
        lblMessageToUser.CssClass = string.Empty;
        lblMessageToUser.Text = theMessage;
    }

    /// <summary>
    /// Sets only the CSS class and text. ForeColor keeps whatever value it already had.
    /// </summary>
    private void writeErrorMessageToUser(string theMessage)
    {
        
        lblMessageToUser.CssClass = @"fbackerrors";
        lblMessageToUser.Text = theMessage;
    }

    #endregion

    #region page event handling

    /// <summary>
    /// The handler is attached on every request because ButtonClick must have a subscriber during
    /// the postback for the toolbar event to reach tlbPage_ButtonClick.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        tlbPage.ButtonClick += new ButtonClickEventHandler(tlbPage_ButtonClick);

        ComputerManager computerManager = new ComputerManager(SessionHelper.CultureCode);
        Converter<PrinterInfo, object> conv = new Converter<PrinterInfo, object>(itemToObject);

        List<object> theList = computerManager.InstalledPrinters.ListReadFromSystem.ConvertAll<object>(conv);

        gGridPrintersList.ObjectList = theList;

        if (!Page.IsPostBack)
        {
            loadValuesFromDB();
            enabledPage(false);
        }
        else
        {
            // On postback the selection comes from the posted form and is not reloaded from the
            // database, so a choice made in edit mode is still there when Save is clicked.
            columnRadio.ReadFromPost = true;
            gGridPrintersList.LoadRenderingStructure();
        }

        // Page_Load runs before control event handlers, so clearing lblMessageToUser in SetLabels
        // removes the previous request's message but not one written by this request's click
        // handler.
        SetLabels();
        SetImages();
    }

    protected override void SetLabels()
    {
        string cultureCode = base.SessionHelper.CultureCode;

        gridPrintersTitle.Text = DictionaryFacade.GetDictionaryItem(cultureCode, BaseCodeItem.BaseCode_Web, 29);
        testBoxTitle.Text = DictionaryFacade.GetDictionaryItem(cultureCode, BaseCodeItem.BaseCode_Web, 1101);
        lblMessage.Text = DictionaryFacade.GetDictionaryItem(cultureCode, BaseCodeItem.BaseCode_Web, 574);
        btnSendMessage.Text = DictionaryFacade.GetDictionaryItem(cultureCode, BaseCodeItem.BaseCode_Web, 1103);
        lblMessageToUser.Text = string.Empty;

        columnPort.HeaderText = DictionaryFacade.GetDictionaryItem(base.SessionHelper.CultureCode, BaseCodeItem.BaseCode_Web, 288);
        columnPrinterName.HeaderText = DictionaryFacade.GetDictionaryItem(cultureCode, BaseCodeItem.BaseCode_Generic, 78);
        gGridPrintersList.EmptyDataMessage = DictionaryFacade.GetDictionaryItem(base.SessionHelper.CultureCode, BaseCodeItem.BaseCode_Web, 560);
    }

    protected override void SetImages()
    {
    }

    protected override void SetTitle()
    {
        PageTitle1.AddLevel(DictionaryFacade.GetDictionaryItem(base.SessionHelper.CultureCode, BaseCodeItem.BaseCode_Web, 1040));
        PageTitle1.AddLevel(DictionaryFacade.GetDictionaryItem(base.SessionHelper.CultureCode, BaseCodeItem.BaseCode_Web, 29));
    }
    /// <summary>
    /// Unforced variant: the test panel state depends only on whether the database returns a stored
    /// printer.
    /// </summary>
    private void manageTestPanelEnableStatus()
    {
        manageTestPanelEnableStatus(false, false);
    }

    /// <summary>
    /// With forceValue true, value is applied to both the button and the text box. Otherwise value
    /// is ignored and the database is queried.
    /// </summary>
    private void manageTestPanelEnableStatus(bool forceValue, bool value)
    {
        if (forceValue)
        {
            // apply forced value
            btnSendMessage.Enabled = value;
            txtMessage.Enabled = value;
        }
        else
        {
            // checks if has printer at DB to enable/disable controls
            ComputerManager computerManager = new ComputerManager(SessionHelper.CultureCode);
            PrinterInfo theSelectedPrinter = computerManager.InstalledPrinters.GetSelectedPrinterFromDB();

            btnSendMessage.Enabled = theSelectedPrinter != null;
            txtMessage.Enabled = btnSendMessage.Enabled;
        }
    }
    #endregion

    /// <summary>
    /// Unknown button types do nothing except write an Info-level trace entry.
    /// </summary>
    protected void tlbPage_ButtonClick(object sender, ToolbarEventArgs fea)
    {
        switch (fea.ToolbarButtonType)
        {
            case ToolbarButtonType.SavePage:
                savePage();
                break;
            case ToolbarButtonType.CancelPage:
                cancelPage();
                break;
            case ToolbarButtonType.EditRecord:
                editPage();
                break;
            default:
                Tracer.Trace(TraceLevel.Info, this, string.Format(".tlbPage_ButtonClick(Object, ToolbarEventArgs) - An unhandled ToolbarButtonType ({0}) was provided.", fea.ToolbarButtonType.ToString()));
                break;
        }
    
    }
    /// <summary>
    /// The finally block runs on every path, including the early return when no printer is stored.
    /// Each path ends in view mode with the stored selection reloaded.
    /// </summary>
    protected void btnSendMessage_Click(object sender, EventArgs e)
    {
        // use only the object found in DB
        try
        {
            ComputerManager computerManager = new ComputerManager(SessionHelper.CultureCode);
            PrinterInfo theSelectedPrinter = computerManager.InstalledPrinters.GetSelectedPrinterFromDB();

            if (theSelectedPrinter == null)
            {
                writeErrorMessageToUser(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, BaseCodeItem.BaseCode_Web, 1165));
                return;
            }

            // Text made only of whitespace counts as empty and gets an error instead of being
            // printed.
            if (txtMessage.Text.Trim() != string.Empty)
            {
                // PrintDocument.Print raises PrintPage for each page before it returns, so
                // pDoc_PrintPage draws the text and sets the success message during this call. The
                // printer name comes from the database record.
                try
                {
                    //Perform the print

                    // create an instance to the PrinterDocument
                    System.Drawing.Printing.PrintDocument pDoc = new System.Drawing.Printing.PrintDocument();

                    // register the print page event
                    pDoc.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(pDoc_PrintPage);

                    // assign a printter setting object
                    System.Drawing.Printing.PrinterSettings pSettings = new System.Drawing.Printing.PrinterSettings();

                    // change the printter name to the selected at the DB
                    pSettings.PrinterName = theSelectedPrinter.Name;

                    // assign the printer settings
                    pDoc.PrinterSettings = pSettings;

                    // and print
                    pDoc.Print();
                }
                catch (Exception ex)
                {

                    string msg = string.Empty;

                    // This test is an exact type check, so subclasses of ServiceProxyException are
                    // excluded. It also needs a case-insensitive message match to pick the
                    // dedicated dictionary entry. Any other failure shows a generic dictionary
                    // prefix followed by the exception message.
                    if ((ex.GetType() == typeof(ServiceProxyException)) &&
                        ex.Message.Equals("The given key was not present in the dictionary.", StringComparison.InvariantCultureIgnoreCase))
                    {
                        msg = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, BaseCodeItem.BaseCode_Web, 1283);
                    }
                    else
                    {
                        msg = string.Format("{0} {1}",
                                            DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, BaseCodeItem.BaseCode_Web, 1282),
                                            ex.Message);
                    }

                    writeErrorMessageToUser(msg);
                }
            }
            else
            {
                writeErrorMessageToUser(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, BaseCodeItem.BaseCode_Web, 1146));
            }
        }
        finally
        {
            loadValuesFromDB();
            enabledPage(false);
        }
    }

    /// <summary>
    /// Draws the whole text box content once at the page origin (0,0) in 9-point Verdana.
    /// HasMorePages is left false, so exactly one page is printed.
    /// </summary>
    protected void pDoc_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
    {
        // e is Graphics object to draw inside //PrintPageEventArgs
        // Drawing the text in the document. see DrawString http://msdn.microsoft.com/en-us/library/10cx9bx3.aspx
        e.Graphics.DrawString(txtMessage.Text, new System.Drawing.Font("Verdana", 9), System.Drawing.Brushes.Black, 0, 0);

        // The success message is written only after the page has been drawn, so it appears only
        // when printing reached this point.
        writeInfoMessageToUser(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, BaseCodeItem.BaseCode_Web, 841));
    }
}
}
