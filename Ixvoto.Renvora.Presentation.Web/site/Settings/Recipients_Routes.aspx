<%@ Page Language="C#" MasterPageFile="~/WorkingArea.master" Inherits="Ixvoto.Presentation.Web.Settings.Recipients_Routes" %>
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
    <h2 id="RoutesListTitle" runat="server"></h2>
    <wde:GenericGrid ID="gGridRoutes" runat="server" IsList="true">
        <wde:GenericContainer ID="RoutesListGroupedByRecipients" runat="server" ShowHeader="true">
            <wde:GenericText ID="lcolReceiverName" runat="server" FieldName="Name" />
            <wde:GenericText ID="lcolRoutes" runat="server" FieldName="Routes">
                <wde:GenericContainer ID="cntRoutes" runat="server">
                    <wde:GenericText ID="lcolRouterType" runat="server" FieldName="TypeDescription" />
                    <wde:GenericText ID="lcolAddress" runat="server" FieldName="Address" Selectable="true" />
                </wde:GenericContainer>
            </wde:GenericText>
        </wde:GenericContainer>
    </wde:GenericGrid>
    <uc:GenericClientServerConnector ID="gcsConnector" runat="server" />
    <h2 id="routeDetailsTitle" runat="server"></h2>
    <wde:GenericGrid ID="gGridRouteDetail" runat="server">
        <wde:GenericContainer ID="GenericContainer2" runat="server">
            <wde:GenericCheckBox ID="decEnabled" runat="server" />
        </wde:GenericContainer>
        <wde:GenericContainer ID="GenericContainer3" runat="server">
            <wde:GenericText ID="detReceiver" runat="server" />
            <wde:GenericSelect ID="decReceiver" runat="server" AddFirstRow="true" PropertyKey="ID" PropertyToDisplay="Name" />
        </wde:GenericContainer>
        <wde:GenericContainer ID="GenericContainer4" runat="server">
            <wde:GenericText ID="detRouteType" runat="server" />
            <wde:GenericSelect ID="decRouteType" runat="server" AddFirstRow="true" PropertyKey="ID" PropertyToDisplay="Description" />
        </wde:GenericContainer>
        <wde:GenericContainer ID="GenericContainer5" runat="server">
            <wde:GenericText ID="detAddress" runat="server" />
            <wde:GenericTextBox ID="decAddress" runat="server" />
        </wde:GenericContainer>
        <wde:GenericContainer ID="GenericContainer6" runat="server">
            <wde:GenericText ID="detDescription" runat="server" />
            <wde:GenericTextArea ID="decDescription" runat="server" />
        </wde:GenericContainer>
    </wde:GenericGrid>
    <h2 id="routeAvailabilityTitle" runat="server"></h2>
    <table><tbody><asp:Literal ID="routeAvailbilityContent" runat="server" /></tbody></table>
</asp:Content>
