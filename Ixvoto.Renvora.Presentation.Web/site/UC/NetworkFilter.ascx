<%@ Control Language="C#" Inherits="Ixvoto.Presentation.Web.UC.NetworkFilter" %>
<asp:Literal ID="litFilter" runat="server" />
