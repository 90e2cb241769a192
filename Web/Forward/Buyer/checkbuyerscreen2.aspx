<%@ Page Language="C#" Inherits="Forward_Buyer_checkbuyerscreen2" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Closed Auctions</title></head>
<body>
  <form id="form1" runat="server">
    <h2>Closed Auctions</h2>
    <asp:GridView ID="gvAuctionDetails" runat="server" AutoGenerateColumns="false" DataKeyNames="RfqId"
        OnRowCommand="gvAuctionDetails_RowCommand1" OnDataBound="gvAuctionDetails_DataBound">
      <Columns>
        <asp:ButtonField CommandName="RfqID" DataTextField="RfqId" HeaderText="RFQ Id" />
        <asp:BoundField DataField="rfqdescription" HeaderText="Description" />
        <asp:BoundField DataField="icname" HeaderText="Auctioneer" />
        <asp:BoundField DataField="StartTime" HeaderText="Start Time" />
        <asp:BoundField DataField="EndTime" HeaderText="End Time" />
        <asp:BoundField DataField="Lots" HeaderText="Lots" />
      </Columns>
    </asp:GridView>
  </form>
</body>
</html>
