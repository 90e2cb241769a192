<%@ Page Language="C#" MasterPageFile="~/MasterPage/MarketMakerMaster.master" Inherits="Forward_Marketmaker_Dashboard_Report" Title="MIS Dashboard" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <h2><asp:Literal ID="litReportHeader" runat="server" Text="MIS/Dashboard Report" /></h2>
    <table>
      <tr><td>Month</td><td><asp:DropDownList ID="ddlmonth" runat="server"><asp:ListItem Value="0">Select</asp:ListItem><asp:ListItem Value="1">January</asp:ListItem><asp:ListItem Value="2">February</asp:ListItem><asp:ListItem Value="3">March</asp:ListItem><asp:ListItem Value="4">April</asp:ListItem><asp:ListItem Value="5">May</asp:ListItem><asp:ListItem Value="6">June</asp:ListItem><asp:ListItem Value="7">July</asp:ListItem><asp:ListItem Value="8">August</asp:ListItem><asp:ListItem Value="9">September</asp:ListItem><asp:ListItem Value="10">October</asp:ListItem><asp:ListItem Value="11">November</asp:ListItem><asp:ListItem Value="12">December</asp:ListItem></asp:DropDownList></td>
          <td>Year</td><td><asp:DropDownList ID="ddlyear" runat="server"><asp:ListItem Value="0">Select</asp:ListItem><asp:ListItem>2025</asp:ListItem><asp:ListItem>2026</asp:ListItem><asp:ListItem>2027</asp:ListItem><asp:ListItem>2028</asp:ListItem><asp:ListItem>2029</asp:ListItem><asp:ListItem>2030</asp:ListItem></asp:DropDownList></td></tr>
      <tr><td>Buyer</td><td><asp:DropDownList ID="ddlBuyerName" runat="server" AppendDataBoundItems="true" AutoPostBack="true" OnSelectedIndexChanged="ddlBuyerName_SelectedIndexChanged"><asp:ListItem Value="0">Select</asp:ListItem></asp:DropDownList></td>
          <td>Location</td><td><asp:DropDownList ID="ddlLocation" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0">All</asp:ListItem></asp:DropDownList></td></tr>
      <tr><td>Decision</td><td><asp:DropDownList ID="ddldecision" runat="server"><asp:ListItem Value="0">All</asp:ListItem><asp:ListItem>Success</asp:ListItem><asp:ListItem>Not Success</asp:ListItem></asp:DropDownList></td>
          <td>From / To</td><td><asp:TextBox ID="txtFromDate" runat="server" /> <asp:TextBox ID="txtToDate" runat="server" /></td></tr>
    </table>
    <asp:Button ID="btnSubmit" runat="server" Text="Submit" OnClick="btnSubmit_Click" />
    <asp:Button ID="btnclearfilter" runat="server" Text="Clear Filter" OnClick="btnclearfilter_Click" />
    <asp:GridView ID="gvMISReport" runat="server" AutoGenerateColumns="false" ShowFooter="true">
      <Columns>
        <asp:BoundField DataField="endtime" HeaderText="Date" DataFormatString="{0:dd-MMM-yyyy}" />
        <asp:BoundField DataField="rfqid" HeaderText="RFQ ID" />
        <asp:BoundField DataField="location" HeaderText="Location" />
        <asp:BoundField DataField="category" HeaderText="Category" />
        <asp:BoundField DataField="numberofauctions" HeaderText="Auctions" />
        <asp:BoundField DataField="radecision" HeaderText="RA Decision" />
        <asp:BoundField DataField="savings" HeaderText="Savings" DataFormatString="{0:N2}" />
        <asp:BoundField DataField="savingper" HeaderText="Saving %" />
        <asp:BoundField DataField="vendorcnt" HeaderText="Vendors" />
      </Columns>
    </asp:GridView>
    <div id="savingChart"></div>
    <script type="text/javascript">var labels = [<%= labels %>]; var savingPct = [<%= savingPct %>];</script>
</asp:Content>
