<%@ Page Language="C#" MasterPageFile="~/WorkingArea.master" Inherits="Ixvoto.Presentation.Web.Logging01" %>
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
    <h3><asp:Label ID="lblusers" runat="server" /></h3>
    <p><asp:DropDownList ID="ddlUsers" runat="server" /></p>
    <h3><asp:Label ID="lblfunctionalitiesAndActions" runat="server" /></h3>
    <p>
        <asp:DropDownList ID="ddlFuncionalities" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlFunctionalities_SelectedIndexChanged" />
        <asp:DropDownList ID="ddlActions" runat="server" />
    </p>
    <h3><asp:Label ID="timeInterval" runat="server" /></h3>
    <p>
        <asp:RadioButton ID="rbQuickTimeSelection" runat="server" GroupName="interval" AutoPostBack="true" OnCheckedChanged="rbTimeSelection_CheckedChanged" />
        <asp:DropDownList ID="ddlTimeIntervals" runat="server" />
    </p>
    <p><asp:RadioButton ID="rbTimeSelection" runat="server" GroupName="interval" AutoPostBack="true" OnCheckedChanged="rbTimeSelection_CheckedChanged" /></p>
    <table id="dateTimeFromTo" runat="server">
        <tr>
            <td><asp:Label ID="dateTimeFrom" runat="server" /></td>
            <td><uc:DateTimePicker ID="UcDateTimeFrom" runat="server" AutoPostBack="false" /></td>
        </tr>
        <tr>
            <td><asp:Label ID="dateTimeTo" runat="server" /></td>
            <td><uc:DateTimePicker ID="UcDateTimeTo" runat="server" AutoPostBack="false" /></td>
        </tr>
    </table>
    <p><asp:Label ID="timeIntervalError" runat="server" CssClass="error" /></p>
</asp:Content>
