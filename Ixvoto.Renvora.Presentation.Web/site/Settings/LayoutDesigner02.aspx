<%@ Page Language="C#" MasterPageFile="~/WorkingArea.master" Inherits="Ixvoto.Renvora.Presentation.Web.LayoutDesigner" %>
<%@ Register TagPrefix="uc" TagName="PageTitle" Src="~/UC/PageTitle.ascx" %>
<%@ Register TagPrefix="uc" TagName="ToolBar" Src="~/UC/ToolBar.ascx" %>
<asp:Content ContentPlaceHolderID="ScriptArea" runat="server">
    <script type="text/javascript" src="/media/js/LayoutDesigner.js"></script>
</asp:Content>
<asp:Content ContentPlaceHolderID="PageTitleArea" runat="server">
    <uc:PageTitle ID="PageTitle1" runat="server" />
</asp:Content>
<asp:Content ContentPlaceHolderID="ToolbarArea" runat="server">
    <uc:ToolBar ID="ToolBar1" runat="server" LayoutVisible="true" />
</asp:Content>
<asp:Content ContentPlaceHolderID="ContentArea" runat="server">
    <p id="ldMessage" class="generalmessage"></p>
    <h2><asp:Literal ID="litLayout" runat="server" /></h2>
    <table id="ldElements" class="preformatted">
        <thead>
            <tr>
                <th><asp:Literal ID="lit0" runat="server" /></th>
                <th><asp:Literal ID="lit1" runat="server" /></th>
                <th>x</th><th>y</th><th>w</th><th>h</th>
                <th><asp:Literal ID="lit13" runat="server" /></th>
                <th><asp:Literal ID="lit10" runat="server" /></th>
                <th></th>
            </tr>
        </thead>
        <tbody></tbody>
    </table>
    <p>
        <input type="button" id="ldAdd" value="+" />
        <asp:Literal ID="litbtnApply" runat="server" />
    </p>
    <!-- The command and layout lists each element row copies, and the texts of the element properties. -->
    <select id="ldCommands" style="display: none;"><asp:Literal ID="lit11" runat="server" /></select>
    <select id="ldLayouts" style="display: none;"><asp:Literal ID="lit9" runat="server" /></select>
    <div style="display: none;">
        <asp:Literal ID="lit2" runat="server" /><asp:Literal ID="lit3" runat="server" /><asp:Literal ID="lit4" runat="server" />
        <asp:Literal ID="lit5" runat="server" /><asp:Literal ID="lit6" runat="server" /><asp:Literal ID="lit6a" runat="server" />
        <asp:Literal ID="lit7" runat="server" /><asp:Literal ID="lit8" runat="server" /><asp:Literal ID="lit12" runat="server" />
        <asp:Literal ID="lit14" runat="server" /><asp:Literal ID="lit15" runat="server" /><asp:Literal ID="lit16" runat="server" />
        <asp:Literal ID="lit17" runat="server" /><asp:Literal ID="lit18" runat="server" /><asp:Literal ID="lit19" runat="server" />
        <asp:Literal ID="lit20" runat="server" /><asp:Literal ID="lit21" runat="server" /><asp:Literal ID="lit22" runat="server" />
        <asp:Literal ID="lit23" runat="server" /><asp:Literal ID="lit24" runat="server" /><asp:Literal ID="lit25" runat="server" />
        <asp:Literal ID="lit26" runat="server" /><asp:Literal ID="lit27" runat="server" /><asp:Literal ID="lit28" runat="server" />
        <asp:Literal ID="lit29" runat="server" /><asp:Literal ID="lit30" runat="server" /><asp:Literal ID="lit31" runat="server" />
        <asp:Literal ID="lit32" runat="server" /><asp:Literal ID="lit33" runat="server" />
        <asp:Literal ID="litLink" runat="server" /><asp:Literal ID="litRVD" runat="server" /><asp:Literal ID="litParameters" runat="server" />
        <asp:Literal ID="resourceItem" runat="server" /><asp:Literal ID="resourceParameterItem" runat="server" /><asp:Literal ID="imageItem" runat="server" />
        <asp:Literal ID="scaleMinLabel" runat="server" /><asp:Literal ID="scaleMaxLabel" runat="server" /><asp:Literal ID="scaleDivsLabel" runat="server" />
    </div>
    <script type="text/javascript">ldLoad();</script>
</asp:Content>
