<%@ Control Language="C#" Inherits="Ixvoto.UC.MessageControl.UC_MessageControl" %>
<p><asp:Label ID="lblMessage" runat="server" /></p>
