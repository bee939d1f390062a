using Ixvoto.Presentation.Web.Common;
using Ixvoto.Presentation.Web.UC;

namespace Ixvoto.Presentation.Web
{
    public partial class Email
    {
        protected ToolBar tlbPage;
        protected global::System.Web.UI.WebControls.Literal litConnConfiguration;
        protected global::System.Web.UI.WebControls.Literal litConnectionName;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtConnName;
        protected global::System.Web.UI.WebControls.Literal litUsername;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtUsername;
        protected global::System.Web.UI.WebControls.Literal litPassword;
        protected global::System.Web.UI.HtmlControls.HtmlInputPassword txtPassword;
        protected global::System.Web.UI.WebControls.Literal litOutEmailConf;
        protected global::System.Web.UI.WebControls.Literal litSenderEmailAddr;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtSenderEmail;
        protected global::System.Web.UI.WebControls.Literal litOutEmailServer;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtSmtpServer;
        protected global::System.Web.UI.HtmlControls.HtmlInputCheckBox chkSmtpServerAuthentication;
        protected global::System.Web.UI.WebControls.Literal litAuthUsername;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtAuthUsername;
        protected global::System.Web.UI.WebControls.Literal litAuthPassword;
        protected global::System.Web.UI.HtmlControls.HtmlInputPassword txtAuthPassword;
        protected global::System.Web.UI.WebControls.Literal litCommTestUtility;
        protected global::System.Web.UI.WebControls.Literal litAddress;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtAddress;
        protected global::System.Web.UI.WebControls.Literal litMessage;
        protected global::System.Web.UI.HtmlControls.HtmlTextArea txtMessage;
        protected global::System.Web.UI.WebControls.Button btnSendMessage;
        protected global::System.Web.UI.WebControls.Label lblMessageToUser;
        protected global::Ixvoto.Presentation.Web.UC.PageTitle PageTitle1;
    }
}
