<%@ Control Language="C#" Inherits="Ixvoto.Presentation.Web.Common.WebHeaderControl" %>
<% CheckStatus(); %>
<div id="header"><img alt="" src="<%= dataAcquisitionImageUrl %>" /> <img alt="" src="<%= plantAlarmImageUrl %>" /></div>
