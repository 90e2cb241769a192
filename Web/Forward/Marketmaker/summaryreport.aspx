<%@ Page Language="C#" MasterPageFile="~/MasterPage/MarketMakerMaster.master" Inherits="Forward_Marketmaker_summaryreport" Title="MIS Summary Report" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <h2>MIS Summary Report</h2>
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
    <asp:Button ID="btnDownload" runat="server" Text="Download" OnClick="btnDownload_Click" />
    <asp:GridView ID="gvPOReport" runat="server" AutoGenerateColumns="false" OnRowDataBound="gvPOReport_RowDataBound" OnRowCreated="gvPOReport_RowCreated">
      <Columns>
        <asp:BoundField DataField="srno" HeaderText="Sr No" />
        <asp:BoundField DataField="rfqid" HeaderText="RFQ ID" />
        <asp:BoundField DataField="buyername" HeaderText="Buyer" />
        <asp:BoundField DataField="category" HeaderText="Category" />
        <asp:BoundField DataField="location" HeaderText="Location" />
        <asp:BoundField DataField="centrallocal" HeaderText="Central/Local" />
        <asp:BoundField DataField="gstno" HeaderText="GST No" />
        <asp:BoundField DataField="prno" HeaderText="PR No" />
        <asp:BoundField DataField="pricestatus" HeaderText="Price Status" />
        <asp:BoundField DataField="qty" HeaderText="Qty" />
        <asp:BoundField DataField="vendorcnt" HeaderText="Vendors" />
        <asp:BoundField DataField="numberofauctions" HeaderText="Auctions" />
        <asp:BoundField DataField="endtime" HeaderText="End Time" />
        <asp:BoundField DataField="lpp" HeaderText="LPP" />
        <asp:BoundField DataField="sbp" HeaderText="SBP" />
        <asp:BoundField DataField="preranegotiated" HeaderText="Pre-RA Negotiated" />
        <asp:BoundField DataField="radecision" HeaderText="RA Decision" />
        <asp:BoundField DataField="savingper" HeaderText="Saving %" />
        <asp:BoundField DataField="postra" HeaderText="Post RA" />
        <asp:BoundField DataField="poapproval" HeaderText="PO Approval" />
        <asp:BoundField DataField="synisecharges" HeaderText="Zenleno Charges" />
        <asp:BoundField DataField="invoicenno" HeaderText="Zenleno Invoice" />
        <asp:BoundField DataField="status" HeaderText="Status" />
        <asp:BoundField DataField="savings" HeaderText="Savings" />
        <asp:BoundField DataField="tenure" HeaderText="Tenure" />
        <asp:BoundField DataField="remarks" HeaderText="Remarks" />
        <asp:BoundField DataField="monthid" HeaderText="Month" />
        <asp:BoundField DataField="yearid" HeaderText="Year" />
      </Columns>
    </asp:GridView>
</asp:Content>
