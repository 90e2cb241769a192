<%@ Page Language="C#" Inherits="Forward_Buyer_CheckBuyerScreen" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Open RFQs</title></head>
<body>
  <form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <h2>Open RFQs</h2>
    <asp:GridView ID="gvAuctionDetails" runat="server" AutoGenerateColumns="false" DataKeyNames="RfqId"
        OnRowCommand="gvAuctionDetails_RowCommand1" OnDataBound="gvAuctionDetails_DataBound" OnRowDataBound="gvAuctionDetails_RowDataBound">
      <Columns>
        <asp:ButtonField HeaderText="RFQ" CommandName="RfqID" DataTextField="RfqId" />
        <asp:BoundField HeaderText="Description" DataField="rfqdescription" />
        <asp:BoundField HeaderText="Lots" DataField="lots" />
        <asp:BoundField HeaderText="Start Time" DataField="starttime" />
        <asp:BoundField HeaderText="End Time" DataField="endtime" />
      </Columns>
    </asp:GridView>
  </form>
</body>
</html>
