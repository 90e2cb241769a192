<%@ Page Language="C#" Inherits="Forward_Supplier_MultibidAuctionallbidder" %>
<%@ Register Assembly="Auction" Namespace="AjaxControlToolkit" TagPrefix="ajax" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Lot Bidders</title></head>
<body>
  <form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <asp:LinkButton ID="lblLogout" runat="server" OnClick="lblLogout_Click">Home</asp:LinkButton>
    <asp:LinkButton ID="lnkRefresh" runat="server" OnClick="lnkRefresh_Click">Refresh</asp:LinkButton>
    <h2>Lot <asp:Label ID="lblAuctionId" runat="server" /></h2>
    <table>
      <tr><td>Seller</td><td><asp:Label ID="lblSellerName" runat="server" /></td></tr>
      <tr><td>Description</td><td><asp:Label ID="lblDescription" runat="server" /></td></tr>
      <tr><td>Item Category</td><td><asp:Label ID="lblItemCategory" runat="server" /></td></tr>
      <tr><td>Use of Item</td><td><asp:Label ID="lblUseOfItem" runat="server" /></td></tr>
      <tr><td>Location</td><td><asp:Label ID="lblLocation" runat="server" /></td></tr>
      <tr><td>Size</td><td><asp:Label ID="lblSize" runat="server" /></td></tr>
      <tr><td>Weight</td><td><asp:Label ID="lblWeight" runat="server" /></td></tr>
      <tr><td><asp:Label ID="lblqt" runat="server" Text="Quantity" /></td><td><asp:Label ID="lblQuantity" runat="server" /></td></tr>
      <tr><td>Unit of Measurement</td><td><asp:Label ID="lblUnitOfMeasurement" runat="server" /></td></tr>
      <tr><td>Reserve Price</td><td><asp:Label ID="lblReservePrice" runat="server" /></td></tr>
      <tr><td>Opening Bid</td><td><asp:Label ID="lblOpeningBid" runat="server" /></td></tr>
      <tr><td>Bid Increment</td><td><asp:Label ID="lblBidIncrement" runat="server" /></td></tr>
    </table>
    <asp:GridView ID="grvAucTaxDetails" runat="server" AutoGenerateColumns="false">
      <Columns>
        <asp:BoundField DataField="Description" HeaderText="Tax" />
        <asp:BoundField DataField="taxamount" HeaderText="Amount" />
      </Columns>
    </asp:GridView>
    <asp:GridView ID="gvMultibid" runat="server" AutoGenerateColumns="false" DataKeyNames="auctionid"
        OnRowDataBound="gvMultibid_RowDataBound" OnRowCommand="gvMultibid_RowCommand" OnRowCreated="gvMultibid_RowCreated"
        OnRowUpdating="gvMultibid_RowUpdating">
      <Columns>
        <asp:BoundField DataField="ItemName" HeaderText="Description" />
        <asp:TemplateField HeaderText="Auction Id">
          <ItemTemplate>
            <asp:LinkButton ID="lnkAuctionId" runat="server" CommandName="AuctionID" CommandArgument='<%# Container.DataItemIndex %>' Text='<%# Eval("auctionid") %>' />
          </ItemTemplate>
        </asp:TemplateField>
        <asp:BoundField DataField="EMD" HeaderText="EMD" />
        <asp:BoundField DataField="Quantity" HeaderText="Quantity" />
        <asp:BoundField DataField="biddername" HeaderText="Bidder" />
        <asp:BoundField DataField="bidrank" HeaderText="Rank" />
        <asp:BoundField DataField="bidamount" HeaderText="Best Bid" />
        <asp:BoundField DataField="bidtime" HeaderText="Last Bid Time" />
        <asp:BoundField DataField="OpeningPrice" HeaderText="Opening Bid" />
        <asp:BoundField DataField="Bids" HeaderText="Bids" />
        <asp:BoundField DataField="ReservePrice" HeaderText="Reserve Price" />
        <asp:BoundField DataField="EndTime" HeaderText="End Time" />
        <asp:BoundField DataField="L1Bid" HeaderText="L1 Bid" />
        <asp:BoundField DataField="result" HeaderText="Decision" />
        <asp:TemplateField HeaderText="Your Decision">
          <ItemTemplate>
            <asp:DropDownList ID="ddlOpinion" runat="server" Enabled="false">
              <asp:ListItem>Accept</asp:ListItem>
              <asp:ListItem>Confirm Later</asp:ListItem>
              <asp:ListItem>Reject</asp:ListItem>
            </asp:DropDownList>
            <asp:Button ID="btnSubmit" runat="server" Text="Submit" Enabled="false" OnClick="btnsubmit_Click" />
          </ItemTemplate>
        </asp:TemplateField>
        <asp:CommandField ShowSelectButton="true" />
      </Columns>
    </asp:GridView>
    <ajax:LineChart ID="LineChart1" runat="server" Visible="false" ChartTitle="Bids" />
  </form>
</body>
</html>
