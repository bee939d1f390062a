<%@ Page Language="C#" MasterPageFile="~/WorkingArea.master" Inherits="Ixvoto.Presentation.Web.Settings.AlarmTimeframes" %>
<%@ Register TagPrefix="uc" TagName="PageTitle" Src="~/UC/PageTitle.ascx" %>
<%@ Register TagPrefix="uc" TagName="ToolBar" Src="~/UC/ToolBar.ascx" %>
<%@ Register TagPrefix="uc" TagName="GeneralMessage" Src="~/UC/GeneralMessage.ascx" %>
<%@ Register TagPrefix="uc" TagName="GenericClientServerConnector" Src="~/UC/GenericClientServerConnector.ascx" %>
<%@ Register TagPrefix="uc" TagName="SubtabMenuAlarms" Src="~/UC/SubtabMenuAlarms.ascx" %>
<%@ Register TagPrefix="wde" Namespace="Ixvoto.Presentation.Web.UC" Assembly="Ixvoto.Renvora.Presentation.Web" %>
<asp:Content ContentPlaceHolderID="PageTitleArea" runat="server">
    <uc:PageTitle ID="PageTitle1" runat="server" />
</asp:Content>
<asp:Content ContentPlaceHolderID="SubtabsArea" runat="server">
    <uc:SubtabMenuAlarms ID="SubtabMenuAlarms1" runat="server" />
</asp:Content>
<asp:Content ContentPlaceHolderID="ToolbarArea" runat="server">
    <uc:ToolBar ID="ToolBar1" runat="server" RecordEditCommandsVisible="true" PageEditCommandsVisible="true" />
</asp:Content>
<asp:Content ContentPlaceHolderID="ContentArea" runat="server">
    <uc:GeneralMessage ID="genMessage" runat="server" />
    <h2 id="AlarmsTimingListTitle" runat="server"></h2>
    <wde:GenericGrid ID="gGridAlarmsTiming" runat="server" IsList="true">
        <wde:GenericContainer ID="GenericContainer1" runat="server" ShowHeader="true">
            <wde:GenericText ID="colTimeFrameName" runat="server" FieldName="Description" Selectable="true" />
        </wde:GenericContainer>
    </wde:GenericGrid>
    <uc:GenericClientServerConnector ID="gcsConnector" runat="server" />
    <h2 id="AlarmsTimingDetailTitle" runat="server"></h2>
    <asp:Literal ID="alarmsTimingDatailsNameTexBox" runat="server" />
    <asp:Literal ID="alarmsTimingDatailsHoursFromTo" runat="server" />
    <asp:Literal ID="alarmsTimingDetailsDaysOfWeek" runat="server" />
    <asp:Literal ID="alarmsTimingDetailsDaysOfYear" runat="server" />
</asp:Content>
