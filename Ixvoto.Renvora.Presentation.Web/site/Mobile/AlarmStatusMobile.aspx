<%@ Page Language="C#" MasterPageFile="~/Mobile/MobilePanel.master" Inherits="Ixvoto.Presentation.Web.AlarmStatusMobile" %>
<asp:Content ContentPlaceHolderID="WorkingArea" runat="server">
    <p><asp:Label ID="lblInterval" runat="server" />
        <asp:DropDownList ID="lstInterval" runat="server" AutoPostBack="true" OnSelectedIndexChanged="lstInterval_SelectedIndexChanged" /></p>
    <p><asp:Image ID="EndingAlarmImageUrl" runat="server" />
        <asp:CheckBox ID="chkEndingAlarms" runat="server" AutoPostBack="true" OnCheckedChanged="chkResList_SelectedIndexChanged" /></p>
    <p><asp:Label ID="lblStatus" runat="server" /> / <asp:Label ID="lblResource" runat="server" /></p>
    <asp:GridView ID="gridRealTime" runat="server" AutoGenerateColumns="false" ShowHeader="false" AllowPaging="true" PageSize="10"
        EnableViewState="false" OnPageIndexChanging="gridRealTime_PageIndexChanging" OnRowCreated="gridRealTime_RowCreated">
        <Columns>
            <asp:ImageField DataImageUrlField="NoLinkImageURL" />
            <asp:ImageField DataImageUrlField="InstrAlarmImageUrl" />
            <asp:TemplateField>
                <ItemTemplate>
                    <asp:Label ID="lblInstrumentName" runat="server" />
                    <asp:GridView ID="gridRealTimeDetails" runat="server" AutoGenerateColumns="false" ShowHeader="false"
                        OnRowDataBound="gridRealTimeDetails_RowDataBound">
                        <Columns>
                            <asp:ImageField DataImageUrlField="ResourceImageUrl" />
                            <asp:BoundField DataField="ResourceName" />
                            <asp:BoundField DataField="AlmBeginTimeStamp" />
                            <asp:BoundField DataField="AlmConfirmedTimeStamp" />
                            <asp:BoundField DataField="AlmEndTimeStamp" />
                        </Columns>
                    </asp:GridView>
                </ItemTemplate>
            </asp:TemplateField>
        </Columns>
    </asp:GridView>
</asp:Content>
