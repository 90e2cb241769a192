<%@ Page Language="C#" Inherits="Forward_Admin_Counter_Offer_Report_Selvaro" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Counter Offer Report</title></head>
<body>
  <form id="form1" runat="server">
    <h2>Counter Offer Report</h2>
    <asp:GridView ID="gvMultibid" runat="server" AutoGenerateColumns="false" OnRowDataBound="gvMultibid_RowDataBound" EmptyDataText="No bids.">
      <Columns>
        <asp:BoundField DataField="AuctionId" HeaderText="Auction Id" />
        <asp:BoundField DataField="ItemName" HeaderText="Item" />
        <asp:BoundField DataField="Quantity" HeaderText="Quantity" />
        <asp:BoundField DataField="EndTime" HeaderText="End Time" />
        <asp:BoundField DataField="OpeningPrice" HeaderText="Opening Price" />
        <asp:BoundField DataField="ReservePrice" HeaderText="Reserve Price" />
        <asp:BoundField DataField="biddername" HeaderText="Bidder" />
        <asp:BoundField DataField="bidamount" HeaderText="Bid" />
        <asp:BoundField DataField="L1Bid" HeaderText="L1 Bid" />
        <asp:BoundField DataField="bidrank" HeaderText="Rank" />
        <asp:BoundField DataField="counteroffer" HeaderText="Counter Offer" />
        <asp:BoundField DataField="remark" HeaderText="Remark" />
        <asp:BoundField DataField="opinion" HeaderText="Supplier Decision" />
        <asp:BoundField DataField="bidderdresponse" HeaderText="Bidder Response" />
      </Columns>
    </asp:GridView>
    <asp:Button ID="expbtn" runat="server" Text="Export to Excel" OnClick="expbtn_Click" />
    <asp:Button ID="btnback" runat="server" Text="Back" OnClick="btnback_Click" />
  </form>
</body>
</html>
