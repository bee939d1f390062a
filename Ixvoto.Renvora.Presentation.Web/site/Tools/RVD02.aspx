<%@ Page Language="C#" MasterPageFile="~/WorkingArea.master" Inherits="Ixvoto.Presentation.Web.RVD02" %>
<%@ Register TagPrefix="uc" TagName="PageTitle" Src="~/UC/PageTitle.ascx" %>
<%@ Register TagPrefix="uc" TagName="ToolBar" Src="~/UC/ToolBar.ascx" %>
<asp:Content ContentPlaceHolderID="ScriptArea" runat="server">
    <script type="text/javascript" src="/media/js/RVD.js"></script>
</asp:Content>
<asp:Content ContentPlaceHolderID="PageTitleArea" runat="server">
    <uc:PageTitle ID="PageTitle1" runat="server" />
</asp:Content>
<asp:Content ContentPlaceHolderID="ToolbarArea" runat="server">
    <uc:ToolBar ID="ToolBar1" runat="server" BackVisible="true" DataSheetVisible="true" RvdVisible="true" />
</asp:Content>
<asp:Content ContentPlaceHolderID="ContentArea" runat="server">
    <p><asp:Label ID="deviceSelected" runat="server" /></p>
    <p id="rvdLoading"><asp:Literal ID="litLoadingInProgress" runat="server" /></p>
    <p id="rvdMessage"></p>
    <div id="rvdMask" style="position: relative;"></div>
    <script type="text/javascript">
        rvdStart('<%= HttpUtility.JavaScriptStringEncode(init_rvd) %>', '<%= HttpUtility.JavaScriptStringEncode(pressed_button) %>');
    </script>
</asp:Content>
