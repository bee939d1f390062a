<%@ Page Language="C#" Inherits="Ixvoto.Renvora.Presentation.Web.HistoricalChartConfig" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><title>Chart</title></head>
<body>
<form id="Form1" runat="server">
<asp:Panel ID="chartConfig" runat="server">
    <h3><asp:Label ID="general" runat="server" /></h3>
    <p><asp:Label ID="viewMarkerLabel" runat="server" /> <asp:CheckBox ID="viewMarker" runat="server" /></p>
    <p><asp:Label ID="colorBackLabel" runat="server" /> <asp:DropDownList ID="colorBack" runat="server" /></p>
    <p><asp:Label ID="headerLabel" runat="server" /> <asp:TextBox ID="header" runat="server" /></p>
    <h3><asp:Label ID="mainGridLabel" runat="server" /></h3>
    <p><asp:Label ID="colorGridMainLabel" runat="server" /> <asp:DropDownList ID="colorGridMain" runat="server" /></p>
    <p><asp:Label ID="numSeparXMainLabel" runat="server" /> <asp:TextBox ID="numSeparXMain" runat="server" /></p>
    <p><asp:Label ID="numSeparYMainLabel" runat="server" /> <asp:TextBox ID="numSeparYMain" runat="server" /></p>
    <p><asp:Label ID="mainGridWidthLabel" runat="server" /> <asp:TextBox ID="mainGridWidth" runat="server" /></p>
    <h3><asp:Label ID="secGridLabel" runat="server" /></h3>
    <p><asp:Label ID="viewSecGridLabel" runat="server" /> <asp:CheckBox ID="viewSecGrid" runat="server" /></p>
    <p><asp:Label ID="colorGridSecLabel" runat="server" /> <asp:DropDownList ID="colorGridSec" runat="server" /></p>
    <p><asp:Label ID="numSeparXSecLabel" runat="server" /> <asp:TextBox ID="numSeparXSec" runat="server" /></p>
    <p><asp:Label ID="numSeparYSecLabel" runat="server" /> <asp:TextBox ID="numSeparYSec" runat="server" /></p>
    <p><asp:Label ID="secGridWidthLabel" runat="server" /> <asp:TextBox ID="secGridWidth" runat="server" /></p>
    <h3><asp:Label ID="axesLabel" runat="server" /></h3>
    <asp:GridView ID="axes" runat="server" AutoGenerateColumns="false" OnRowDataBound="axes_RowDataBound" OnSorting="axes_Sorting">
        <Columns>
            <asp:BoundField DataField="IDAxis" />
            <asp:BoundField DataField="NumOrder" />
            <asp:BoundField DataField="UM" />
            <asp:TemplateField><ItemTemplate><asp:DropDownList ID="PositionAxis" runat="server" /></ItemTemplate></asp:TemplateField>
            <asp:BoundField DataField="YMin" />
            <asp:BoundField DataField="YMax" />
        </Columns>
    </asp:GridView>
    <h3><asp:Label ID="sectionLabel" runat="server" /></h3>
    <p><asp:Label ID="digInputSectionLabel" runat="server" /> <asp:DropDownList ID="digInputSection" runat="server" /></p>
    <p><asp:Label ID="colorSectionLabel" runat="server" /> <asp:DropDownList ID="colorSection" runat="server" /></p>
    <p><asp:Button ID="save" runat="server" OnClick="Save_Click" /> <asp:Button ID="cancel" runat="server" OnClientClick="window.close(); return false;" /></p>
</asp:Panel>
</form>
</body>
</html>
