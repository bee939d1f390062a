<%@ Page Language="C#" MasterPageFile="~/WorkingArea.master" Inherits="Ixvoto.Renvora.Presentation.Web.AlarmArchive" %>
<%@ Register TagPrefix="uc" TagName="PageTitle" Src="~/UC/PageTitle.ascx" %>
<asp:Content ContentPlaceHolderID="PageTitleArea" runat="server">
    <uc:PageTitle ID="PageTitle1" runat="server" />
</asp:Content>
