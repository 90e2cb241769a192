<%@ Page Language="C#" MasterPageFile="~/MasterPage/MarketMakerMaster.master" Inherits="Forward_Marketmaker_MarketMaker" Title="MIS Report" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <h2>MIS Report</h2>
    <table>
      <tr><td>Month</td><td><asp:CheckBoxList ID="chkMonths" runat="server" AutoPostBack="true" OnSelectedIndexChanged="chkMonths_SelectedIndexChanged" RepeatDirection="Horizontal" /></td></tr>
      <tr><td>Year</td><td><asp:CheckBoxList ID="lstYears" runat="server" RepeatDirection="Horizontal" /></td></tr>
      <tr><td>Buyer</td><td><asp:DropDownList ID="ddlBuyerName" runat="server" AppendDataBoundItems="true" AutoPostBack="true" OnSelectedIndexChanged="ddlBuyerName_SelectedIndexChanged"><asp:ListItem Value="0">Select</asp:ListItem></asp:DropDownList></td></tr>
      <tr><td>Location</td><td><asp:CheckBoxList ID="lstLocations" runat="server" AutoPostBack="true" OnSelectedIndexChanged="lstLocations_SelectedIndexChanged" RepeatDirection="Horizontal" /></td></tr>
      <tr><td>Category</td><td><asp:CheckBoxList ID="lstCategories" runat="server" AutoPostBack="true" OnSelectedIndexChanged="lstCategories_SelectedIndexChanged" RepeatDirection="Horizontal" /></td></tr>
    </table>
    <asp:Button ID="btnSubmit" runat="server" Text="Submit" OnClick="btnSubmit_Click" />
    <asp:Button ID="btnclearfilter" runat="server" Text="Clear Filter" OnClick="btnclearfilter_Click" />
    <asp:Button ID="btnDownload" runat="server" Text="Download" OnClick="btnDownload_Click" />
    <table>
      <tr><td>Pre-RA Value</td><td><asp:Label ID="lblnuprera" runat="server" /></td></tr>
      <tr><td>Post-RA Value</td><td><asp:Label ID="lblnupostra" runat="server" /></td></tr>
      <tr><td>Total Saving</td><td><asp:Label ID="lbltotalsaving" runat="server" /></td></tr>
      <tr><td>Total Auctions</td><td><asp:Label ID="lbltotalauction" runat="server" /></td></tr>
      <tr><td>Successful</td><td><asp:Label ID="lbltotalsuccess" runat="server" /></td></tr>
      <tr><td>Unsuccessful</td><td><asp:Label ID="lbltotalunsuccess" runat="server" /></td></tr>
    </table>
    <asp:GridView ID="gvPOReport" runat="server" AutoGenerateColumns="false" OnRowDataBound="gvPOReport_RowDataBound" OnRowCreated="gvPOReport_RowCreated">
      <Columns>
        <asp:BoundField DataField="srno" HeaderText="Sr No" />
        <asp:BoundField DataField="rfqid" HeaderText="RFQ ID" />
        <asp:BoundField DataField="buyername" HeaderText="Buyer" />
        <asp:BoundField DataField="category" HeaderText="Category" />
        <asp:BoundField DataField="location" HeaderText="Location" />
        <asp:BoundField DataField="centrallocal" HeaderText="Central/Local" />
        <asp:BoundField DataField="prno" HeaderText="PR No" />
        <asp:BoundField DataField="qty" HeaderText="Qty" />
        <asp:BoundField DataField="lpp" HeaderText="LPP" />
        <asp:BoundField DataField="pricestatus" HeaderText="Price Status" />
        <asp:BoundField DataField="sbp" HeaderText="SBP" />
        <asp:BoundField DataField="preranegotiated" HeaderText="Pre-RA Negotiated" />
        <asp:BoundField DataField="postra" HeaderText="Post RA" />
        <asp:BoundField DataField="savingper" HeaderText="Saving %" />
        <asp:BoundField DataField="savings" HeaderText="Savings" />
        <asp:BoundField DataField="preannualised" HeaderText="Pre-RA Annualised" />
        <asp:BoundField DataField="postannualised" HeaderText="Post-RA Annualised" />
        <asp:BoundField DataField="vendorcnt" HeaderText="Vendors" />
        <asp:BoundField DataField="radecision" HeaderText="RA Decision" />
        <asp:BoundField DataField="synisecharges" HeaderText="Zenleno Charges" />
        <asp:BoundField DataField="invoicenno" HeaderText="Zenleno Invoice" />
        <asp:BoundField DataField="poapproval" HeaderText="PO Approval" />
        <asp:BoundField DataField="status" HeaderText="Status" />
        <asp:BoundField DataField="annualisedsavings" HeaderText="Annualised Savings" />
        <asp:BoundField DataField="tenure" HeaderText="Tenure" />
        <asp:BoundField DataField="remarks" HeaderText="Remarks" />
        <asp:BoundField DataField="gstno" HeaderText="GST No" />
        <asp:BoundField DataField="monthid" HeaderText="Month" />
        <asp:BoundField DataField="yearid" HeaderText="Year" />
      </Columns>
    </asp:GridView>
</asp:Content>
