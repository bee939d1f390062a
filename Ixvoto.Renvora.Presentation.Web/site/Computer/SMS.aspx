<%@ Page Language="C#" MasterPageFile="~/WorkingArea.master" Inherits="Ixvoto.Presentation.Web.SMS" %>
<%@ Register TagPrefix="uc" TagName="PageTitle" Src="~/UC/PageTitle.ascx" %>
<%@ Register TagPrefix="uc" TagName="ToolBar" Src="~/UC/ToolBar.ascx" %>
<%@ Register TagPrefix="wde" Namespace="Ixvoto.Presentation.Web.UC" Assembly="Ixvoto.Renvora.Presentation.Web" %>
<asp:Content ContentPlaceHolderID="PageTitleArea" runat="server">
    <uc:PageTitle ID="PageTitle1" runat="server" />
</asp:Content>
<asp:Content ContentPlaceHolderID="ToolbarArea" runat="server">
    <uc:ToolBar ID="tlbPage" runat="server" PageEditCommandsVisible="true" />
</asp:Content>
<asp:Content ContentPlaceHolderID="ContentArea" runat="server">
    <h2><asp:Literal ID="gridSMSTitle" runat="server" /></h2>
    <wde:GenericGrid ID="gGridModemList" runat="server" IsList="true">
        <wde:GenericContainer ID="modems" runat="server" ShowHeader="true">
            <wde:GenericRadio ID="columnRadio" runat="server" FieldName="DeviceID" />
            <wde:GenericText ID="columnPort" runat="server" FieldName="Port" />
            <wde:GenericText ID="columnDescription" runat="server" FieldName="Description" />
            <wde:GenericText ID="columnServiceCenter" runat="server" FieldName="ServiceCenter" />
        </wde:GenericContainer>
    </wde:GenericGrid>
    <h2><asp:Literal ID="settingsBoxTitle" runat="server" /></h2>
    <p><asp:Label ID="lblIdentifier" runat="server" AssociatedControlID="txtIdentifier" /> <asp:TextBox ID="txtIdentifier" runat="server" /></p>
    <p><asp:Label ID="lblAlphabet" runat="server" AssociatedControlID="ddlAlphabet" /> <asp:DropDownList ID="ddlAlphabet" runat="server" /></p>
    <h2><asp:Literal ID="testBoxTitle" runat="server" /></h2>
    <p><asp:Label ID="lblNumber" runat="server" AssociatedControlID="txtNumber" /> <asp:TextBox ID="txtNumber" runat="server" /></p>
    <p><asp:Label ID="lblMessage" runat="server" AssociatedControlID="txtMessage" /> <asp:TextBox ID="txtMessage" runat="server" /></p>
    <asp:Button ID="btnSendMessage" runat="server" OnClick="btnSendMessage_Click" />
    <asp:Label ID="lblMessageToUser" runat="server" />
</asp:Content>
