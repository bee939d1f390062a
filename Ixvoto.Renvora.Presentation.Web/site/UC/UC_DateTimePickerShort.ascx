<%@ Control Language="C#" Inherits="UC_DateTimePickerShort" %>
<table class="datetimepicker">
    <tr>
        <td><asp:Label ID="lblDate" runat="server" /></td>
        <td><asp:Label ID="day" runat="server" /> <asp:DropDownList ID="dayValue" runat="server" AutoPostBack="true" OnSelectedIndexChanged="SelIndexChange" /></td>
        <td><asp:Label ID="month" runat="server" /> <asp:DropDownList ID="monthValue" runat="server" AutoPostBack="true" OnSelectedIndexChanged="SelIndexChange" /></td>
        <td><asp:Label ID="year" runat="server" /> <asp:DropDownList ID="yearValue" runat="server" AutoPostBack="true" OnSelectedIndexChanged="SelIndexChange" /></td>
        <td style="display:none">
            <asp:Label ID="lblTime" runat="server" />
            <asp:Label ID="hour" runat="server" /> <asp:DropDownList ID="hourValue" runat="server" />
            <asp:Label ID="minute" runat="server" /> <asp:DropDownList ID="minuteValue" runat="server" />
            <asp:Label ID="lblError" runat="server" />
        </td>
    </tr>
    <tr id="ErrRow" runat="server">
        <td colspan="5"><asp:Label ID="error" runat="server" CssClass="error" /></td>
    </tr>
</table>
