<%@ Page Language="C#" MasterPageFile="~/WorkingArea.master" Inherits="Ixvoto.Presentation.Web.Printers" %>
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
    <h2><asp:Literal ID="gridPrintersTitle" runat="server" /></h2>
    <wde:GenericGrid ID="gGridPrintersList" runat="server" IsList="true">
        <wde:GenericContainer ID="printers" runat="server" ShowHeader="true">
            <wde:GenericRadio ID="columnRadio" runat="server" FieldName="Name" />
            <wde:GenericText ID="columnPrinterName" runat="server" FieldName="Name" />
            <wde:GenericText ID="columnPort" runat="server" FieldName="PortName" />
        </wde:GenericContainer>
    </wde:GenericGrid>
    <h2><asp:Literal ID="testBoxTitle" runat="server" /></h2>
    <asp:Label ID="lblMessage" runat="server" AssociatedControlID="txtMessage" />
    <asp:TextBox ID="txtMessage" runat="server" />
    <asp:Button ID="btnSendMessage" runat="server" OnClick="btnSendMessage_Click" />
    <asp:Label ID="lblMessageToUser" runat="server" />
</asp:Content>
