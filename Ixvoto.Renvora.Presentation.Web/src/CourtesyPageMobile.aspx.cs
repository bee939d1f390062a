using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using Ixvoto.Business.Interfaces;
using Ixvoto.Business;

using Ixvoto.Presentation.Common;
using Ixvoto.Presentation.Web.Common;

using Ixvoto.Trace;

using Ixvoto.UC.MessageControl;

/// <summary>
/// This page has no logic of its own. Its labels, images and title are left empty, and
/// MessageControl1 is filled only by its markup.
/// </summary>
public class CourtesyPageMobile : WebPage
{
    #region Controls

    protected UC_MessageControl MessageControl1;

    #endregion


    public CourtesyPageMobile()
    {
 
    }

    #region Event handlers

    /// <summary>
    /// Handles the Load event of the Page control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    protected void Page_Load(object sender, EventArgs e)
    {
    }

    protected override void SetLabels()
    {
    }
    protected override void SetImages()
    {
    }
    protected override void SetTitle()
    {
    }

    #endregion
}
