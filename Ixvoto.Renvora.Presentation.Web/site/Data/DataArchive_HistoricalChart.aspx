<%@ Page Language="C#" MasterPageFile="~/WorkingArea.master" Inherits="Ixvoto.Renvora.Presentation.Web.DataArchive_HistoricalChart" %>
<%@ Register TagPrefix="uc" TagName="PageTitle" Src="~/UC/PageTitle.ascx" %>
<%@ Register TagPrefix="uc" TagName="ToolBar" Src="~/UC/ToolBar.ascx" %>
<%@ Register TagPrefix="uc" TagName="SubtabMenuDataArchive" Src="~/UC/SubtabMenuDataArchive.ascx" %>
<%@ Register TagPrefix="uc" TagName="PlantView" Src="~/UC/UC_DataArchive_PlantView.ascx" %>
<%@ Register TagPrefix="uc" TagName="Chart" Src="~/UC/Chart.ascx" %>
<asp:Content ContentPlaceHolderID="PageTitleArea" runat="server">
    <uc:PageTitle ID="PageTitle1" runat="server" />
</asp:Content>
<asp:Content ContentPlaceHolderID="SubtabsArea" runat="server">
    <uc:SubtabMenuDataArchive ID="SubtabMenuDataArchive1" runat="server" />
</asp:Content>
<asp:Content ContentPlaceHolderID="ToolbarArea" runat="server">
    <uc:ToolBar ID="ToolBar1" runat="server" BackVisible="true" ChartCommandsVisible="true" />
</asp:Content>
<asp:Content ContentPlaceHolderID="ContentArea" runat="server">
    <p><asp:Label ID="lblCurrentSelection" runat="server" />:
        <asp:Label ID="lblFrom" runat="server" /> <asp:Label ID="lblDateFrom" runat="server" />
        <asp:Label ID="lblTo" runat="server" /> <asp:Label ID="lblDateTo" runat="server" /></p>
    <p><asp:Label ID="lblPlantCfg" runat="server" />: <asp:Label ID="lblPlantCfgValue" runat="server" /></p>
    <asp:Panel ID="configPanel" runat="server" style="display:none">
        <asp:Panel ID="chartConfig" runat="server">
            <h3><asp:Label ID="general" runat="server" /></h3>
            <p><asp:Label ID="viewMarkerLabel" runat="server" /> <asp:CheckBox ID="viewMarker" runat="server" /></p>
            <p><asp:Label ID="colorBackLabel" runat="server" /> <asp:DropDownList ID="colorBack" runat="server" /></p>
            <p><asp:Label ID="headerLabel" runat="server" /> <asp:TextBox ID="header" runat="server" /></p>
            <h3><asp:Label ID="mainGridLabel" runat="server" /></h3>
            <p><asp:Label ID="colorGridMainLabel" runat="server" /> <asp:DropDownList ID="colorGridMain" runat="server" /></p>
            <p><asp:Label ID="numSeparXMainLabel" runat="server" /> <asp:TextBox ID="numSeparXMain" runat="server" /></p>
            <p><asp:Label ID="numSeparYMainLabel" runat="server" /> <asp:TextBox ID="numSeparYMain" runat="server" />
                <asp:RangeValidator ID="RangeValidator1" runat="server" ControlToValidate="numSeparYMain" Type="Integer" MinimumValue="0" MaximumValue="32767" Text="*" />
                <asp:RequiredFieldValidator ID="RequireField1" runat="server" ControlToValidate="numSeparYMain" Text="*" /></p>
            <p><asp:Label ID="mainGridWidthLabel" runat="server" /> <asp:TextBox ID="mainGridWidth" runat="server" />
                <asp:RangeValidator ID="RangeValidator2" runat="server" ControlToValidate="mainGridWidth" Type="Integer" MinimumValue="0" MaximumValue="32767" Text="*" />
                <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="mainGridWidth" Text="*" /></p>
            <h3><asp:Label ID="secGridLabel" runat="server" /></h3>
            <p><asp:Label ID="viewSecGridLabel" runat="server" /> <asp:CheckBox ID="viewSecGrid" runat="server" /></p>
            <p><asp:Label ID="colorGridSecLabel" runat="server" /> <asp:DropDownList ID="colorGridSec" runat="server" /></p>
            <p><asp:Label ID="numSeparXSecLabel" runat="server" /> <asp:TextBox ID="numSeparXSec" runat="server" /></p>
            <p><asp:Label ID="numSeparYSecLabel" runat="server" /> <asp:TextBox ID="numSeparYSec" runat="server" />
                <asp:RangeValidator ID="RangeValidator4" runat="server" ControlToValidate="numSeparYSec" Type="Integer" MinimumValue="0" MaximumValue="32767" Text="*" />
                <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="numSeparYSec" Text="*" /></p>
            <p><asp:Label ID="secGridWidthLabel" runat="server" /> <asp:TextBox ID="secGridWidth" runat="server" />
                <asp:RangeValidator ID="RangeValidator5" runat="server" ControlToValidate="secGridWidth" Type="Integer" MinimumValue="0" MaximumValue="32767" Text="*" />
                <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="secGridWidth" Text="*" /></p>
            <h3><asp:Label ID="axesLabel" runat="server" /></h3>
            <asp:GridView ID="axes" runat="server" AutoGenerateColumns="false" OnRowDataBound="axes_RowDataBound">
                <Columns>
                    <asp:BoundField DataField="IDAxis" />
                    <asp:BoundField DataField="NumOrder" />
                    <asp:BoundField DataField="UM" />
                    <asp:TemplateField><ItemTemplate><asp:DropDownList ID="PositionAxis" runat="server" /></ItemTemplate></asp:TemplateField>
                    <asp:TemplateField><ItemTemplate><asp:TextBox ID="YMin" runat="server" Text='<%# Eval("YMin") %>' /></ItemTemplate></asp:TemplateField>
                    <asp:TemplateField><ItemTemplate><asp:TextBox ID="YMax" runat="server" Text='<%# Eval("YMax") %>' /></ItemTemplate></asp:TemplateField>
                </Columns>
            </asp:GridView>
            <h3><asp:Label ID="sectionLabel" runat="server" /></h3>
            <p><asp:Label ID="digInputSectionLabel" runat="server" /> <asp:DropDownList ID="digInputSection" runat="server" /></p>
            <p><asp:Label ID="colorSectionLabel" runat="server" /> <asp:DropDownList ID="colorSection" runat="server" /></p>
            <p><asp:Button ID="saveChartConfig" runat="server" OnClick="SaveChartConfig_Click" />
               <asp:Button ID="cancelChartConfig" runat="server" OnClick="CancelChartConfig_Click" CausesValidation="false" /></p>
        </asp:Panel>
    </asp:Panel>
    <asp:Panel ID="pnlHistoricalChart" runat="server">
        <uc:Chart ID="chart" runat="server" />
    </asp:Panel>
    <h3><asp:Label ID="lblLegenda" runat="server" /></h3>
    <uc:PlantView ID="PlantView1" runat="server" />
</asp:Content>
