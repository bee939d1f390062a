<%@ Page Language="C#" MasterPageFile="~/WorkingArea.master" Inherits="Ixvoto.Presentation.Web.Commands" %>
<%@ Register TagPrefix="uc" TagName="PageTitle" Src="~/UC/PageTitle.ascx" %>
<%@ Register TagPrefix="uc" TagName="ToolBar" Src="~/UC/ToolBar.ascx" %>
<%@ Register TagPrefix="rn" Namespace="Ixvoto.Renvora.Presentation.Web.UC" Assembly="Ixvoto.Renvora.Presentation.Web" %>
<asp:Content ContentPlaceHolderID="PageTitleArea" runat="server">
    <uc:PageTitle ID="PageTitle1" runat="server" />
</asp:Content>
<asp:Content ContentPlaceHolderID="ToolbarArea" runat="server">
    <uc:ToolBar ID="ToolBar1" runat="server" SelectionCommandsVisible="true" />
</asp:Content>
<asp:Content ContentPlaceHolderID="ContentArea" runat="server">
    <asp:ScriptManager ID="scriptManager" runat="server" />
    <asp:Literal ID="scriptContent" runat="server" />
    <asp:UpdateProgress ID="updateProgress" runat="server"><ProgressTemplate><%= _waitingText %></ProgressTemplate></asp:UpdateProgress>
    <asp:UpdatePanel ID="updatePanel" runat="server">
        <ContentTemplate>
            <rn:NetworkTable ID="NetworkTable1" runat="server" />
            <h3><asp:Label ID="lblCommands" runat="server" /></h3>
            <asp:RadioButtonList ID="commandList" runat="server" />
            <asp:UpdatePanel ID="cmdFooterUpdatePanel" runat="server">
                <ContentTemplate>
                    <asp:Label ID="cmdSelectionError" runat="server" CssClass="error" />
                    <asp:Button ID="execute" runat="server" OnClick="lnbExecute_Click" />
                </ContentTemplate>
            </asp:UpdatePanel>
            <h3><asp:Label ID="ExtendedCommands" runat="server" /></h3>
            <asp:RadioButtonList ID="extendedCommandList" runat="server" />
            <asp:UpdatePanel ID="extFooterUpdatePanel" runat="server">
                <ContentTemplate>
                    <asp:Label ID="extSelectionError" runat="server" CssClass="error" />
                    <asp:Button ID="extendedExecute" runat="server" OnClick="lnbExecuteExtended_Click" />
                </ContentTemplate>
            </asp:UpdatePanel>
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
