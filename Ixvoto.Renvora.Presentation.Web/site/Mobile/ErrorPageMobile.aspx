<%@ Page Language="C#" MasterPageFile="~/Mobile/MobilePanel.master" Inherits="Ixvoto.Presentation.Web.ErrorPageMobile" %>
<asp:Content ContentPlaceHolderID="WorkingArea" runat="server">
    <p><asp:Label ID="lblError" runat="server" /></p>
</asp:Content>
