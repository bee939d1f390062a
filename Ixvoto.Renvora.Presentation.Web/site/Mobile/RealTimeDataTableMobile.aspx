<%@ Page Language="C#" MasterPageFile="~/Mobile/MobilePanel.master" Inherits="Ixvoto.Presentation.Web.RealTimeDataTableMobile" AutoEventWireup="false" %>
<asp:Content ContentPlaceHolderID="WorkingArea" runat="server">
    <asp:Table ID="tblGrids" runat="server"><asp:TableRow /></asp:Table>
</asp:Content>
