<%@ Page Language="C#" MasterPageFile="~/WorkingArea.master" Inherits="Ixvoto.Presentation.Web.Settings.Recipients_Availability" %>
<%@ Register TagPrefix="uc" TagName="PageTitle" Src="~/UC/PageTitle.ascx" %>
<%@ Register TagPrefix="uc" TagName="ToolBar" Src="~/UC/ToolBar.ascx" %>
<%@ Register TagPrefix="uc" TagName="GeneralMessage" Src="~/UC/GeneralMessage.ascx" %>
<%@ Register TagPrefix="uc" TagName="GenericClientServerConnector" Src="~/UC/GenericClientServerConnector.ascx" %>
<%@ Register TagPrefix="wde" Namespace="Ixvoto.Presentation.Web.UC" Assembly="Ixvoto.Renvora.Presentation.Web" %>
<%@ Register TagPrefix="uc" TagName="SubtabMenuRecipients" Src="~/UC/SubtabMenuRecipients.ascx" %>
<asp:Content ContentPlaceHolderID="PageTitleArea" runat="server">
    <uc:PageTitle ID="PageTitle1" runat="server" />
</asp:Content>
<asp:Content ContentPlaceHolderID="SubtabsArea" runat="server">
    <uc:SubtabMenuRecipients ID="SubtabMenuRecipients1" runat="server" />
</asp:Content>
<asp:Content ContentPlaceHolderID="ToolbarArea" runat="server">
    <uc:ToolBar ID="ToolBar1" runat="server" RecordEditCommandsVisible="true" PageEditCommandsVisible="true" />
</asp:Content>
<asp:Content ContentPlaceHolderID="ContentArea" runat="server">
    <uc:GeneralMessage ID="genMessage" runat="server" />
    <h2 id="AvailabilitiesListTitle" runat="server"></h2>
    <wde:GenericGrid ID="gGridAvailabilities" runat="server" IsList="true">
        <wde:GenericContainer ID="GenericContainer1" runat="server" ShowHeader="true">
            <wde:GenericText ID="colAvailabilityName" runat="server" FieldName="Description" Selectable="true" />
        </wde:GenericContainer>
    </wde:GenericGrid>
    <uc:GenericClientServerConnector ID="gcsConnector" runat="server" />
    <h2 id="AvailabilityDetailsTitle" runat="server"></h2>
    <table><tbody>
    <asp:Literal ID="availabilityDatailsNameTexBox" runat="server" />
    <asp:Literal ID="availabilityDatailsHoursFromTo" runat="server" />
    <asp:Literal ID="availabilityDetailsDaysOfWeek" runat="server" />
    <asp:Literal ID="availabilityDetailsDaysOfYear" runat="server" />
    </tbody></table>
</asp:Content>
