<%@ Page Language="C#" MasterPageFile="~/MasterPage/MarketMakerMaster.master" Inherits="Forward_Marketmaker_DigitalDash" Title="Digital Dashboard" %>
<%@ Register Assembly="Auction" Namespace="System.Web.UI.DataVisualization.Charting" TagPrefix="asp" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <h2>Digital Savings Dashboard</h2>
    <table>
      <tr><td>Month</td><td><asp:DropDownList ID="ddlmonth" runat="server"><asp:ListItem Value="All">All</asp:ListItem><asp:ListItem Value="1">January</asp:ListItem><asp:ListItem Value="2">February</asp:ListItem><asp:ListItem Value="3">March</asp:ListItem><asp:ListItem Value="4">April</asp:ListItem><asp:ListItem Value="5">May</asp:ListItem><asp:ListItem Value="6">June</asp:ListItem><asp:ListItem Value="7">July</asp:ListItem><asp:ListItem Value="8">August</asp:ListItem><asp:ListItem Value="9">September</asp:ListItem><asp:ListItem Value="10">October</asp:ListItem><asp:ListItem Value="11">November</asp:ListItem><asp:ListItem Value="12">December</asp:ListItem></asp:DropDownList></td>
          <td>Year</td><td><asp:DropDownList ID="ddlyear" runat="server"><asp:ListItem>2025</asp:ListItem><asp:ListItem>2026</asp:ListItem><asp:ListItem>2027</asp:ListItem><asp:ListItem>2028</asp:ListItem><asp:ListItem>2029</asp:ListItem><asp:ListItem>2030</asp:ListItem></asp:DropDownList></td></tr>
      <tr><td>Buyer</td><td><asp:DropDownList ID="ddlBuyerName" runat="server" AppendDataBoundItems="true" AutoPostBack="true" OnSelectedIndexChanged="ddlBuyerName_SelectedIndexChanged"><asp:ListItem Value="0">Select</asp:ListItem></asp:DropDownList></td>
          <td>Location</td><td><asp:DropDownList ID="ddlLocation" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0">All</asp:ListItem></asp:DropDownList></td></tr>
      <tr><td>Category</td><td><asp:DropDownList ID="ddlCategory" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0">All</asp:ListItem></asp:DropDownList></td>
          <td>Chart type</td><td><asp:DropDownList ID="ddlChartType" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlChartType_SelectedIndexChanged"><asp:ListItem>Column</asp:ListItem><asp:ListItem>Line</asp:ListItem><asp:ListItem>Bar</asp:ListItem></asp:DropDownList></td></tr>

    </table>
    <asp:Button ID="btnSubmit" runat="server" Text="Submit" OnClick="btnSubmit_Click" />
    <asp:Button ID="btnclearfilter" runat="server" Text="Clear Filter" OnClick="btnclearfilter_Click" />
    <asp:Chart ID="Chart1" runat="server" Width="700" Height="350"><ChartAreas><asp:ChartArea Name="ChartArea1" /></ChartAreas></asp:Chart>
    <asp:Chart ID="Chart2" runat="server" Width="700" Height="350"><ChartAreas><asp:ChartArea Name="ChartArea1" /><asp:ChartArea Name="ChartArea2" /></ChartAreas></asp:Chart>
    <asp:Chart ID="Chart3" runat="server" Width="700" Height="350"><ChartAreas><asp:ChartArea Name="ChartArea3" /></ChartAreas></asp:Chart>
    <asp:GridView ID="gvMISReport" runat="server" ShowFooter="true" OnRowDataBound="gvMISReport_RowDataBound" />
</asp:Content>
