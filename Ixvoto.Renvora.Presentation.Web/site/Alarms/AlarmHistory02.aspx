<%@ Page Language="C#" MasterPageFile="~/WorkingArea.master" Inherits="Ixvoto.Presentation.Web.AlarmHistory02" %>
<%@ Register TagPrefix="uc" TagName="PageTitle" Src="~/UC/PageTitle.ascx" %>
<%@ Register TagPrefix="uc" TagName="ToolBar" Src="~/UC/ToolBar.ascx" %>
<asp:Content ContentPlaceHolderID="PageTitleArea" runat="server">
    <uc:PageTitle ID="PageTitle1" runat="server" />
</asp:Content>
<asp:Content ContentPlaceHolderID="ToolbarArea" runat="server">
    <uc:ToolBar ID="ToolBar1" runat="server" BackVisible="true" />
</asp:Content>
<asp:Content ContentPlaceHolderID="FilterArea" runat="server">
    <p>
        <asp:Label ID="lblFrom" runat="server" /> <asp:Label ID="lblDateFrom" runat="server" />
        <asp:Label ID="lblTo" runat="server" /> <asp:Label ID="lblDateTo" runat="server" />
        <asp:Label ID="lblPlantCfg" runat="server" /> <asp:Label ID="lblPlantCfgValue" runat="server" />
    </p>
</asp:Content>
<asp:Content ContentPlaceHolderID="ContentArea" runat="server">
    <asp:GridView ID="grdAlarms" runat="server" AutoGenerateColumns="false" OnRowDataBound="grdAlarms_RowDataBound">
        <Columns>
            <asp:BoundField DataField="InstrumentName" />
            <asp:BoundField DataField="AlarmName" />
            <asp:BoundField DataField="BeginTimeStamp" />
            <asp:BoundField DataField="AckTimeStamp" />
            <asp:BoundField DataField="EndTimeStamp" />
        </Columns>
    </asp:GridView>
</asp:Content>
