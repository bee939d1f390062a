<%@ Control Language="C#" Inherits="UC_ImageLinkButton" %>
<asp:LinkButton ID="lnbButton" runat="server" OnClick="lnbButton_Click"><asp:Image ID="imgButton" runat="server" /></asp:LinkButton>
