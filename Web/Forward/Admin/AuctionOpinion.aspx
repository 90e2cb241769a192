<%@ Page Language="C#" Inherits="Forward_Admin_AuctionOpinion" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Auction Opinion</title></head>
<body>
  <form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <asp:LinkButton ID="lblLogout" runat="server" OnClick="lblLogout_Click">Log out</asp:LinkButton>
    <h2>Decisions on closed auctions</h2>
    From Auction ID <asp:TextBox ID="txtFrom" runat="server" /> To Auction ID <asp:TextBox ID="txtTo" runat="server" />
    <asp:Button ID="btnGetAuction" runat="server" Text="Get Auctions" OnClick="btnGetAuction_Click" />
    <asp:GridView ID="gvMultibid" runat="server" AutoGenerateColumns="false" DataKeyNames="AuctionId"
        OnRowCommand="gvMultibid_RowCommand" OnRowDataBound="gvMultibid_RowDataBound" OnSelectedIndexChanged="gvMultibid_SelectedIndexChanged">
      <Columns>
        <asp:BoundField DataField="AuctionId" HeaderText="Auction Id" />
        <asp:BoundField DataField="ItemName" HeaderText="Item" />
        <asp:BoundField DataField="sellername" HeaderText="Seller" />
        <asp:BoundField DataField="RfqId" HeaderText="RFQ Id" />
        <asp:BoundField DataField="EndTime" HeaderText="End Time" />
        <asp:BoundField DataField="OpeningPrice" HeaderText="Opening Price" />
        <asp:BoundField DataField="ReservePrice" HeaderText="Reserve Price" />
        <asp:BoundField DataField="L1Bid" HeaderText="L1 Bid" />
        <asp:BoundField DataField="biddername" HeaderText="L1 Bidder" />
        <asp:BoundField DataField="result" HeaderText="Decision" />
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
