<%@ Control Language="C#" Inherits="Ixvoto.Presentation.Web.UC.GenericClientServerConnector" %>
<script type="text/javascript" src="/media/js/GenericGrid.js"></script>
<asp:Literal ID="litOutput" runat="server" />
