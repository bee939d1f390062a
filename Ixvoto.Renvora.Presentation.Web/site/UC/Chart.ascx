<%@ Control Language="C#" Inherits="Ixvoto.Renvora.Presentation.Web.UC.Chart" %>
<asp:Image ID="imgChart" runat="server" EnableViewState="false" />
