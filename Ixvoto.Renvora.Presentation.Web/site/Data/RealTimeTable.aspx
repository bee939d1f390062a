<%@ Page Language="C#" MasterPageFile="~/WorkingArea.master" Inherits="Ixvoto.Renvora.Presentation.Web.RealTimeTable" AutoEventWireup="false" %>
<%@ Register TagPrefix="uc" TagName="PageTitle" Src="~/UC/PageTitle.ascx" %>
<asp:Content ContentPlaceHolderID="PageTitleArea" runat="server">
    <uc:PageTitle ID="PageTitle1" runat="server" />
</asp:Content>
<asp:Content ContentPlaceHolderID="FilterArea" runat="server">
    <p><asp:Label ID="lblProfile" runat="server" /> <asp:DropDownList ID="ddlProfile" runat="server" AutoPostBack="true" /></p>
    <h3><asp:Label ID="lblControls" runat="server" /></h3>
    <p><asp:CheckBox ID="chkResources" runat="server" AutoPostBack="true" /></p>
    <p><asp:Image ID="AnalogInputsImageUrl" runat="server" /> <asp:CheckBox ID="chkAnalogInputs" runat="server" AutoPostBack="true" /></p>
    <p><asp:Image ID="DigitalInputsImageUrl" runat="server" /> <asp:CheckBox ID="chkDigitalInputs" runat="server" AutoPostBack="true" /></p>
    <p><asp:Image ID="StatesImageUrl" runat="server" /> <asp:CheckBox ID="chkStates" runat="server" AutoPostBack="true" /></p>
    <p><asp:Label ID="lblSelDisplay" runat="server" />
        <asp:DropDownList ID="lstNumGrid" runat="server" AutoPostBack="true">
            <asp:ListItem /><asp:ListItem /><asp:ListItem />
        </asp:DropDownList></p>
    <h3><asp:Label ID="lblLegenda" runat="server" /></h3>
    <p><asp:Image ID="compressorOn" runat="server" /><asp:Image ID="compressorOff" runat="server" /> <asp:Label ID="compressor" runat="server" /></p>
    <p><asp:Image ID="defrostOn" runat="server" /><asp:Image ID="defrostOff" runat="server" /> <asp:Label ID="defrost" runat="server" /></p>
    <p><asp:Image ID="fanOn" runat="server" /><asp:Image ID="fanOff" runat="server" /> <asp:Label ID="fan" runat="server" /></p>
    <p><asp:Image ID="doorOn" runat="server" /><asp:Image ID="doorOff" runat="server" /> <asp:Label ID="door" runat="server" /></p>
</asp:Content>
<asp:Content ContentPlaceHolderID="ContentArea" runat="server">
    <asp:Table ID="tblGrids" runat="server"><asp:TableRow /></asp:Table>
</asp:Content>
