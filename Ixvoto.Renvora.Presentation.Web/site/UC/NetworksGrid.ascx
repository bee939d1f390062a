<%@ Control Language="C#" Inherits="Ixvoto.Presentation.Web.UC.NetworksGrid" %>
<asp:Literal ID="litGrid" runat="server" />
