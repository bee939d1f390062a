<%@ Page Language="C#" Inherits="Ixvoto.Renvora.Presentation.Web.Parameters02Report" %>
<%@ Register TagPrefix="CR" Namespace="CrystalDecisions.Web" Assembly="CrystalDecisions.CrystalReports.Engine" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
    <asp:HyperLink ID="hlClose" runat="server" NavigateUrl="#" />
    <CR:CrystalReportViewer ID="CrystalReportViewerParameters" runat="server" />
</form>
</body>
</html>
