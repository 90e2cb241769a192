<%@ Page Language="C#" MasterPageFile="~/MasterPage/MarketMakerMaster.master" Inherits="Forward_Marketmaker_DetailSummary" Title="Detail Summary" %>
<%@ Register Assembly="Auction" Namespace="System.Web.UI.DataVisualization.Charting" TagPrefix="asp" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>Total Savings</h2>
    <table>
      <tr><td>Month</td><td><asp:ListBox ID="lstMonths" runat="server" SelectionMode="Multiple" /></td>
          <td>Year</td><td><asp:ListBox ID="lstYears" runat="server" SelectionMode="Multiple" /></td>
          <td>Location</td><td><asp:ListBox ID="lstLocations" runat="server" SelectionMode="Multiple" /></td>
          <td>Category</td><td><asp:ListBox ID="lstCategories" runat="server" SelectionMode="Multiple" /></td></tr>
    </table>
    <asp:Button ID="btnSubmit" runat="server" Text="Submit" OnClick="btnSubmit_Click" />
    <asp:Button ID="btnClear" runat="server" Text="Clear" OnClick="btnClear_Click" />
    <asp:GridView ID="gvDetailSummary" runat="server" />
    <asp:Chart ID="ChartSummary" runat="server" Width="700" Height="350"><ChartAreas><asp:ChartArea Name="ChartArea1" /></ChartAreas></asp:Chart>
</asp:Content>
