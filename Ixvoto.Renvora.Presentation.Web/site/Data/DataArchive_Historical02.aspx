<%@ Page Language="C#" MasterPageFile="~/WorkingArea.master" Inherits="Ixvoto.Renvora.Presentation.Web.DataArchive_Historical02" %>
<%@ Register TagPrefix="uc" TagName="PageTitle" Src="~/UC/PageTitle.ascx" %>
<%@ Register TagPrefix="uc" TagName="ToolBar" Src="~/UC/ToolBar.ascx" %>
<%@ Register TagPrefix="uc" TagName="SubtabMenuDataArchive" Src="~/UC/SubtabMenuDataArchive.ascx" %>
<%@ Register TagPrefix="uc" TagName="PlantView" Src="~/UC/UC_DataArchive_PlantView.ascx" %>
<asp:Content ContentPlaceHolderID="PageTitleArea" runat="server">
    <uc:PageTitle ID="PageTitle1" runat="server" />
</asp:Content>
<asp:Content ContentPlaceHolderID="SubtabsArea" runat="server">
    <uc:SubtabMenuDataArchive ID="SubtabMenuDataArchive1" runat="server" />
</asp:Content>
<asp:Content ContentPlaceHolderID="ToolbarArea" runat="server">
    <uc:ToolBar ID="ToolBar1" runat="server" BackVisible="true" NextVisible="true" />
</asp:Content>
<asp:Content ContentPlaceHolderID="ContentArea" runat="server">
    <p><asp:Label ID="profile" runat="server" />: <asp:Label ID="profileName" runat="server" /></p>
    <p><asp:Label ID="scope" runat="server" />: <asp:Label ID="lblScopeValue" runat="server" /></p>
    <p><asp:Label ID="timeInterval" runat="server" />:
        <asp:Label ID="lblFrom" runat="server" /> <asp:Label ID="lblDateFrom" runat="server" />
        <asp:Label ID="lblTo" runat="server" /> <asp:Label ID="lblDateTo" runat="server" /></p>
    <p><asp:Label ID="lblPlantCfg" runat="server" />: <asp:Label ID="lblPlantCfgValue" runat="server" /></p>
    <p><asp:Label ID="lblDisplay" runat="server" />
        <asp:RadioButtonList ID="rdbDisplay" runat="server" AutoPostBack="true" OnSelectedIndexChanged="rdbDisplay_SelectedIndexChanged" /></p>
    <p><asp:Label ID="selectionError" runat="server" CssClass="error" /></p>
    <uc:PlantView ID="ucPlantView01" runat="server" CheckBoxVisible="true" />
</asp:Content>
