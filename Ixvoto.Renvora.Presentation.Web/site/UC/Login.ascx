<%@ Control Language="C#" Inherits="UC_Login" %>
<%@ Register TagPrefix="uc" TagName="SmartElement" Src="~/UC/UC_SmartElementV2.ascx" %>
<div id="login">
    <asp:Image ID="renvoraLogo" runat="server" />
    <asp:Label ID="productVersion" runat="server" />
    <uc:SmartElement ID="loginSiteName" runat="server" />
    <uc:SmartElement ID="loginServiceStatus" runat="server" />
    <uc:SmartElement ID="loginDataAcquisitionStatus" runat="server" />
    <uc:SmartElement ID="loginAlarmStatus" runat="server" />
    <p><asp:Label ID="username" runat="server" AssociatedControlID="tbUserName" /> <asp:TextBox ID="tbUserName" runat="server" /></p>
    <p><asp:Label ID="password" runat="server" AssociatedControlID="tbPassword" /> <asp:TextBox ID="tbPassword" runat="server" TextMode="Password" /></p>
    <p><asp:Label ID="language" runat="server" AssociatedControlID="lstLanguages" /> <asp:DropDownList ID="lstLanguages" runat="server" AutoPostBack="true" OnSelectedIndexChanged="lstLanguages_SelectedIndexChanged" /></p>
    <p><asp:CheckBox ID="rememberMe" runat="server" /></p>
    <p><asp:Label ID="loginError" runat="server" /></p>
    <p><asp:Button ID="btnLogin" runat="server" OnClick="lblLogin_Click" /></p>
</div>
