<%@ Control Language="C#" Inherits="Ixvoto.Renvora.Presentation.Web.UC.SubtabMenuDataArchive" %>
<%@ Register TagPrefix="uc" TagName="SubtabItem" Src="~/UC/SubtabItem.ascx" %>
<asp:Panel ID="WkaSubtabsArea" runat="server">
    <uc:SubtabItem ID="sbtTab0" runat="server" />
    <uc:SubtabItem ID="sbtTab1" runat="server" />
    <uc:SubtabItem ID="sbtTab2" runat="server" />
    <uc:SubtabItem ID="sbtTab3" runat="server" />
    <asp:Literal ID="sbtLock" runat="server" />
</asp:Panel>
