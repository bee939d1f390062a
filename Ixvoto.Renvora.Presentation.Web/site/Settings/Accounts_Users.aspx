<%@ Page Language="C#" MasterPageFile="~/WorkingArea.master" Inherits="Ixvoto.Presentation.Web.Settings.Accounts_Users" %>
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
    <h2 id="UsersListTitle" runat="server"></h2>
    <wde:GenericGrid ID="gGridUsers" runat="server" IsList="true">
        <wde:GenericContainer ID="UsersListGroupedByGroups" runat="server" ShowHeader="true">
            <wde:GenericText ID="lcolGroupName" runat="server" FieldName="Name" />
            <wde:GenericText ID="lcolUsers" runat="server" FieldName="Users">
                <wde:GenericContainer ID="cntUsers" runat="server">
                    <wde:GenericText ID="lcolUserName" runat="server" FieldName="Name" Selectable="true" />
                    <wde:GenericText ID="lcolUserDescription" runat="server" FieldName="Description" />
                </wde:GenericContainer>
            </wde:GenericText>
        </wde:GenericContainer>
    </wde:GenericGrid>
    <uc:GenericClientServerConnector ID="GenericClientServerConnector1" runat="server" />
    <h2 id="UserDetailTitle" runat="server"></h2>
    <wde:GenericGrid ID="gGridUserDetail" runat="server">
        <wde:GenericContainer ID="GenericContainer1" runat="server">
            <wde:GenericCheckBox ID="decEnabled" runat="server" />
        </wde:GenericContainer>
        <wde:GenericContainer ID="cntName" runat="server">
            <wde:GenericText ID="detUserName" runat="server" />
            <wde:GenericTextBox ID="decName" runat="server" />
        </wde:GenericContainer>
        <wde:GenericContainer ID="GenericContainer2" runat="server">
            <wde:GenericText ID="detPassword" runat="server" />
            <wde:GenericTextBox ID="decPassword" runat="server" IsPassword="true" />
        </wde:GenericContainer>
        <wde:GenericContainer ID="GenericContainer3" runat="server">
            <wde:GenericText ID="detGroup" runat="server" />
            <wde:GenericSelect ID="decGroup" runat="server" AddFirstRow="true" />
        </wde:GenericContainer>
        <wde:GenericContainer ID="GenericContainer4" runat="server">
            <wde:GenericText ID="detDescription" runat="server" />
            <wde:GenericTextArea ID="decDescription" runat="server" />
        </wde:GenericContainer>
        <wde:GenericContainer ID="GenericContainer5" runat="server">
            <wde:GenericText ID="detStartPage" runat="server" />
            <wde:GenericSelect ID="decStartPage" runat="server" AddFirstRow="true" />
        </wde:GenericContainer>
    </wde:GenericGrid>
</asp:Content>
