<%@ Application Language="C#" Inherits="Ixvoto.Renvora.Presentation.Web.Global" %>
