<%@ Page Language="C#" MasterPageFile="~/WorkingArea.master" Inherits="Ixvoto.Renvora.Presentation.Web.RealTimeChart" %>
<%@ Register TagPrefix="uc" TagName="PageTitle" Src="~/UC/PageTitle.ascx" %>
<%@ Register TagPrefix="uc" TagName="PlantView" Src="~/UC/UC_PlantView.ascx" %>
<%@ Register TagPrefix="uc" TagName="Chart" Src="~/UC/Chart.ascx" %>
<asp:Content ContentPlaceHolderID="PageTitleArea" runat="server">
    <uc:PageTitle ID="PageTitle1" runat="server" />
</asp:Content>
<asp:Content ContentPlaceHolderID="FilterArea" runat="server">
    <p><asp:Label ID="lblProfile" runat="server" /> <asp:DropDownList ID="ddlProfile" runat="server" AutoPostBack="true" /></p>
    <h3><asp:Label ID="lblLegenda" runat="server" /></h3>
    <uc:PlantView ID="PlantView1" runat="server" IsRealTime="true" OnUnload="PlantView1_Unload" />
</asp:Content>
<asp:Content ContentPlaceHolderID="ContentArea" runat="server">
    <asp:Panel ID="pnlRealTimeChart" runat="server">
        <uc:Chart ID="chart" runat="server" />
    </asp:Panel>
</asp:Content>
