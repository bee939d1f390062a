<%@ Page Language="C#" MasterPageFile="~/WorkingArea.master" Inherits="Ixvoto.Renvora.Presentation.Web.Information" %>
<%@ Register TagPrefix="uc" TagName="PageTitle" Src="~/UC/PageTitle.ascx" %>
<asp:Content ContentPlaceHolderID="PageTitleArea" runat="server">
    <uc:PageTitle ID="PageTitle1" runat="server" />
</asp:Content>
<asp:Content ContentPlaceHolderID="ContentArea" runat="server">
    <div id="information">
        <asp:Image ID="renvoraLogo" runat="server" />
        <h2><asp:Literal ID="plantIdentification" runat="server" /></h2>
        <p><asp:Label ID="plantName" runat="server" /></p>
        <p><asp:Label ID="plantAddress" runat="server" /></p>
        <h2><asp:Literal ID="softVersion" runat="server" /> <asp:Literal ID="getHelp" runat="server" /></h2>
        <p><asp:Label ID="productVersion" runat="server" /></p>
        <p><asp:Label ID="demoMode" runat="server" /></p>
        <h2><asp:Literal ID="connNetworks" runat="server" /></h2>
        <ul><asp:Literal ID="networksInformation" runat="server" /></ul>
        <p><asp:Literal ID="numDevices" runat="server" /></p>
        <p><asp:Literal ID="maxDevices" runat="server" /></p>
    </div>
</asp:Content>
