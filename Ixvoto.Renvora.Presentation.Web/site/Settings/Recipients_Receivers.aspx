<%@ Page Language="C#" MasterPageFile="~/WorkingArea.master" Inherits="Ixvoto.Presentation.Web.Settings.Recipients_Receivers" %>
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
    <h2 id="ReceiversListTitle" runat="server"></h2>
    <wde:GenericGrid ID="gGridReceivers" runat="server" IsList="true">
        <wde:GenericContainer ID="cntReceivers" runat="server" ShowHeader="true">
            <wde:GenericText ID="colReceiverName" runat="server" FieldName="Name" Selectable="true" />
            <wde:GenericText ID="colReceiverDescription" runat="server" FieldName="Description" />
        </wde:GenericContainer>
    </wde:GenericGrid>
    <uc:GenericClientServerConnector ID="gcsConnector" runat="server" />
    <h2 id="ReceiverDetailsTitle" runat="server"></h2>
    <wde:GenericGrid ID="gGridReceiversDetails" runat="server">
        <wde:GenericContainer ID="GenericContainer1" runat="server">
            <wde:GenericText ID="lblName" runat="server" />
            <wde:GenericTextBox ID="recName" runat="server" />
        </wde:GenericContainer>
        <wde:GenericContainer ID="GenericContainer2" runat="server">
            <wde:GenericText ID="lblDescription" runat="server" />
            <wde:GenericTextArea ID="recDescription" runat="server" />
        </wde:GenericContainer>
    </wde:GenericGrid>
</asp:Content>
