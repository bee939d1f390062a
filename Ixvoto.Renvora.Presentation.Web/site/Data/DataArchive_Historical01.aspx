<%@ Page Language="C#" MasterPageFile="~/WorkingArea.master" Inherits="Ixvoto.Renvora.Presentation.Web.DataArchive_Historical01" %>
<%@ Register TagPrefix="uc" TagName="PageTitle" Src="~/UC/PageTitle.ascx" %>
<%@ Register TagPrefix="uc" TagName="ToolBar" Src="~/UC/ToolBar.ascx" %>
<%@ Register TagPrefix="uc" TagName="SubtabMenuDataArchive" Src="~/UC/SubtabMenuDataArchive.ascx" %>
<%@ Register TagPrefix="uc" TagName="DateTimePicker" Src="~/UC/UC_DateTimePicker.ascx" %>
<asp:Content ContentPlaceHolderID="PageTitleArea" runat="server">
    <uc:PageTitle ID="PageTitle1" runat="server" />
</asp:Content>
<asp:Content ContentPlaceHolderID="SubtabsArea" runat="server">
    <uc:SubtabMenuDataArchive ID="SubtabMenuDataArchive1" runat="server" />
</asp:Content>
<asp:Content ContentPlaceHolderID="ToolbarArea" runat="server">
    <uc:ToolBar ID="ToolBar1" runat="server" NextVisible="true" />
</asp:Content>
<asp:Content ContentPlaceHolderID="ContentArea" runat="server">
    <p><asp:Label ID="lblSuggest" runat="server" /></p>
    <h3><asp:Label ID="timeInterval" runat="server" /></h3>
    <table id="dateTimeFromTo" runat="server">
        <tr>
            <td><asp:Label ID="dateTimeFrom" runat="server" /></td>
            <td><uc:DateTimePicker ID="UcDateTimeFrom" runat="server" /></td>
        </tr>
        <tr>
            <td><asp:Label ID="dateTimeTo" runat="server" /></td>
            <td><uc:DateTimePicker ID="UcDateTimeTo" runat="server" /></td>
        </tr>
    </table>
    <p><asp:Label ID="timeIntervalError" runat="server" CssClass="error" /></p>
    <h3><asp:Label ID="plantConfigurations" runat="server" /></h3>
    <p><asp:DropDownList ID="lstNetworkCfg" runat="server" /></p>
    <p><asp:Label ID="plantConfigurationError" runat="server" CssClass="error" /></p>
</asp:Content>
