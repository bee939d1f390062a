<%@ Page Language="C#" MasterPageFile="~/WorkingArea.master" Inherits="Ixvoto.Presentation.Web.Settings.Accounts_Groups" %>
<%@ Register TagPrefix="uc" TagName="PageTitle" Src="~/UC/PageTitle.ascx" %>
<%@ Register TagPrefix="uc" TagName="ToolBar" Src="~/UC/ToolBar.ascx" %>
<%@ Register TagPrefix="wde" Namespace="Ixvoto.Presentation.Web.UC" Assembly="Ixvoto.Renvora.Presentation.Web" %>
<%@ Register TagPrefix="uc" TagName="GeneralMessage" Src="~/UC/GeneralMessage.ascx" %>
<%@ Register TagPrefix="uc" TagName="SubtabMenuAccounts" Src="~/UC/SubtabMenuAccounts.ascx" %>
<%@ Register TagPrefix="uc" TagName="GenericClientServerConnector" Src="~/UC/GenericClientServerConnector.ascx" %>
<asp:Content ContentPlaceHolderID="PageTitleArea" runat="server">
    <uc:PageTitle ID="PageTitle1" runat="server" />
</asp:Content>
<asp:Content ContentPlaceHolderID="SubtabsArea" runat="server">
    <uc:SubtabMenuAccounts ID="SubtabMenuAccounts1" runat="server" />
</asp:Content>
<asp:Content ContentPlaceHolderID="ToolbarArea" runat="server">
    <uc:ToolBar ID="ToolBar1" runat="server" RecordEditCommandsVisible="true" PageEditCommandsVisible="true" />
</asp:Content>
<asp:Content ContentPlaceHolderID="ContentArea" runat="server">
    <uc:GeneralMessage ID="GeneralMessage1" runat="server" />
    <h2 id="GroupsListTitle" runat="server"></h2>
    <wde:GenericGrid ID="gGridGroups" runat="server" IsList="true">
        <wde:GenericContainer runat="server" ShowHeader="true">
            <wde:GenericText ID="colGroupName" runat="server" FieldName="Name" Selectable="true" />
            <wde:GenericText ID="colGroupDescription" runat="server" FieldName="Description" />
        </wde:GenericContainer>
    </wde:GenericGrid>
    <uc:GenericClientServerConnector ID="GenericClientServerConnector1" runat="server" />
    <h2 id="GroupDetailsTitle" runat="server"></h2>
    <wde:GenericGrid ID="gGridGroupDetails" runat="server">
        <wde:GenericContainer ID="GenericContainer1" runat="server">
            <wde:GenericCheckBox ID="decEnabled" runat="server" />
        </wde:GenericContainer>
        <wde:GenericContainer ID="GenericContainer2" runat="server">
            <wde:GenericText ID="lblName" runat="server" />
            <wde:GenericTextBox ID="decName" runat="server" />
        </wde:GenericContainer>
        <wde:GenericContainer ID="GenericContainer4" runat="server">
            <wde:GenericText ID="lblDescription" runat="server" />
            <wde:GenericTextArea ID="decDescription" runat="server" />
        </wde:GenericContainer>
    </wde:GenericGrid>
    <h2 id="GroupPermissionsTitle" runat="server"></h2>
    <p id="colPermissions" runat="server"></p>
    <wde:GenericGrid ID="gGridGroupPermissions" runat="server" IsList="true">
        <wde:GenericContainer runat="server">
            <wde:GenericText runat="server" FieldName="Description" />
            <wde:GenericText runat="server" FieldName="PermissionsDictionary">
                <wde:GenericContainer runat="server">
                    <wde:GenericCheckBox ID="decPermissions" runat="server" FieldName="Id" />
                    <wde:GenericText runat="server" FieldName="Description" />
                </wde:GenericContainer>
            </wde:GenericText>
        </wde:GenericContainer>
    </wde:GenericGrid>
</asp:Content>
