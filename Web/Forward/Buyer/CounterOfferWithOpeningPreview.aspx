<%@ Page Language="C#" Inherits="Forward_Buyer_CounterOfferWithOpeningPreview" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Counter Offers</title></head>
<body>
  <form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <asp:LinkButton ID="lnkLogoff" runat="server" OnClick="lnkLogoff_Click">Log off</asp:LinkButton>
    <h2>Counter Offers</h2>
    Auctioneer: <asp:DropDownList ID="ddlSellerName" runat="server" AppendDataBoundItems="true" DataTextField="icname" DataValueField="icname">
      <asp:ListItem>Select</asp:ListItem>
    </asp:DropDownList>
    <asp:GridView ID="GvClosedaAuction" runat="server" AutoGenerateColumns="false" DataKeyNames="AuctionId"
        OnRowDataBound="GvClosedaAuction_RowDataBound" OnRowCommand="GvClosedaAuction_RowCommand"
        OnPageIndexChanging="GvClosedaAuction_PageIndexChanging" OnDataBound="GvClosedaAuction_DataBound" EmptyDataText="No counter offers.">
      <Columns>
        <asp:TemplateField HeaderText="Auction Id">
          <ItemTemplate><asp:LinkButton ID="lnkAuctionId" runat="server" CommandName="AuctionID" CommandArgument='<%# Container.DataItemIndex %>' Text='<%# Eval("AuctionId") %>' /></ItemTemplate>
        </asp:TemplateField>
        <asp:BoundField DataField="ItemName" HeaderText="Lot" />
        <asp:BoundField DataField="Quantity" HeaderText="Quantity" />
        <asp:BoundField DataField="EndTime" HeaderText="End Time" />
        <asp:BoundField DataField="bidamount" HeaderText="Your Bid" />
        <asp:BoundField DataField="counteroffer" HeaderText="Counter Offer" />
        <asp:BoundField DataField="remark" HeaderText="Remark" />
        <asp:BoundField DataField="bidderdresponse" HeaderText="Your Choice" />
        <asp:BoundField DataField="L1Bid" HeaderText="L1 Bid" />
        <asp:BoundField DataField="sellername" HeaderText="Auctioneer" />
        <asp:BoundField DataField="accountcd" HeaderText="Auctioneer Id" />
        <asp:TemplateField HeaderText="Decision">
          <ItemTemplate>
            <asp:DropDownList ID="ddlOpinion" runat="server">
              <asp:ListItem>Accept</asp:ListItem>
              <asp:ListItem>Reject</asp:ListItem>
            </asp:DropDownList>
            <asp:Button ID="btnSubmit" runat="server" Text="Submit" OnClick="btnSubmit_Click" />
          </ItemTemplate>
        </asp:TemplateField>
      </Columns>
    </asp:GridView>
  </form>
</body>
</html>
