<%@ Page Language="C#" MasterPageFile="~/WorkingArea.master" Inherits="Ixvoto.Presentation.Web.AlarmHistory01" %>
<%@ Register TagPrefix="uc" TagName="PageTitle" Src="~/UC/PageTitle.ascx" %>
<%@ Register TagPrefix="uc" TagName="ToolBar" Src="~/UC/ToolBar.ascx" %>
<%@ Register TagPrefix="uc" TagName="DateTimePicker" Src="~/UC/UC_DateTimePicker.ascx" %>
<asp:Content ContentPlaceHolderID="PageTitleArea" runat="server">
    <uc:PageTitle ID="PageTitle1" runat="server" />
</asp:Content>
<asp:Content ContentPlaceHolderID="ToolbarArea" runat="server">
    <uc:ToolBar ID="ToolBar1" runat="server" NextVisible="true" />
</asp:Content>
<asp:Content ContentPlaceHolderID="ContentArea" runat="server">
    <p><asp:Label ID="lblSuggest" runat="server" /></p>
    <h3><asp:Label ID="timeInterval" runat="server" /></h3>
    <p>
        <asp:RadioButton ID="quickSelection" runat="server" GroupName="interval" AutoPostBack="true" OnCheckedChanged="quickSelection_CheckedChanged" />
        <asp:DropDownList ID="timeIntervals" runat="server" AutoPostBack="true" OnSelectedIndexChanged="timeIntervals_SelectedIndexChanged" />
    </p>
    <p><asp:RadioButton ID="custom" runat="server" GroupName="interval" AutoPostBack="true" OnCheckedChanged="custom_CheckedChanged" /></p>
    <table id="dateTimeFromTo" runat="server">
        <tr>
            <td><asp:Label ID="dateTimeFrom" runat="server" /></td>
            <td><uc:DateTimePicker ID="UcDateTimeFrom" runat="server" OnChange="DatePicker_Change" /></td>
        </tr>
        <tr>
            <td><asp:Label ID="dateTimeTo" runat="server" /></td>
            <td><uc:DateTimePicker ID="UcDateTimeTo" runat="server" OnChange="DatePicker_Change" /></td>
        </tr>
    </table>
    <p><asp:Label ID="timeIntervalError" runat="server" CssClass="error" /></p>
    <h3><asp:Label ID="plantConfigurations" runat="server" /></h3>
    <p><asp:DropDownList ID="lstNetworkCfg" runat="server" /></p>
    <p><asp:Label ID="plantConfigurationError" runat="server" CssClass="error" /></p>
</asp:Content>
