<%@ Page Language="C#" Inherits="Ixvoto.Presentation.Web.LoginMobile" %>
<%@ Register TagPrefix="uc" TagName="HeaderMobile" Src="~/UC/HeaderMobile.ascx" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>RenvoraNet</title>
    <link rel="stylesheet" type="text/css" href="/media/css/stylemobile.css" />
</head>
<body>
<form id="form1" runat="server">
    <uc:HeaderMobile ID="LoginHeader1" runat="server" />
    <p><asp:Label ID="lblUsername" runat="server" /> <asp:TextBox ID="tbUserName" runat="server" /></p>
    <p><asp:Label ID="lblPassword" runat="server" /> <asp:TextBox ID="tbPassword" runat="server" TextMode="Password" /></p>
    <p><asp:Label ID="lblLanguage" runat="server" /> <asp:DropDownList ID="lstLanguages" runat="server" AutoPostBack="true" OnSelectedIndexChanged="lstLanguages_SelectedIndexChanged" /></p>
    <p><asp:CheckBox ID="chkRegister" runat="server" /></p>
    <p><asp:Label ID="loginError" runat="server" /></p>
    <p><asp:ImageButton ID="imgLogin" runat="server" OnClick="lblLogin_Click" /> <asp:LinkButton ID="lnkLogin" runat="server" OnClick="lblLogin_Click" /></p>
</form>
</body>
</html>
