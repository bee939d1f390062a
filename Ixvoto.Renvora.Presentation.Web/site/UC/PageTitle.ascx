<%@ Control Language="C#" Inherits="Ixvoto.Presentation.Web.UC.PageTitle" %>
<asp:Literal ID="litTitle" runat="server" />
