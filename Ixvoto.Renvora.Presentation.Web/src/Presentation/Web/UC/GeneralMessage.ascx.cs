using System;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Ixvoto.Presentation.Web.UC
{
    /// <summary>
    /// A message box of the working area; its type picks the style. An empty text renders nothing.
    /// </summary>
    public class GeneralMessage : UserControl
    {
        protected Literal litMessage;

        private string _text = string.Empty;
        private GeneralMessageType _type = GeneralMessageType.Info;

        public string Text
        {
            get { return _text; }
            set { _text = value; }
        }

        public GeneralMessageType Type
        {
            get { return _type; }
            set { _type = value; }
        }

        protected void Page_PreRender(object sender, EventArgs e)
        {
            litMessage.Text = string.IsNullOrEmpty(_text) ? string.Empty
                : string.Format("<div class=\"genmessage {0}\"><p>{1}</p></div>", _type.ToString().ToLowerInvariant(), _text);
        }
    }
}
