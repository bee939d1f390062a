/*
 * Renders a one-row table with an image cell and a text cell, and can wrap each in a link. Each
 * property setter stores its value and builds an HTML fragment, such as the img tag, the label
 * span, or the class and target attributes. Page_PreRender then joins these fragments into the
 * literal and label controls. Only LinkUrl and the label ids are kept in ViewState; the other
 * values last only for the current request.
 */
using System;
using System.Web.UI.WebControls;
using Ixvoto.Presentation.Web.Common;

/// <summary>
/// Summary description for SmartElement
/// </summary>
public partial class SySmartElement : System.Web.UI.UserControl
{
    private string _divCssClass = string.Empty;

    private string _lnkUrl = string.Empty;
    private string _txtLabel = string.Empty;
    private string _txtDesc = string.Empty;
    private string _lnkTarget = string.Empty;
    private string _divId;

    #region Load Label Properties
    /// <summary>
    /// Carica le Label Localizzate a seconda del Modulo
    /// </summary>
    public int LabelModule
    {
        // Stored in ViewState under a key suffixed with the control ID, so several instances on
        // one page keep separate values.
        set { ViewState["ilbLabelModule" + ID] = value; }
    }

    /// <summary>
    /// Carica le Label Localizzate a seconda dell'Entry
    /// </summary>
    public int LabelEntry
    {
        set { ViewState["ilbLabelEntry" + ID] = value; }
    }
    #endregion

    private string _imgUrl;
    
    #region Temporaneo
    private string _tmpTarget;
    private string _tmpCssClass;
    
    private string _tmpImgUrl;
    private string _tmpTxtLabel;
    private string _tmpTxtDesc;
    #endregion

    #region Getter/Setter
    /// <summary>
    /// The getter returns the built img tag, not the URL that was set.
    /// </summary>
    public string ImageURL
    {
        get { return _tmpImgUrl; }
        set
        {
            _imgUrl = value;

            _tmpImgUrl = string.Format("<img alt=\"\" src=\"{0}\"/>", _imgUrl);
        }
    }

    public string LinkUrl
    {
        // Kept in ViewState under a key suffixed with the control ID, so it survives postbacks,
        // unlike the other properties.
        get { return (string) ViewState["linkUrl" + ID]; }
        set { 
            _lnkUrl = value;

            ViewState["linkUrl" + ID] = _lnkUrl;
        }
    }
    
    public string TxtLabel
    {
        get { return _tmpTxtLabel; }
        set
        {
            _txtLabel = value;

            _tmpTxtLabel = string.Format("<span>{0}:</span>", _txtLabel);
        }
    }
    
    public string TxtDesc
    {
        get { return _tmpTxtDesc; }
        // The wrapper is chosen from LinkUrl at the moment of setting, so LinkUrl must be assigned
        // first to get <p>; otherwise the text is wrapped in <blockquote>.
        set
        {
            _txtDesc = value;

            if (!string.IsNullOrEmpty(LinkUrl))
            {
                _tmpTxtDesc = string.Format("<p>{0}</p>", _txtDesc);
            }
            else
            {
                _tmpTxtDesc = string.Format("<blockquote>{0}</blockquote>", _txtDesc);
            }
        }
    }
    
    public string DivId 
    {
        get {return _divId; }
        set { _divId = value; }
    }
    
    public string DivCssClass 
    {
        get { return _divCssClass; }
        set { _divCssClass = value; }
    }
    
    /// <summary>
    /// Also overwrites DivCssClass with the same value; the getter returns the class="..."
    /// attribute text, or an empty string.
    /// </summary>
    public string ObjCssClass 
    {
        get { return _tmpCssClass; }
        set { 
            _divCssClass = value;

            _tmpCssClass = !string.IsNullOrEmpty(_divCssClass) ? @"class=""" + _divCssClass + @"""" : string.Empty; 
        }
    }

    public string Target
    {
        get { return _tmpTarget; }
        set
        {
            _lnkTarget = value;

            if (!string.IsNullOrEmpty(_lnkTarget))
            {
                _tmpTarget = @"target=""" + _lnkTarget + @"""";
            }
            else
            {
                _tmpTarget = string.Empty;
            }
        }
    }
    #endregion

    protected void Page_PreRender(object sender, EventArgs e)
    {
        if (!Visible) return;

        litDivOpen.Text = string.Format("<table id=\"{0}\" class=\"{1}\" cellspacing=\"0\" cellpadding=\"0\"><tr>", DivId, DivCssClass);

        litImg.Text = !string.IsNullOrEmpty(LinkUrl) ?
                        string.Format("<td class=\"imgstatus\"><a href=\"{0}\" {2}>{1}</a></td>", LinkUrl, ImageURL, Target) : 
                            string.Format("<td class=\"imgstatus\">{0}</td>", ImageURL);
       
        // Visibility tests the built fragments: an unset TxtLabel is null and hides the label, but
        // a TxtLabel set to "" still yields "<span>:</span>" and stays visible.
        lblInfo.Visible = !string.IsNullOrEmpty(TxtLabel);
        litDes.Visible = !string.IsNullOrEmpty(TxtDesc);

        // The text cell is split across two controls. When both are visible, lblInfo opens the td
        // and litDes closes it; with a label only, lblInfo opens and closes it; with a description
        // only, litDes does both.
        lblInfo.Text = "<td class=\"txtstatus\">";
        lblInfo.Text += TxtLabel;
       
        lblInfo.Text += (litDes.Visible)? "" : "</td>";

        litDes.Text = (lblInfo.Visible) ? "" : "<td class=\"txtstatus\">";
        litDes.Text += !string.IsNullOrEmpty(LinkUrl) ? 
            string.Format("<a href=\"{0}\" {2}>{1}</a>", LinkUrl, TxtDesc, Target) : TxtDesc;

        litDes.Text += "</td>";

        litDivClose.Text = @"</tr></table>";
    }
}
