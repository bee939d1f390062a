<%@ Page Language="C#" MasterPageFile="~/Mobile/MobilePanel.master" Inherits="Ixvoto.Presentation.Web.IndexMobile" %>
<asp:Content ContentPlaceHolderID="WorkingArea" runat="server">
    <p><asp:HyperLink ID="lnkAlarmStatus" runat="server" NavigateUrl="/Mobile/AlarmStatusMobile.aspx" /></p>
</asp:Content>
