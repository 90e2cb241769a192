<%@ Page Language="C#" Inherits="Forward_Admin_DutchDAEReport" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Dutch DAE Report</title></head>
<body>
  <form id="form1" runat="server">
    <asp:Repeater ID="reptDisposalEventCatalogue" runat="server" OnItemDataBound="reptDisposalEventCatalogue_ItemDataBound"
      OnItemCommand="reptDisposalEventCatalogue_ItemCommand" OnLoad="reptDisposalEventCatalogue_Load"
      OnDataBinding="reptDisposalEventCatalogue_DataBinding">
      <HeaderTemplate>
        <table border="1">
          <tr><td colspan="15">Dutch DAE Report: Auction <asp:Label ID="lblAuctionIdFrom" runat="server" /> to <asp:Label ID="lblAuctionIdTo" runat="server" />,
            <asp:Label ID="lblstartDate" runat="server" />, <asp:Label ID="lblcategory" runat="server" /></td></tr>
          <tr>
            <th id="h1" runat="server">AuctionID</th>
            <th id="h2" runat="server">Description</th>
            <th id="h3" runat="server">ApproxQty/Month</th>
            <th id="h4" runat="server">UOM</th>
            <th id="h5" runat="server">Opening Price</th>
            <th id="h6" runat="server">Reserve Price</th>
            <th id="h7" runat="server">Total Reserve Price</th>
            <th id="h8" runat="server">Max. Bid Amount</th>
            <th id="h9" runat="server">Total Max Bid Amount</th>
            <th id="h10" runat="server">Highest Bid v/s Reserve Price (%)</th>
            <th id="h11" runat="server">Bidder Name(1)</th>
            <th id="h12" runat="server">Second Highest Bid</th>
            <th id="h13" runat="server">Bidder Name(2)</th>
            <th id="h14" runat="server">EMD</th>
            <th id="h15" runat="server">End Time</th>
          </tr>
      </HeaderTemplate>
      <ItemTemplate>
          <tr>
            <td id="i1" runat="server"><asp:Label ID="lblAuctionId" runat="server" Text='<%# Eval("AuctionId") %>' /></td>
            <td id="i2" runat="server"><asp:Label ID="lbldesc" runat="server" Text='<%# Eval("Description") %>' /></td>
            <td id="i3" runat="server"><asp:Label ID="lblQty" runat="server" Text='<%# Eval("quantity") %>' /></td>
            <td id="i4" runat="server"><asp:Label ID="lblUOM" runat="server" Text='<%# Eval("UOM") %>' /></td>
            <td id="i5" runat="server"><asp:Label ID="lblOprice" runat="server" Text='<%# Eval("openingprice") %>' /></td>
            <td id="i6" runat="server"><asp:Label ID="lblRprice" runat="server" Text='<%# Eval("reserveprice") %>' /></td>
            <td id="i7" runat="server"><asp:Label ID="lblTotalRprice" runat="server" Text='<%# Eval("totalreserveprice") %>' /></td>
            <td id="i8" runat="server"><asp:Label ID="lblBidamt" runat="server" Text='<%# Eval("MaxbidAmount") %>' /></td>
            <td id="i9" runat="server"><asp:Label ID="lblTotalmaxbamt" runat="server" Text='<%# Eval("totalMaxbidAmount") %>' /></td>
            <td id="i10" runat="server"><asp:Label ID="lblHbidVsRprice" runat="server" Text='<%# Eval("HbidvsRprice") %>' /></td>
            <td id="i11" runat="server"><asp:Label ID="lblBidder1" runat="server" Text='<%# Eval("BidderName1") %>' /></td>
            <td id="i12" runat="server"><asp:Label ID="lblShighestbid" runat="server" Text='<%# Eval("SecondHighestBid") %>' /></td>
            <td id="i13" runat="server"><asp:Label ID="bidder2" runat="server" Text='<%# Eval("BidderName2") %>' /></td>
            <td id="i14" runat="server"><asp:Label ID="lblemd" runat="server" Text='<%# Eval("EMD") %>' /></td>
            <td id="i15" runat="server"><asp:Label ID="lblendtime" runat="server" Text='<%# Eval("EndTime") %>' /></td>
          </tr>
      </ItemTemplate>
      <FooterTemplate>
          <tr>
            <td id="Auci" runat="server">Total</td>
            <td id="description" runat="server"></td>
            <td id="quantity" runat="server"><%# Getqtytot() %></td>
            <td id="UOm12" runat="server"></td>
            <td id="Openingpr" runat="server"><%# Getopeningpricetot() %></td>
            <td id="Reservevepr" runat="server"><%# GetReservePrice() %></td>
            <td id="totalres" runat="server"><%# GetTotalReservePrice() %></td>
            <td id="bidamt123" runat="server"></td>
            <td id="Tot1" runat="server"><%# GetTotalMaxbidAmount() %></td>
            <td id="RP12" runat="server"></td>
            <td id="bidder123" runat="server"></td>
            <td id="amt13" runat="server"></td>
            <td id="bid22" runat="server"></td>
            <td id="emd12" runat="server"></td>
            <td id="endt1" runat="server"></td>
          </tr>
        </table>
      </FooterTemplate>
    </asp:Repeater>
    <asp:LinkButton ID="LinkButton1" runat="server" Text="Export to Excel" OnClick="LinkButton1_Click" />
    <asp:ImageButton ID="ImgBack" runat="server" ImageUrl="~/Images/blank.gif" AlternateText="Back" OnClick="ImgBack_Click" />
  </form>
</body>
</html>
