<%@ Page Language="C#" MasterPageFile="~/MasterPage/MarketMakerMaster.master" Inherits="Forward_Marketmaker_olddahboard" Title="Saving Analysis" %>
<%@ Register Assembly="Auction" Namespace="System.Web.UI.DataVisualization.Charting" TagPrefix="asp" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <h2>Saving Analysis</h2>
    <table>
      <tr><td>Month</td><td><asp:CheckBoxList ID="chkMonths" runat="server" AutoPostBack="true" OnSelectedIndexChanged="chkMonths_SelectedIndexChanged" RepeatDirection="Horizontal" /></td></tr>
      <tr><td>Year</td><td><asp:ListBox ID="lstYears" runat="server" SelectionMode="Multiple" /></td></tr>
      <tr><td>Buyer</td><td><asp:DropDownList ID="ddlBuyerName" runat="server" AppendDataBoundItems="true" AutoPostBack="true" OnSelectedIndexChanged="ddlBuyerName_SelectedIndexChanged"><asp:ListItem Value="0">Select</asp:ListItem></asp:DropDownList></td></tr>
      <tr><td>Location</td><td><asp:ListBox ID="lstLocations" runat="server" SelectionMode="Multiple" AutoPostBack="true" OnSelectedIndexChanged="lstLocations_SelectedIndexChanged" /></td></tr>
      <tr><td>Category</td><td><asp:ListBox ID="lstCategories" runat="server" SelectionMode="Multiple" AutoPostBack="true" OnSelectedIndexChanged="lstCategories_SelectedIndexChanged" /></td></tr>
    </table>
    <asp:Button ID="btnSubmit" runat="server" Text="Submit" OnClick="btnSubmit_Click" />
    <asp:Button ID="btnclearfilter" runat="server" Text="Clear Filter" OnClick="btnclearfilter_Click" />
    <asp:Button ID="btnExportExcel" runat="server" Text="Export" Visible="false" OnClick="btnExportExcel_Click" />
    <asp:DropDownList ID="ddlcriteria" runat="server" Visible="false" AutoPostBack="true" OnSelectedIndexChanged="ddlcriteria_SelectedIndexChanged"><asp:ListItem Value="location">Location</asp:ListItem><asp:ListItem Value="category">Category</asp:ListItem></asp:DropDownList>
    <asp:Chart ID="Chart1" runat="server" EnableViewState="true" ViewStateContent="All" Width="700" Height="350"><ChartAreas><asp:ChartArea Name="ChartArea1" /></ChartAreas></asp:Chart>
    <asp:Chart ID="Chart2" runat="server" EnableViewState="true" ViewStateContent="All" Width="700" Height="350"><ChartAreas><asp:ChartArea Name="ChartArea2" /></ChartAreas></asp:Chart>
    <asp:Chart ID="Chart3" runat="server" EnableViewState="true" ViewStateContent="All" Width="700" Height="350"><ChartAreas><asp:ChartArea Name="ChartArea3" /></ChartAreas></asp:Chart>
    <asp:GridView ID="gvMISReport" runat="server" ShowFooter="true" OnRowDataBound="gvMISReport_RowDataBound" />
</asp:Content>
