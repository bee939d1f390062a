<%@ Control Language="C#" Inherits="Ixvoto.Presentation.Web.UC.SubtabItem" %>
<asp:Literal ID="litMenuItem" runat="server" />
