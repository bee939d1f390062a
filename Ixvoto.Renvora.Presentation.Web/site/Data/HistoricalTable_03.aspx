<%@ Page Language="C#" MasterPageFile="~/WorkingArea.master" Inherits="Ixvoto.Presentation.Web.HistoricalTable_03" %>
<%@ Register TagPrefix="uc" TagName="PageTitle" Src="~/UC/PageTitle.ascx" %>
<%@ Register TagPrefix="uc" TagName="ToolBar" Src="~/UC/ToolBar.ascx" %>
<%@ Register TagPrefix="uc" TagName="ImageLinkButton" Src="~/UC/UC_ImageLinkButton.ascx" %>
<asp:Content ContentPlaceHolderID="PageTitleArea" runat="server">
    <uc:PageTitle ID="PageTitle1" runat="server" />
</asp:Content>
<asp:Content ContentPlaceHolderID="ToolbarArea" runat="server">
    <uc:ToolBar ID="ToolBar1" runat="server" BackVisible="true" />
</asp:Content>
<asp:Content ContentPlaceHolderID="FilterArea" runat="server">
    <p>
        <asp:Label ID="lblProfile" runat="server" /> <asp:TextBox ID="profileName" runat="server" />
        <uc:ImageLinkButton ID="saveProfile" runat="server" OnClick="SaveProfile_Click" />
    </p>
    <p>
        <asp:Label ID="lblCurrentSelection" runat="server" />
        <asp:Label ID="lblFrom" runat="server" /> <asp:Label ID="lblDateFrom" runat="server" />
        <asp:Label ID="lblTo" runat="server" /> <asp:Label ID="lblDateTo" runat="server" />
        <asp:Label ID="lblPlantCfg" runat="server" /> <asp:Label ID="lblPlantCfgValue" runat="server" />
    </p>
</asp:Content>
<asp:Content ContentPlaceHolderID="ContentArea" runat="server">
    <asp:Panel ID="Panel02" runat="server" ScrollBars="Auto">
        <asp:Literal ID="litHeaderTable" runat="server" />
    </asp:Panel>
</asp:Content>
