<%@ Page Language="C#" Inherits="Ixvoto.Renvora.Presentation.Web.ResourcePicker" %>
<%@ Register TagPrefix="uc" TagName="NetworksGrid" Src="~/UC/NetworksGrid.ascx" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Resources</title></head>
<body>
<form id="resourcePickerForm" runat="server">
    <uc:NetworksGrid ID="NetworksGrid1" runat="server" />
    <asp:Literal ID="litButtons" runat="server" />
</form>
</body>
</html>
