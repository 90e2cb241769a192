<%@ Page Language="C#" Inherits="Forward_Admin_DAEreport" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>DAE Report</title></head>
<body>
  <form id="form1" runat="server">
    <asp:Repeater ID="reptDisposalEventCatalogue" runat="server" OnItemDataBound="reptDisposalEventCatalogue_ItemDataBound"
      OnItemCommand="reptDisposalEventCatalogue_ItemCommand" OnLoad="reptDisposalEventCatalogue_Load"
      OnDataBinding="reptDisposalEventCatalogue_DataBinding">
      <HeaderTemplate>
        <table border="1">
          <tr><td colspan="14">DAE Report: Auction <asp:Label ID="lblAuctionIdFrom" runat="server" /> to <asp:Label ID="lblAuctionIdTo" runat="server" />,
            <asp:Label ID="lblstartDate" runat="server" />, <asp:Label ID="lblcategory" runat="server" /></td></tr>
          <tr>
            <th><asp:Label ID="lblhdaucid" runat="server" Text="AuctionID" /></th>
            <th><asp:Label ID="lblhddescription" runat="server" Text="Description" /></th>
            <th><asp:Label ID="lblhdqty" runat="server" Text="ApproxQty/Month" /></th>
            <th><asp:Label ID="lbluom" runat="server" Text="UOM" /></th>
            <th><asp:Label ID="lblopeningprice" runat="server" Text="Opening Price" /></th>
            <th><asp:Label ID="lblreserveprice" runat="server" Text="Reserve Price" /></th>
            <th><asp:Label ID="lbltotalreserveprice" runat="server" Text="Total Reserve Price" /></th>
            <th><asp:Label ID="lblmaxbidamount" runat="server" Text="Max. Bid Amount" /></th>
            <th><asp:Label ID="lbltotalmaxbidamount" runat="server" Text="Total Max Bid Amount" /></th>
            <th><asp:Label ID="lblhbidvsrprice" runat="server" Text="Highest Bid v/s Reserve Price (%)" /></th>
            <th><asp:Label ID="lblbiddername1" runat="server" Text="Bidder Name(1)" /></th>
            <th><asp:Label ID="lblsecondhbid" runat="server" Text="Second Highest Bid" /></th>
            <th><asp:Label ID="lblemd1" runat="server" Text="EMD" /></th>
            <th><asp:Label ID="lblbiddername2" runat="server" Text="Bidder Name(2)" /></th>
          </tr>
      </HeaderTemplate>
      <ItemTemplate>
          <tr>
            <td><asp:Label ID="lblAuctionId" runat="server" Text='<%# Eval("AuctionId") %>' /></td>
            <td><asp:Label ID="lbldesc" runat="server" Text='<%# Eval("Description") %>' /></td>
            <td><asp:Label ID="lblQty" runat="server" Text='<%# Eval("quantity") %>' /></td>
            <td><asp:Label ID="lblUOM" runat="server" Text='<%# Eval("UOM") %>' /></td>
            <td><asp:Label ID="lblOprice" runat="server" Text='<%# Eval("openingprice") %>' /></td>
            <td><asp:Label ID="lblRprice" runat="server" Text='<%# Eval("reserveprice") %>' /></td>
            <td><asp:Label ID="lblTotalRprice" runat="server" Text='<%# Eval("totalreserveprice") %>' /></td>
            <td><asp:Label ID="lblBidamt" runat="server" Text='<%# Eval("MaxbidAmount") %>' /></td>
            <td><asp:Label ID="lblTotalmaxbamt" runat="server" Text='<%# Eval("totalMaxbidAmount") %>' /></td>
            <td><asp:Label ID="lblHbidVsRprice" runat="server" Text='<%# Eval("HbidvsRprice") %>' /></td>
            <td><asp:Label ID="lblBidder1" runat="server" Text='<%# Eval("BidderName1") %>' /></td>
            <td><asp:Label ID="lblShighestbid" runat="server" Text='<%# Eval("SecondHighestBid") %>' /></td>
            <td><asp:Label ID="lblemd" runat="server" Text='<%# Eval("EMD") %>' /></td>
            <td><asp:Label ID="bidder2" runat="server" Text='<%# Eval("BidderName2") %>' /></td>
          </tr>
      </ItemTemplate>
      <FooterTemplate>
          <tr>
            <td><asp:Label ID="lblTotal" runat="server" Text="Total" /></td>
            <td><asp:Label ID="lblDescr" runat="server" /></td>
            <td><asp:Label ID="lblQtyTotal" runat="server" Text='<%# Getqtytot() %>' /></td>
            <td><asp:Label ID="lblUom" runat="server" /></td>
            <td><asp:Label ID="lblOpeningPrice" runat="server" Text='<%# Getopeningpricetot() %>' /></td>
            <td><asp:Label ID="lblReservePrice" runat="server" Text='<%# GetReservePrice() %>' /></td>
            <td><asp:Label ID="lblTotalReservePrice" runat="server" Text='<%# GetTotalReservePrice() %>' /></td>
            <td><asp:Label ID="lblMaxBidAmount" runat="server" /></td>
            <td><asp:Label ID="lblTotalMaxBidAmount" runat="server" Text='<%# GetTotalMaxbidAmount() %>' /></td>
            <td><asp:Label ID="lblhbidvsRPrice" runat="server" /></td>
            <td><asp:Label ID="lblBidderame1" runat="server" /></td>
            <td><asp:Label ID="lblSecondHighestbid" runat="server" /></td>
            <td><asp:Label ID="lblemd" runat="server" /><asp:Label ID="lblemd1" runat="server" /></td>
            <td><asp:Label ID="lblBidderName2" runat="server" /></td>
          </tr>
        </table>
      </FooterTemplate>
    </asp:Repeater>
    <asp:LinkButton ID="LinkButton1" runat="server" Text="Export to Excel" OnClick="LinkButton1_Click" />
    <asp:ImageButton ID="ImgBack" runat="server" ImageUrl="~/Images/blank.gif" AlternateText="Back" OnClick="ImgBack_Click" />
    <asp:ImageButton ID="ImgFooter" runat="server" ImageUrl="~/Images/blank.gif" AlternateText="" />
  </form>
</body>
</html>
