<%@ Page Language="C#" MasterPageFile="~/WorkingArea.master" Inherits="Ixvoto.Presentation.Web.Scheduler_View" %>
<%@ Register TagPrefix="uc" TagName="PageTitle" Src="~/UC/PageTitle.ascx" %>
<%@ Register TagPrefix="uc" TagName="SubtabMenuScheduler" Src="~/UC/SubtabMenuScheduler.ascx" %>
<asp:Content ContentPlaceHolderID="PageTitleArea" runat="server">
    <uc:PageTitle ID="PageTitle1" runat="server" />
</asp:Content>
<asp:Content ContentPlaceHolderID="SubtabsArea" runat="server">
    <uc:SubtabMenuScheduler ID="SubtabMenuScheduler1" runat="server" />
</asp:Content>
<asp:Content ContentPlaceHolderID="ContentArea" runat="server">
    <h2 id="listTitle" runat="server"></h2>
    <asp:Literal ID="litGridContent" runat="server" />
</asp:Content>
