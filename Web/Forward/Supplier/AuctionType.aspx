<%@ Page Language="C#" Inherits="Forward_Supplier_AuctionType" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>My RFQs</title></head>
<body>
  <form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <h2>RFQs</h2>
    <asp:GridView ID="gvAuctionDetails" runat="server" AutoGenerateColumns="false" DataKeyNames="RfqId"
        OnRowCommand="gvAuctionDetails_RowCommand1" OnDataBound="gvAuctionDetails_DataBound">
      <Columns>
        <asp:ButtonField DataTextField="RfqId" HeaderText="RFQ" CommandName="RfqID" />
        <asp:BoundField DataField="rfqdescription" HeaderText="Description" />
        <asp:BoundField DataField="AuctionType" HeaderText="Auction Type" />
        <asp:BoundField DataField="Lots" HeaderText="Lots" />
        <asp:BoundField DataField="StartTime" HeaderText="Start" />
        <asp:BoundField DataField="EndTime" HeaderText="End" />
      </Columns>
    </asp:GridView>
  </form>
</body>
</html>
