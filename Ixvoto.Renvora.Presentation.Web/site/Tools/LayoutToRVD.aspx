<%@ Page Language="C#" Inherits="Ixvoto.Renvora.Presentation.Web.Tools.LayoutToRVD" %>
<html>
<body>
    <form id="form1" runat="server"></form>
</body>
</html>
