<%@ Page Language="C#" %>
<%@ Register TagPrefix="uc" TagName="Login" Src="~/UC/Login.ascx" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>RenvoraNet</title>
    <link rel="stylesheet" type="text/css" href="/media/css/style.css" />
</head>
<body>
    <form id="form1" runat="server">
        <uc:Login ID="UC_Login1" runat="server" />
    </form>
</body>
</html>
