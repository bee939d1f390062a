<%@ Page Language="C#" MasterPageFile="~/WorkingArea.master" Inherits="Ixvoto.Presentation.Web.HistoricalChart_03" %>
<%@ Register TagPrefix="uc" TagName="PageTitle" Src="~/UC/PageTitle.ascx" %>
<%@ Register TagPrefix="uc" TagName="ToolBar" Src="~/UC/ToolBar.ascx" %>
<%@ Register TagPrefix="uc" TagName="Chart" Src="~/UC/Chart.ascx" %>
<asp:Content ContentPlaceHolderID="PageTitleArea" runat="server">
    <uc:PageTitle ID="PageTitle1" runat="server" />
</asp:Content>
<asp:Content ContentPlaceHolderID="ToolbarArea" runat="server">
    <uc:ToolBar ID="ToolBar1" runat="server" BackVisible="true" ChartCommandsVisible="true" />
</asp:Content>
<asp:Content ContentPlaceHolderID="ContentArea" runat="server">
    <p><asp:Label ID="lblCurrentSelection" runat="server" />:
        <asp:Label ID="lblFrom" runat="server" /> <asp:Label ID="lblDateFrom" runat="server" />
        <asp:Label ID="lblTo" runat="server" /> <asp:Label ID="lblDateTo" runat="server" /></p>
    <p><asp:Label ID="lblPlantCfg" runat="server" />: <asp:Label ID="lblPlantCfgValue" runat="server" /></p>
    <uc:Chart ID="chart" runat="server" />
</asp:Content>
