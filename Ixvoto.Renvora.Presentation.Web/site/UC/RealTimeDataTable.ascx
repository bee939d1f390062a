<%@ Control Language="C#" Inherits="UC_ucRealTimeDataTable" %>
<%@ Register TagPrefix="ext" Namespace="Ixvoto.Presentation.Web.Common" Assembly="Ixvoto.Presentation.Web.Common" %>
<ext:ExtGridView ID="GridRealTime" runat="server" AutoGenerateColumns="false" ShowHeader="false" CssClass="realtime"
    OnRowDataBound="GridRealTime_RowDataBound">
    <Columns>
        <asp:ImageField DataImageUrlField="InstrLinkImageUrl" />
        <asp:ImageField DataImageUrlField="InstrAlarmImageUrl" />
        <asp:TemplateField>
            <ItemTemplate>
                <%# Eval("InstrumentName") %>
                <asp:GridView ID="GridRealTimeDetails" runat="server" AutoGenerateColumns="false" ShowHeader="false">
                    <Columns>
                        <asp:ImageField DataImageUrlField="ResourceImageUrl" />
                        <asp:BoundField DataField="ResourceName" />
                        <asp:BoundField DataField="DispValue" />
                    </Columns>
                </asp:GridView>
            </ItemTemplate>
        </asp:TemplateField>
        <asp:ImageField DataImageUrlField="InstrCompressorImageUrl" />
        <asp:ImageField DataImageUrlField="InstrDefrostImageUrl" />
        <asp:ImageField DataImageUrlField="InstrFanImageUrl" />
        <asp:ImageField DataImageUrlField="InstrDoorImageUrl" />
    </Columns>
</ext:ExtGridView>
