<%@ Page Language="C#" MasterPageFile="~/WorkingArea.master" Inherits="Ixvoto.Presentation.Web.ParameterList" %>
<%@ Register TagPrefix="uc" TagName="PageTitle" Src="~/UC/PageTitle.ascx" %>
<%@ Register TagPrefix="uc" TagName="ToolBar" Src="~/UC/ToolBar.ascx" %>
<asp:Content ContentPlaceHolderID="PageTitleArea" runat="server">
    <uc:PageTitle ID="PageTitle1" runat="server" />
</asp:Content>
<asp:Content ContentPlaceHolderID="ToolbarArea" runat="server">
    <uc:ToolBar ID="ToolBar1" runat="server" BackVisible="true" PrintVisible="true" ParametersCommandsVisible="true" DataSheetVisible="true" />
</asp:Content>
<asp:Content ContentPlaceHolderID="ContentArea" runat="server">
    <p>
        <asp:Label ID="currSelection" runat="server" />
        <asp:Label ID="lblDeviceName" runat="server" /><asp:Label ID="lblDeviceNameValue" runat="server" />
        <asp:Label ID="lblDeviceModel" runat="server" /><asp:Label ID="lblDeviceModelValue" runat="server" />
        <asp:Label ID="lblDeviceAdd" runat="server" /><asp:Label ID="lblDeviceAddressValue" runat="server" />
    </p>
    <p>
        <asp:Label ID="lblNetwork" runat="server" />
        <asp:CheckBox ID="cbkEnableNtw" runat="server" AutoPostBack="true" OnCheckedChanged="cbkEnableNtw_CheckedChanged" />
        <asp:Label ID="lblEnable" runat="server" />
    </p>
    <p>
        <asp:Label ID="lblLegend" runat="server" />
        <asp:Label ID="lblReadWrite" runat="server" ForeColor="Black" />
        <asp:Label ID="lblReadOnly" runat="server" ForeColor="Blue" />
    </p>
    <asp:Panel ID="ewcmPanel" runat="server" Visible="false">
        <asp:Label ID="lblCrcEwcm" runat="server" />
        <asp:RadioButton ID="radioCelsius" runat="server" Text="°C" AutoPostBack="true" OnCheckedChanged="radioCelsius_CheckedChanged" />
        <asp:RadioButton ID="radioFar" runat="server" Text="°F" AutoPostBack="true" OnCheckedChanged="radioFar_CheckedChanged" />
        <asp:RadioButton ID="radioBar" runat="server" Text="Bar" AutoPostBack="true" OnCheckedChanged="radioBar_CheckedChanged" />
        <asp:RadioButton ID="radioPsi" runat="server" Text="Psi" AutoPostBack="true" OnCheckedChanged="radioPsi_CheckedChanged" />
        <asp:CheckBox ID="cbkDisableAutoConversionRelatedParams" runat="server" AutoPostBack="true" OnCheckedChanged="cbkDisableAutoConversionRelatedParams_CheckedChanged" />
        <asp:Label ID="lblDisableAutoConversionRelatedParams" runat="server" />
        <asp:Label ID="lblStartAcquisitionToEnableFuncionality" runat="server" />
    </asp:Panel>
    <asp:Panel ID="uplPanel" runat="server" Visible="false">
        <asp:Label ID="lblUploadTitle" runat="server" />
        <asp:FileUpload ID="FileUpload1" runat="server" />
        <asp:Button ID="btnUpload" runat="server" OnClick="btnUpload_Click" />
        <asp:Label ID="lblUploadError" runat="server" CssClass="error" />
    </asp:Panel>
    <asp:GridView ID="grdParameters" runat="server" AutoGenerateColumns="false" OnRowDataBound="grdParameters_RowDataBound">
        <Columns>
            <asp:TemplateField>
                <HeaderTemplate><asp:CheckBox ID="chkAll" runat="server" AutoPostBack="true" OnCheckedChanged="chkAll_CheckedChanged" /></HeaderTemplate>
                <ItemTemplate><asp:CheckBox ID="chk" runat="server" /></ItemTemplate>
            </asp:TemplateField>
            <asp:BoundField DataField="ParamID" />
            <asp:BoundField DataField="ParamLabel" />
            <asp:BoundField DataField="ParamCurrentValue" />
            <asp:TemplateField>
                <ItemTemplate><asp:TextBox ID="txtNewValue" runat="server" /></ItemTemplate>
            </asp:TemplateField>
            <asp:BoundField DataField="ParamDescription" />
            <asp:BoundField DataField="ParamMin" />
            <asp:BoundField DataField="ParamMax" />
            <asp:BoundField DataField="ParamUnit" />
            <asp:BoundField DataField="ParamType" />
            <asp:BoundField DataField="ParamDecPos" />
        </Columns>
    </asp:GridView>
</asp:Content>
