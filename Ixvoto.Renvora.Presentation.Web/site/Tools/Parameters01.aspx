<%@ Page Language="C#" MasterPageFile="~/WorkingArea.master" Inherits="Ixvoto.Presentation.Web.Parameters01" %>
<%@ Register TagPrefix="uc" TagName="PageTitle" Src="~/UC/PageTitle.ascx" %>
<%@ Register TagPrefix="uc" TagName="ToolBar" Src="~/UC/ToolBar.ascx" %>
<%@ Register TagPrefix="uc" TagName="GeneralMessage" Src="~/UC/GeneralMessage.ascx" %>
<asp:Content ContentPlaceHolderID="PageTitleArea" runat="server">
    <uc:PageTitle ID="PageTitle1" runat="server" />
</asp:Content>
<asp:Content ContentPlaceHolderID="ToolbarArea" runat="server">
    <uc:ToolBar ID="ToolBar1" runat="server" NextVisible="true" />
</asp:Content>
<asp:Content ContentPlaceHolderID="ContentArea" runat="server">
    <uc:GeneralMessage ID="GeneralMessage1" runat="server" />
    <p><asp:Label ID="lblNetwork" runat="server" /> <asp:DropDownList ID="lstNetworks" runat="server" AutoPostBack="true" OnSelectedIndexChanged="lstNetworks_SelectedIndexChanged" /></p>
    <p><asp:Label ID="lblDevice" runat="server" /> <asp:DropDownList ID="lstDevices" runat="server" /></p>
</asp:Content>
