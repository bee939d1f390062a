<%@ Control Language="C#" Inherits="Ixvoto.Presentation.Web.MngLevSub" %>
<asp:Literal ID="litMngLevSub" runat="server" />
