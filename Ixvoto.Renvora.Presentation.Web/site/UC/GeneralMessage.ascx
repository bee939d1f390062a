<%@ Control Language="C#" Inherits="Ixvoto.Presentation.Web.UC.GeneralMessage" %>
<asp:Literal ID="litMessage" runat="server" />
