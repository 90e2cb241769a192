<%@ Page Language="C#" Inherits="Forward_Admin_PostAuctionStatus" EnableEventValidation="false" %>
<%-- Mono checks an unticked radio group's missing value as a postback event and refuses the postback: no event validation here. --%>
<%@ Register Assembly="Auction" Namespace="AjaxControlToolkit" TagPrefix="ajax" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Post Auction Status</title></head>
<body>
  <form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <h2>Post Auction Status</h2>
    <table border="1">
      <tr><td>Auction ID</td><td><asp:Label ID="lblAuctionId" runat="server" /></td></tr>
      <tr><td>Description</td><td><asp:Label ID="lblDescription" runat="server" /></td></tr>
      <tr><td>Seller</td><td><asp:Label ID="lblSellerName" runat="server" /></td></tr>
      <tr><td>Auction start</td><td><asp:Label ID="lblAuctionStartDate" runat="server" /></td></tr>
      <tr><td>Auction close</td><td><asp:Label ID="lblAuctionCloseDate" runat="server" /></td></tr>
      <tr><td>Buyers registered</td><td><asp:Label ID="lblNoofBuyersRegistered" runat="server" /></td></tr>
      <tr><td>Buyers participated</td><td><asp:Label ID="lblNoofBuyersParticipated" runat="server" /></td></tr>
    </table>
    <p>
      <asp:LinkButton ID="lnkDownloadpo" runat="server" Text="Purchase Order" OnClientClick="return false;" />
      <asp:LinkButton ID="lnkAuctionAnalysisReport" runat="server" Text="Auction Analysis Report" OnClick="lnkAuctionAnalysisReport_Click" />
      <asp:LinkButton ID="lnkTimestamp" runat="server" Text="Time Stamp" OnClientClick="return false;" />
      <asp:LinkButton ID="lnkBestbid" runat="server" Text="Best Bid" OnClick="lnkBestbid_Click" />
    </p>
    <h3>Top bidders</h3>
    <table border="1">
      <tr><td>1</td><td><asp:Label ID="lblBidder1" runat="server" /></td><td><asp:Label ID="lblAmount1" runat="server" /></td></tr>
      <tr><td>2</td><td><asp:Label ID="lblBidder2" runat="server" /></td><td><asp:Label ID="lblAmount2" runat="server" /></td></tr>
      <tr><td>3</td><td><asp:Label ID="lblBidder3" runat="server" /></td><td><asp:Label ID="lblAmount3" runat="server" /></td></tr>
    </table>
    <p>Reserve price: <asp:Label ID="lblReservePrice" runat="server" /> Winning bid: <asp:Label ID="lblWinningBid" runat="server" /></p>
    <p>Seller's opinion (winning bid below reserve):
      <asp:RadioButton ID="rdbyes1" runat="server" GroupName="opinion" Text="Accepted" />
      <asp:RadioButton ID="rdbconfirm" runat="server" GroupName="opinion" Text="To confirm" />
      <asp:RadioButton ID="rdbRejected" runat="server" GroupName="opinion" Text="Rejected" /></p>
    <p>Winning bid accepted: <asp:RadioButton ID="rdbYes" runat="server" GroupName="accept" Text="Yes" />
      <asp:RadioButton ID="rdbNo" runat="server" GroupName="accept" Text="No" /></p>
    <table border="1">
      <tr><td>Seller requests repost</td><td><asp:DropDownList ID="ddlSellerRequest" runat="server"><asp:ListItem Text="Yes" Value="Y" /><asp:ListItem Text="No" Value="N" /></asp:DropDownList></td>
        <td><asp:CheckBox ID="chekconfirm1" runat="server" /></td></tr>
      <tr><td>Down payment mail sent</td><td><asp:DropDownList ID="ddlDownPayment" runat="server"><asp:ListItem Text="Yes" Value="Y" /><asp:ListItem Text="No" Value="N" /></asp:DropDownList></td>
        <td><asp:CheckBox ID="chekconfirm2" runat="server" /></td></tr>
      <tr><td>Purchase order sent</td><td><asp:DropDownList ID="ddlPurchaseOrder" runat="server"><asp:ListItem Text="Yes" Value="Y" /><asp:ListItem Text="No" Value="N" /></asp:DropDownList></td>
        <td><asp:CheckBox ID="chekconfirm3" runat="server" /></td></tr>
      <tr><td>Order acknowledged</td><td><asp:DropDownList ID="ddlOrderAcknowledgement" runat="server"><asp:ListItem Text="Yes" Value="Y" /><asp:ListItem Text="No" Value="N" /></asp:DropDownList></td>
        <td><asp:CheckBox ID="chekconfirm4" runat="server" /></td></tr>
      <tr><td>Transaction fee received</td><td><asp:DropDownList ID="ddlTransactionFee" runat="server"><asp:ListItem Text="Yes" Value="Y" /><asp:ListItem Text="No" Value="N" /></asp:DropDownList></td>
        <td><asp:CheckBox ID="chekconfirm5" runat="server" /></td></tr>
    </table>
    <asp:ImageButton ID="btnUpdate" runat="server" ImageUrl="~/Images/blank.gif" AlternateText="Update" OnClick="btnUpdate_Click" />
    <asp:ImageButton ID="btnExit" runat="server" ImageUrl="~/Images/blank.gif" AlternateText="Exit" OnClientClick="window.close(); return false;" />

    <asp:Panel ID="pnlPO" runat="server">
      <asp:Image ID="imgClose" runat="server" ImageUrl="~/Images/blank.gif" AlternateText="Close" />
      <h3>Purchase Order</h3>
      <p>Date: <asp:Label ID="lblaucdate1" runat="server" /> Ref: <asp:Label ID="lblporefNum" runat="server" /></p>
      <p>To: <asp:Label ID="lblCustomerName" runat="server" /><br /><asp:Label ID="lbladdress" runat="server" /><br /><asp:Label ID="lbladdress2" runat="server" />
        <asp:Label ID="lblcity" runat="server" /> <asp:Label ID="lblpin" runat="server" /><br /><asp:Label ID="lblState" runat="server" /> <asp:Label ID="lblcountry" runat="server" /></p>
      <p>Kind Attn: <asp:Label ID="lblKindAttn" runat="server" /></p>
      <p>Sub: Auction <asp:Label ID="lblsub1" runat="server" /> of <asp:Label ID="lblsub2" runat="server" /></p>
      <table border="1"><tr><th>Sr No</th><th>Description</th><th>Rate</th><th>Qty</th><th>Total</th></tr>
        <tr><td><asp:Label ID="lblsrno" runat="server" Text="1" /></td><td><asp:Label ID="lbldescmatrial" runat="server" /></td>
          <td><asp:Label ID="lblrateperItem" runat="server" /></td><td><asp:Label ID="lblQty" runat="server" /></td><td><asp:Label ID="lblTotal" runat="server" /></td></tr></table>
    </asp:Panel>
    <ajax:ModalPopupExtender ID="MP1" runat="server" TargetControlID="lnkDownloadpo" PopupControlID="pnlPO" CancelControlID="imgClose" />
    <asp:Panel ID="PnlTimesStamp" runat="server">
      <asp:Image ID="imgclose1" runat="server" ImageUrl="~/Images/blank.gif" AlternateText="Close" />
      <h3>Bid time stamps of <asp:Label ID="lblaucid" runat="server" /></h3>
      <asp:Repeater ID="reptTimestamp" runat="server">
        <HeaderTemplate><table border="1"><tr><th>Bidder</th><th>Bid Amount</th><th>Bid Time</th></tr></HeaderTemplate>
        <ItemTemplate><tr><td><%# Eval("ICName") %></td><td><%# Eval("BidAmount") %></td><td><%# Eval("BidTime") %></td></tr></ItemTemplate>
        <FooterTemplate></table></FooterTemplate>
      </asp:Repeater>
    </asp:Panel>
    <ajax:ModalPopupExtender ID="MP2" runat="server" TargetControlID="lnkTimestamp" PopupControlID="PnlTimesStamp" CancelControlID="imgclose1" />
  </form>
</body>
</html>
