<%@ Page Language="C#" MasterPageFile="~/WorkingArea.master" Inherits="Ixvoto.Presentation.Web.Communication" %>
<%@ Register TagPrefix="uc" TagName="PageTitle" Src="~/UC/PageTitle.ascx" %>
<%@ Register TagPrefix="uc" TagName="ToolBar" Src="~/UC/ToolBar.ascx" %>
<%@ Register TagPrefix="wde" Namespace="Ixvoto.Presentation.Web.UC" Assembly="Ixvoto.Renvora.Presentation.Web" %>
<asp:Content ContentPlaceHolderID="PageTitleArea" runat="server">
    <uc:PageTitle ID="PageTitle1" runat="server" />
</asp:Content>
<asp:Content ContentPlaceHolderID="ContentArea" runat="server">
    <h2><asp:Literal ID="gridTitle" runat="server" /></h2>
    <wde:GenericGrid ID="gridPortsInfo" runat="server" IsList="true">
        <wde:GenericContainer ID="portsInfo" runat="server" ShowHeader="true">
            <wde:GenericText ID="columnPort" runat="server" FieldName="Port" />
            <wde:GenericText ID="columnAddress" runat="server" FieldName="Address" />
            <wde:GenericText ID="columnConnectedDevice" runat="server" FieldName="ConnectedDevice" />
            <wde:GenericText ID="columnLicenseNumber" runat="server" FieldName="LicenseNumber" />
            <wde:GenericText ID="columnStatusDescription" runat="server" FieldName="StatusDescription" />
        </wde:GenericContainer>
    </wde:GenericGrid>
</asp:Content>
