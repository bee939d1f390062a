<%@ Control Language="C#" Inherits="UC_DateTimePicker" %>
<span class="datetimepicker">
    <asp:Label ID="lblDate" runat="server" />
    <asp:Label ID="year" runat="server" /> <asp:DropDownList ID="yearValue" runat="server" AutoPostBack="true" OnSelectedIndexChanged="SelIndexChange" />
    <asp:Label ID="month" runat="server" /> <asp:DropDownList ID="monthValue" runat="server" AutoPostBack="true" OnSelectedIndexChanged="SelIndexChange" />
    <asp:Label ID="day" runat="server" /> <asp:DropDownList ID="dayValue" runat="server" AutoPostBack="true" OnSelectedIndexChanged="SelIndexChange" />
    <asp:Label ID="lblTime" runat="server" />
    <asp:Label ID="hour" runat="server" /> <asp:DropDownList ID="hourValue" runat="server" AutoPostBack="true" OnSelectedIndexChanged="SelIndexChange" />
    <asp:Label ID="minute" runat="server" /> <asp:DropDownList ID="minuteValue" runat="server" AutoPostBack="true" OnSelectedIndexChanged="SelIndexChange" />
    <asp:Label ID="lblError" runat="server" CssClass="error" />
</span>
