<%@ Page Language="C#" MasterPageFile="~/WorkingArea.master" Inherits="Ixvoto.Renvora.Presentation.Web.DataArchive" %>
<%@ Register TagPrefix="uc" TagName="PageTitle" Src="~/UC/PageTitle.ascx" %>
<%@ Register TagPrefix="uc" TagName="ToolBar" Src="~/UC/ToolBar.ascx" %>
<%@ Register TagPrefix="uc" TagName="SubtabMenuDataArchive" Src="~/UC/SubtabMenuDataArchive.ascx" %>
<asp:Content ContentPlaceHolderID="PageTitleArea" runat="server">
    <uc:PageTitle ID="PageTitle1" runat="server" />
</asp:Content>
<asp:Content ContentPlaceHolderID="SubtabsArea" runat="server">
    <uc:SubtabMenuDataArchive ID="stmDataArchive" runat="server" />
</asp:Content>
<asp:Content ContentPlaceHolderID="ToolbarArea" runat="server">
    <uc:ToolBar ID="tlbForRestore" runat="server" RestoreVisible="true" />
</asp:Content>
<asp:Content ContentPlaceHolderID="ContentArea" runat="server">
    <h3 title="<%= QuestionMark %>"><asp:Literal ID="litDataImportSettings" runat="server" /></h3>
    <p>
        <asp:CheckBox ID="chkData" runat="server" AutoPostBack="true" OnCheckedChanged="chkPeriods_CheckedChanged" />
        <asp:CheckBox ID="chkAlarms" runat="server" AutoPostBack="true" OnCheckedChanged="chkPeriods_CheckedChanged" />
    </p>
    <h3><asp:Literal ID="litPeriodSelection" runat="server" /></h3>
    <p>
        <asp:Literal ID="litFrom1" runat="server" />
        <asp:DropDownList ID="ddlMonthFrom" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlMonth_SelectedIndexChanged" />
        <asp:Literal ID="litTo1" runat="server" />
        <asp:DropDownList ID="ddlMonthTo" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlMonth_SelectedIndexChanged" />
    </p>
    <h3><asp:Literal ID="litStorage" runat="server" /></h3>
    <p><asp:Literal ID="litPath" runat="server" />: <asp:Label ID="lblPathFilePlant" runat="server" /></p>
    <p><asp:Literal ID="litAvailableData" runat="server" />: <asp:Label ID="lblAvailablePeriod" runat="server" /></p>
    <p><asp:Literal ID="litFilesSize" runat="server" />: <asp:Label ID="lblFilesSize" runat="server" /></p>
    <div id="boxDataArchiveCurrentContainer" runat="server">
        <h3><asp:Literal ID="litCurrentlyImportedData" runat="server" /></h3>
        <p><asp:Literal ID="litName" runat="server" />: <asp:Literal ID="litNameValue" runat="server" /></p>
        <p><asp:Literal ID="litNotes" runat="server" />: <asp:Literal ID="litNotesValue" runat="server" /></p>
        <p><asp:Literal ID="litType" runat="server" />: <asp:Literal ID="litTypeValue" runat="server" /></p>
        <p><asp:Literal ID="litFrom2" runat="server" /> <asp:Literal ID="litFrom2Value" runat="server" />
           <asp:Literal ID="litTo2" runat="server" /> <asp:Literal ID="litTo2Value" runat="server" /></p>
    </div>
    <asp:Literal ID="noRestoreActionDoneLiteral" runat="server" />
</asp:Content>
