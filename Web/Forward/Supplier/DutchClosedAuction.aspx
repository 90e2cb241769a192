<%@ Page Language="C#" Inherits="Forward_Supplier_DutchClosedAuction" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Closed Dutch Auction</title></head>
<body>
  <form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    Auctioneer: <asp:Label ID="lblUserName" runat="server" /> Officer: <asp:Label ID="Lblofficer" runat="server" />
    <asp:LinkButton ID="lblLogout" runat="server" OnClick="lblLogout_Click">Home</asp:LinkButton>
    <h2>Closed Dutch Lots</h2>
    <asp:GridView ID="gvMultibid" runat="server" AutoGenerateColumns="false" DataKeyNames="AuctionId"
        OnRowDataBound="gvMultibid_RowDataBound" OnRowCommand="gvMultibid_RowCommand" OnSelectedIndexChanged="gvMultibid_SelectedIndexChanged">
      <Columns>
        <asp:ButtonField CommandName="AuctionID" DataTextField="AuctionId" HeaderText="Auction Id" />
        <asp:BoundField DataField="ItemName" HeaderText="Item" />
        <asp:BoundField DataField="Quantity" HeaderText="Quantity" />
        <asp:BoundField DataField="RfqId" HeaderText="RFQ Id" />
        <asp:BoundField DataField="EndTime" HeaderText="End Time" />
        <asp:BoundField DataField="OpeningPriceForDutch" HeaderText="Opening Price" />
        <asp:BoundField DataField="ReservePriceForDutch" HeaderText="Reserve Price" />
        <asp:BoundField DataField="acceptedprice" HeaderText="Accepted Price" />
        <asp:BoundField DataField="biddername" HeaderText="Bidder" />
        <asp:BoundField DataField="result" HeaderText="Result" />
        <asp:TemplateField HeaderText="Your Decision">
          <ItemTemplate>
            <asp:DropDownList ID="ddlOpinion" runat="server" Enabled="false">
              <asp:ListItem>Accept</asp:ListItem>
              <asp:ListItem>Confirm Later</asp:ListItem>
              <asp:ListItem>No bid</asp:ListItem>
              <asp:ListItem>Reject</asp:ListItem>
            </asp:DropDownList>
            <asp:Button ID="btnSubmit" runat="server" Text="Submit" Enabled="false" OnClick="btnsubmit_Click" />
          </ItemTemplate>
        </asp:TemplateField>
        <asp:CommandField ShowSelectButton="true" />
      </Columns>
    </asp:GridView>
  </form>
</body>
</html>
