<%@ Page Language="C#" MasterPageFile="~/WorkingArea.master" Inherits="Ixvoto.Presentation.Web.Settings.YearCalendar" %>
<%@ Register TagPrefix="uc" TagName="PageTitle" Src="~/UC/PageTitle.ascx" %>
<asp:Content ContentPlaceHolderID="PageTitleArea" runat="server">
    <uc:PageTitle ID="PageTitle1" runat="server" />
</asp:Content>
<asp:Content ContentPlaceHolderID="ContentArea" runat="server">
    <%-- Days are numbered as the availability page reads them: day n of the leap year 2000 (1 = 1 January).
         The ticked days go back, in ascending order, into the opener's hiddenCalendarDays field. --%>
    <table class="yearcalendar"><tbody>
        <tr><th><asp:Literal ID="litJanuary" runat="server" /></th><td id="month0"></td></tr>
        <tr><th><asp:Literal ID="litFebruary" runat="server" /></th><td id="month1"></td></tr>
        <tr><th><asp:Literal ID="litMarch" runat="server" /></th><td id="month2"></td></tr>
        <tr><th><asp:Literal ID="litApril" runat="server" /></th><td id="month3"></td></tr>
        <tr><th><asp:Literal ID="litMay" runat="server" /></th><td id="month4"></td></tr>
        <tr><th><asp:Literal ID="litJune" runat="server" /></th><td id="month5"></td></tr>
        <tr><th><asp:Literal ID="litJuly" runat="server" /></th><td id="month6"></td></tr>
        <tr><th><asp:Literal ID="litAugust" runat="server" /></th><td id="month7"></td></tr>
        <tr><th><asp:Literal ID="litSeptember" runat="server" /></th><td id="month8"></td></tr>
        <tr><th><asp:Literal ID="litOctober" runat="server" /></th><td id="month9"></td></tr>
        <tr><th><asp:Literal ID="litNovember" runat="server" /></th><td id="month10"></td></tr>
        <tr><th><asp:Literal ID="litDecember" runat="server" /></th><td id="month11"></td></tr>
    </tbody></table>
    <input type="button" id="calendarOk" value="OK" onclick="calendarDone()" />
    <script type="text/javascript">
        var monthDays = [31, 29, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31];
        var chosen = {};
        var target = window.opener ? window.opener.document.getElementById('hiddenCalendarDays') : null;
        if (target && target.value) {
            var parts = target.value.split(',');
            for (var i = 0; i < parts.length; i++) chosen[parseInt(parts[i], 10)] = true;
        }
        var day = 0;
        for (var m = 0; m < 12; m++) {
            var html = '';
            for (var d = 1; d <= monthDays[m]; d++) {
                day++;
                html += '<label><input type="checkbox" name="calendarDay" value="' + day + '"' + (chosen[day] ? ' checked="checked"' : '') + ' />' + d + '</label> ';
            }
            document.getElementById('month' + m).innerHTML = html;
        }
        function calendarDone() {
            var boxes = document.getElementsByName('calendarDay'), days = [];
            for (var i = 0; i < boxes.length; i++) if (boxes[i].checked) days.push(boxes[i].value);
            if (target) {
                target.value = days.join(',');
                var custom = window.opener.document.getElementById('radioCustom');
                if (custom && days.length > 0) custom.checked = true;
            }
            window.close();
        }
    </script>
</asp:Content>
