<%@ Page Language="C#" MasterPageFile="~/WorkingArea.master" Inherits="Ixvoto.Presentation.Web.Logging02" %>
<%@ Register TagPrefix="uc" TagName="PageTitle" Src="~/UC/PageTitle.ascx" %>
<%@ Register TagPrefix="uc" TagName="ToolBar" Src="~/UC/ToolBar.ascx" %>
<asp:Content ContentPlaceHolderID="PageTitleArea" runat="server">
    <uc:PageTitle ID="PageTitle1" runat="server" />
</asp:Content>
<asp:Content ContentPlaceHolderID="ToolbarArea" runat="server">
    <uc:ToolBar ID="ToolBar1" runat="server" BackVisible="true" />
</asp:Content>
<asp:Content ContentPlaceHolderID="ContentArea" runat="server">
    <table class="filter">
        <tr><td><asp:Label ID="lblUsers" runat="server" /></td><td><asp:Label ID="lblUserName" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lblfunctionalitiesAndAction" runat="server" /></td><td><asp:Label ID="lblFunctionalityName" runat="server" /> <asp:Label ID="lblActionName" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lblTimeIntervals" runat="server" /></td><td><asp:Label ID="lblTimeIntervalType" runat="server" /> <asp:Label ID="lblTimeInterval" runat="server" /></td></tr>
    </table>
    <asp:Literal ID="litLogDetailTable" runat="server" />
</asp:Content>
