<%@ Page Language="C#" Inherits="Ixvoto.Presentation.Web.ErrorPageMobile" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>RenvoraNet</title></head>
<body>
<form id="form1" runat="server">
    <p><asp:Label ID="lblError" runat="server" /></p>
</form>
</body>
</html>
