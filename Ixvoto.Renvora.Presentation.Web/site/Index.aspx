<%@ Page Language="C#" Inherits="Ixvoto.Presentation.Web.Index" %>
<!DOCTYPE html>
<html>
<head><title>RenvoraNet</title></head>
<asp:Literal ID="frmset" runat="server" Text='<frameset rows="*"><frame name="main" src="{0}" /></frameset>' />
</html>
