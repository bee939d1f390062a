<%@ Page Language="C#" MasterPageFile="~/Mobile/MobilePanel.master" Inherits="Ixvoto.Presentation.Web.HistoricalDataTableMobile" %>
<asp:Content ContentPlaceHolderID="WorkingArea" runat="server">
    <asp:Literal ID="litHeaderTable" runat="server" />
</asp:Content>
