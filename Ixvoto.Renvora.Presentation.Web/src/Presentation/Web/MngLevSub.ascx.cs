using System;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Ixvoto.Presentation.Web
{
    /// <summary>
    /// An entry of the main menu: an image and a text linking to a page. A hidden entry renders
    /// nothing.
    /// </summary>
    public class MngLevSub : UserControl
    {
        protected Literal litMngLevSub;

        private string _text = string.Empty;
        private string _imageUrl = string.Empty;
        private string _linkUrl = string.Empty;

        /// <summary>
        /// Sets the text, image and target page of the entry.
        /// </summary>
        public void SetAttributes(string text, string imageUrl, string linkUrl)
        {
            _text = text;
            _imageUrl = imageUrl;
            _linkUrl = linkUrl;
        }

        protected void Page_PreRender(object sender, EventArgs e)
        {
            litMngLevSub.Text = string.Format("<li class=\"mnglevsub\"><a href=\"{0}\"><img alt=\"\" src=\"{1}\"/><span>{2}</span></a></li>", _linkUrl, _imageUrl, _text);
        }
    }
}
