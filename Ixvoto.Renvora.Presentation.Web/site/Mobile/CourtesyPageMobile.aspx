<%@ Page Language="C#" MasterPageFile="~/Mobile/MobilePanel.master" Inherits="CourtesyPageMobile" %>
<%@ Register TagPrefix="uc" TagName="MessageControl" Src="~/UC/UC_MessageControl.ascx" %>
<asp:Content ContentPlaceHolderID="WorkingArea" runat="server">
    <uc:MessageControl ID="MessageControl1" runat="server" />
</asp:Content>
