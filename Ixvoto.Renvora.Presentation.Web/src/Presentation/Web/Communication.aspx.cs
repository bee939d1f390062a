/*
 * Shows the computer's connected interfaces in a grid, with column headings and the title taken
 * from the dictionary for the session culture. Page_Load runs on every request: it builds a
 * ComputerManager for that culture, copies the ConnectedInterfaces list into a List<object> the
 * grid can take, assigns it to the grid, and then sets the labels.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI.WebControls;

using Ixvoto.Renvora.Business;
using Ixvoto.Renvora.Common;
using Ixvoto.Dictionary;
using Ixvoto.Business;

namespace Ixvoto.Presentation.Web
{
public class Communication : Ixvoto.Presentation.Web.Common.WebPage
{
    protected Literal gridTitle;
    protected UC.GenericGrid gridPortsInfo;
    protected UC.GenericContainer portsInfo;
    protected UC.GenericText columnPort;
    protected UC.GenericText columnAddress;
    protected UC.GenericText columnConnectedDevice;
    protected UC.GenericText columnLicenseNumber;
    protected UC.GenericText columnStatusDescription;
    protected UC.PageTitle PageTitle1;

    #region aux methods

    /// <summary>
    /// Identity converter used by ConvertAll. It only changes the static type of each interface to
    /// object, so the result fits the grid's List&lt;object&gt; ObjectList.
    /// </summary>
    private object itemToObject(ComputerInterface theItem)
    {
        return theItem;
    }
    #endregion

    #region page event handling

    protected void Page_Load(object sender, EventArgs e)
    {
        ComputerManager computerManager = new ComputerManager(SessionHelper.CultureCode);
        Converter<ComputerInterface, object> conv = new Converter<ComputerInterface, object>(itemToObject);

        // ConvertAll returns a new list that holds the same interface objects. An empty interface
        // list gives an empty grid, which shows EmptyDataMessage.
        List<object> theList = computerManager.Interfaces.ConnectedInterfaces.ConvertAll<object>(conv);

        gridPortsInfo.ObjectList = theList;

        // Called with no IsPostBack check, so headings and messages are set again on every
        // request, postbacks included.
        SetLabels();
    }

    protected override void SetLabels()
    {
        gridTitle.Text = DictionaryFacade.GetDictionaryItem(base.SessionHelper.CultureCode, BaseCodeItem.BaseCode_Web, 1189);
        columnPort.HeaderText = DictionaryFacade.GetDictionaryItem(base.SessionHelper.CultureCode, BaseCodeItem.BaseCode_Web, 288);
        columnAddress.HeaderText = DictionaryFacade.GetDictionaryItem(base.SessionHelper.CultureCode, BaseCodeItem.BaseCode_Web, 176);
        columnConnectedDevice.HeaderText = DictionaryFacade.GetDictionaryItem(base.SessionHelper.CultureCode, BaseCodeItem.BaseCode_Web, 584);
        columnLicenseNumber.HeaderText = DictionaryFacade.GetDictionaryItem(base.SessionHelper.CultureCode, BaseCodeItem.BaseCode_Web, 982);
        columnStatusDescription.HeaderText = DictionaryFacade.GetDictionaryItem(base.SessionHelper.CultureCode, BaseCodeItem.BaseCode_Web, 1043);
        gridPortsInfo.EmptyDataMessage = DictionaryFacade.GetDictionaryItem(base.SessionHelper.CultureCode, BaseCodeItem.BaseCode_Web, 639);
    }

    protected override void SetImages()
    {
    }

    /// <summary>
    /// The second title level reuses the dictionary entry that SetLabels puts in the grid title.
    /// </summary>
    protected override void SetTitle()
    {
        PageTitle1.AddLevel(DictionaryFacade.GetDictionaryItem(base.SessionHelper.CultureCode, BaseCodeItem.BaseCode_Web, 1040));
        PageTitle1.AddLevel(DictionaryFacade.GetDictionaryItem(base.SessionHelper.CultureCode, BaseCodeItem.BaseCode_Web, 1189));
    }

    #endregion
}
}
