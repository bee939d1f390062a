<%@ Control Language="C#" Inherits="Ixvoto.Renvora.Presentation.Web.UC.SubtabMenuRealTimeAlarms" %>
<%@ Register TagPrefix="uc" TagName="SubtabItem" Src="~/UC/SubtabItem.ascx" %>
<asp:Panel ID="WkaSubtabsArea" runat="server" CssClass="subtabs">
    <uc:SubtabItem ID="sbtTab0" runat="server" />
    <uc:SubtabItem ID="sbtTab1" runat="server" />
    <asp:Literal ID="sbtLock" runat="server" />
</asp:Panel>
