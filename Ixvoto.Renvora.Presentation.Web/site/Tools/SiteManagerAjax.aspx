<%@ Page Language="C#" Inherits="Ixvoto.Presentation.Web.SiteManagerAjax" %>
