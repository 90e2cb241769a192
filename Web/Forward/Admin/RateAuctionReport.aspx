<%@ Page Language="C#" Inherits="Forward_Admin_RateAuctionReport" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Rate Auction Report</title></head>
<body>
  <form id="form1" runat="server">
    <h2>Auction ratings and feedback</h2>
    <div id="DVBidTimeStamp" runat="server">
      <asp:GridView ID="grvRateAuctionDataReport" runat="server" AutoGenerateColumns="false" EmptyDataText="No ratings.">
        <Columns>
          <asp:BoundField DataField="AuctionId" HeaderText="Auction Id" />
          <asp:BoundField DataField="ItemName" HeaderText="Item" />
          <asp:BoundField DataField="icname" HeaderText="Rated By" />
          <asp:BoundField DataField="RegProcess" HeaderText="Registration" />
          <asp:BoundField DataField="MissingInfo" HeaderText="Missing Info" />
          <asp:BoundField DataField="MissingInfoDet" HeaderText="Missing Info Details" />
          <asp:BoundField DataField="QueriesAns" HeaderText="Queries Answered" />
          <asp:BoundField DataField="TechDiff" HeaderText="Technical Difficulty" />
          <asp:BoundField DataField="TechDiffDet" HeaderText="Technical Details" />
          <asp:BoundField DataField="Rating" HeaderText="Rating" />
          <asp:BoundField DataField="Feedback" HeaderText="Feedback" />
          <asp:BoundField DataField="RatedOn" HeaderText="Rated On" />
        </Columns>
      </asp:GridView>
    </div>
  </form>
</body>
</html>
