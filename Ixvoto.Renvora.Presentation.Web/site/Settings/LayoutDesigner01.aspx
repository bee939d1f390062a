<%@ Page Language="C#" MasterPageFile="~/WorkingArea.master" Inherits="Ixvoto.Renvora.Presentation.Web.Layout" %>
<%@ Register TagPrefix="uc" TagName="PageTitle" Src="~/UC/PageTitle.ascx" %>
<%@ Register TagPrefix="uc" TagName="ToolBar" Src="~/UC/ToolBar.ascx" %>
<%@ Register TagPrefix="uc" TagName="GeneralMessage" Src="~/UC/GeneralMessage.ascx" %>
<%@ Register TagPrefix="uc" TagName="GenericClientServerConnector" Src="~/UC/GenericClientServerConnector.ascx" %>
<%@ Register TagPrefix="wde" Namespace="Ixvoto.Presentation.Web.UC" Assembly="Ixvoto.Renvora.Presentation.Web" %>
<asp:Content ContentPlaceHolderID="PageTitleArea" runat="server">
    <uc:PageTitle ID="PageTitle1" runat="server" />
</asp:Content>
<asp:Content ContentPlaceHolderID="ToolbarArea" runat="server">
    <uc:ToolBar ID="ToolBar1" runat="server" RecordEditCommandsVisible="true" PageEditCommandsVisible="true" OpenLayoutDesignerVisible="true" DuplicateVisible="true" />
</asp:Content>
<asp:Content ContentPlaceHolderID="ContentArea" runat="server">
    <uc:GeneralMessage ID="errorMessage" runat="server" />
    <h2 id="LayoutListTitle" runat="server"></h2>
    <wde:GenericGrid ID="gGridLayouts" runat="server" IsList="true">
        <wde:GenericContainer ID="GenericContainer1" runat="server" ShowHeader="true" IdFieldName="wdeRecordId">
            <wde:GenericText ID="colLayoutName" runat="server" FieldName="Name" Selectable="true" />
            <wde:GenericText ID="colLayoutSize" runat="server" FieldName="Resolution" />
        </wde:GenericContainer>
    </wde:GenericGrid>
    <uc:GenericClientServerConnector ID="gcsConnector" runat="server" />
    <h2 id="LayoutDetailsTitle" runat="server"></h2>
    <asp:Literal ID="litGridContent" runat="server" />
</asp:Content>
