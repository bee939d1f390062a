<%@ Control Language="C#" Inherits="UC_PlantView" %>
<%@ Register TagPrefix="ext" Namespace="Ixvoto.Presentation.Web.Common" Assembly="Ixvoto.Presentation.Web.Common" %>
<asp:LinkButton ID="lnbAll" runat="server" Text="*" OnClick="lnbAll_Click" />
<asp:LinkButton ID="lnbSelected" runat="server" Text="v" OnClick="lnbSelected_Click" />
<asp:Panel ID="pP" runat="server" ScrollBars="Auto">
    <ext:ExtGridView ID="gP" runat="server" AutoGenerateColumns="false" ShowHeader="false" AllowPaging="true" PageSize="20"
        OnPageIndexChanging="gridPlantCfg_PageIndexChanging" OnRowDataBound="gridPlantCfg_RowDataBound">
        <Columns>
            <asp:TemplateField><ItemTemplate><asp:Image runat="server" ImageUrl='<%# Eval("InstrImageUrl") %>' /></ItemTemplate></asp:TemplateField>
            <asp:TemplateField>
                <ItemTemplate>
                    <%# Eval("InstrumentName") %>
                    <asp:GridView ID="gPR" runat="server" AutoGenerateColumns="false" ShowHeader="false">
                        <Columns>
                            <asp:TemplateField><ItemTemplate><asp:Literal ID="lblCheckBox" runat="server" /></ItemTemplate></asp:TemplateField>
                            <asp:TemplateField><ItemTemplate><asp:Panel ID="pC" runat="server" CssClass="colorpicker" Width="12px" Height="12px" /></ItemTemplate></asp:TemplateField>
                            <asp:TemplateField><ItemTemplate><asp:Image runat="server" ImageUrl='<%# Eval("ResourceImageUrl") %>' /></ItemTemplate></asp:TemplateField>
                            <asp:BoundField DataField="VRName" />
                        </Columns>
                    </asp:GridView>
                </ItemTemplate>
            </asp:TemplateField>
        </Columns>
    </ext:ExtGridView>
</asp:Panel>
