<%@ Control Language="C#" Inherits="Ixvoto.Presentation.Web.UC.HeaderMobile" %>
<div id="header">
    <asp:Image ID="imgLogo" runat="server" ImageUrl="/media/img/Common/ProductLogo.gif" />
    <asp:Label ID="lblPlantName" runat="server" />
    <asp:Image ID="imgAlarm" runat="server" />
    <asp:Image ID="imgAcquiring" runat="server" />
    <asp:ImageButton ID="logOut" runat="server" Visible="false" OnClick="logOut_Click" />
</div>
