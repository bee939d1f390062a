<%@ Page Language="C#" MasterPageFile="~/WorkingArea.master" Inherits="Ixvoto.Presentation.Web.Settings.Scheduler_Actions" %>
<%@ Register TagPrefix="uc" TagName="PageTitle" Src="~/UC/PageTitle.ascx" %>
<%@ Register TagPrefix="uc" TagName="ToolBar" Src="~/UC/ToolBar.ascx" %>
<%@ Register TagPrefix="uc" TagName="GeneralMessage" Src="~/UC/GeneralMessage.ascx" %>
<%@ Register TagPrefix="uc" TagName="GenericClientServerConnector" Src="~/UC/GenericClientServerConnector.ascx" %>
<%@ Register TagPrefix="wde" Namespace="Ixvoto.Presentation.Web.UC" Assembly="Ixvoto.Renvora.Presentation.Web" %>
<%@ Register TagPrefix="uc" TagName="SubtabMenuScheduler" Src="~/UC/SubtabMenuScheduler.ascx" %>
<asp:Content ContentPlaceHolderID="PageTitleArea" runat="server">
    <uc:PageTitle ID="PageTitle1" runat="server" />
</asp:Content>
<asp:Content ContentPlaceHolderID="SubtabsArea" runat="server">
    <uc:SubtabMenuScheduler ID="SubtabMenuScheduler1" runat="server" />
</asp:Content>
<asp:Content ContentPlaceHolderID="ToolbarArea" runat="server">
    <uc:ToolBar ID="ToolBar1" runat="server" RecordEditCommandsVisible="true" PageEditCommandsVisible="true" />
</asp:Content>
<asp:Content ContentPlaceHolderID="ContentArea" runat="server">
    <uc:GeneralMessage ID="genMessage" runat="server" />
    <h2 id="TasksListTitle" runat="server"></h2>
    <wde:GenericGrid ID="gGridTasks" runat="server" IsList="true">
        <wde:GenericContainer ID="GenericContainer1" runat="server" ShowHeader="true">
            <wde:GenericText ID="colTaskName" runat="server" FieldName="Name" Selectable="true" />
            <wde:GenericText ID="colTaskDescription" runat="server" FieldName="Description" />
        </wde:GenericContainer>
    </wde:GenericGrid>
    <uc:GenericClientServerConnector ID="gcsConnector" runat="server" />
    <h2 id="TaskDetailsTitle" runat="server"></h2>
    <table><tbody>
    <asp:Literal ID="litActionTypes" runat="server" />
    <asp:Literal ID="litExportToFile" runat="server" />
    <asp:Literal ID="litCommands" runat="server" />
    </tbody></table>
</asp:Content>
