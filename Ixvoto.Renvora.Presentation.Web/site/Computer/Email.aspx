<%@ Page Language="C#" MasterPageFile="~/WorkingArea.master" Inherits="Ixvoto.Presentation.Web.Email" %>
<%@ Register TagPrefix="uc" TagName="PageTitle" Src="~/UC/PageTitle.ascx" %>
<%@ Register TagPrefix="uc" TagName="ToolBar" Src="~/UC/ToolBar.ascx" %>
<%@ Register TagPrefix="wde" Namespace="Ixvoto.Presentation.Web.UC" Assembly="Ixvoto.Renvora.Presentation.Web" %>
<asp:Content ContentPlaceHolderID="PageTitleArea" runat="server">
    <uc:PageTitle ID="PageTitle1" runat="server" />
</asp:Content>
<asp:Content ContentPlaceHolderID="ToolbarArea" runat="server">
    <uc:ToolBar ID="tlbPage" runat="server" PageEditCommandsVisible="true" />
</asp:Content>
<asp:Content ContentPlaceHolderID="ContentArea" runat="server">
    <h2><asp:Literal ID="litConnConfiguration" runat="server" /></h2>
    <p><asp:Literal ID="litConnectionName" runat="server" /> <input type="text" id="txtConnName" runat="server" /></p>
    <p><asp:Literal ID="litUsername" runat="server" /> <input type="text" id="txtUsername" runat="server" /></p>
    <p><asp:Literal ID="litPassword" runat="server" /> <input type="password" id="txtPassword" runat="server" /></p>
    <h2><asp:Literal ID="litOutEmailConf" runat="server" /></h2>
    <p><asp:Literal ID="litSenderEmailAddr" runat="server" /> <input type="text" id="txtSenderEmail" runat="server" /></p>
    <p><asp:Literal ID="litOutEmailServer" runat="server" /> <input type="text" id="txtSmtpServer" runat="server" /></p>
    <p><input type="checkbox" id="chkSmtpServerAuthentication" runat="server" /></p>
    <p><asp:Literal ID="litAuthUsername" runat="server" /> <input type="text" id="txtAuthUsername" runat="server" /></p>
    <p><asp:Literal ID="litAuthPassword" runat="server" /> <input type="password" id="txtAuthPassword" runat="server" /></p>
    <h2><asp:Literal ID="litCommTestUtility" runat="server" /></h2>
    <p><asp:Literal ID="litAddress" runat="server" /> <input type="text" id="txtAddress" runat="server" /></p>
    <p><asp:Literal ID="litMessage" runat="server" /> <textarea id="txtMessage" runat="server"></textarea></p>
    <asp:Button ID="btnSendMessage" runat="server" OnClick="btnSendMessage_Click" />
    <asp:Label ID="lblMessageToUser" runat="server" />
</asp:Content>
