<%@ Page Language="C#" Inherits="CourtesyPageMobile" %>
<%@ Register TagPrefix="uc" TagName="MessageControl" Src="~/UC/UC_MessageControl.ascx" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>RenvoraNet</title></head>
<body>
<form id="form1" runat="server">
    <uc:MessageControl ID="MessageControl1" runat="server" />
</form>
</body>
</html>
