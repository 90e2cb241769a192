<%@ Page Language="C#" %>
<% if (Session["adminid"] == null) Response.Redirect("adminlogout.aspx"); %>
<!DOCTYPE html>
<html>
<head><title>Settings</title></head>
<body>
  <h2>Settings</h2>
  <h3>Site and sellers</h3>
  <ul>
    <li><a href="OTP_ON_OFF.aspx">Sign-in OTP on/off</a></li>
    <li><a href="ApplyDigitalcertificate.aspx">Digital certificate for a seller</a></li>
    <li><a href="SetEMDForSailer.aspx">EMD for a seller</a></li>
    <li><a href="applyautobid.aspx">Auto-bid for a seller</a></li>
    <li><a href="AddTimeExtensionForSeller.aspx">Auto extension for a seller</a></li>
    <li><a href="RangeAuctionHideSeller.aspx">Show or hide the seller of auctions</a></li>
    <li><a href="ManageCommonMessages.aspx">Common messages</a></li>
    <li><a href="Miscolumnsetting.aspx">MIS report columns</a></li>
  </ul>
  <h3>Auctions</h3>
  <ul>
    <li><a href="Biddernamevisibletobuyer.aspx">Bidder name visible to buyer</a></li>
    <li><a href="RankVisibleflag.aspx">Rank visible</a></li>
    <li><a href="RankVisibleflagmultiline.aspx">Rank visible (multi-line RFQ)</a></li>
    <li><a href="Rankbiddingflagset.aspx">Rank bidding</a></li>
    <li><a href="Rfqwiselowestcolumnsetting.aspx">Lowest-bid column of an RFQ</a></li>
    <li><a href="mycurrentbidhideon.aspx">"My current bid" column of an RFQ</a></li>
    <li><a href="ManualBidAllow.aspx">Manual bid lock</a></li>
    <li><a href="Prebidlock.aspx">Prebid lock</a></li>
    <li><a href="SetFixextention.aspx">Fixed extensions</a></li>
    <li><a href="SupplierCurrencyAccept.aspx">Accept a currency for an RFQ's suppliers</a></li>
    <li><a href="UploadAucexcel.aspx">Prebid sheet of an RFQ</a></li>
    <li><a href="UpdateCategory.aspx">Category of an RFQ</a></li>
    <li><a href="AuctionTimeUpdate.aspx">Auction times</a></li>
    <li><a href="DutchAuctionBestTime.aspx">Dutch best-bid time</a></li>
    <li><a href="DutchAuctionFirstLotReset.aspx">Dutch first lot reset</a></li>
    <li><a href="DutchAuctionreminigLotReset.aspx">Dutch remaining lots reset</a></li>
    <li><a href="UpdateAuctionStaus.aspx">Auction status</a></li>
    <li><a href="UpdateAuctionDetails.aspx">Auction details from Excel</a></li>
    <li><a href="UpdateSupplierCurrency.aspx">Bid amounts of an auction</a></li>
    <li><a href="BidderCategoryEdit.aspx">Bidder categories and bids</a></li>
    <li><a href="FA.aspx">Auctions of a bid login</a></li>
    <li><a href="DeletePhoto.aspx">Delete an auction's photos</a></li>
  </ul>
  <h3>Members, purchasing groups and events</h3>
  <ul>
    <li><a href="Registration.aspx">Register a member</a></li>
    <li><a href="Reg_admin.aspx">Register an admin</a></li>
    <li><a href="Buyermaster.aspx">Buyer master</a></li>
    <li><a href="BuyerAuctionkyc.aspx">RFQ invoice records</a></li>
    <li><form method="get" action="buyerDetail.aspx">Purchasing groups of member id <input name="memid" /> <input type="submit" value="Open" /></form></li>
    <li><form method="get" action="PGDetail.aspx">Events of purchasing group id <input name="PurchasinggroupId" /> <input type="submit" value="Open" /></form></li>
  </ul>
  <a href="AdminPage.aspx">Home</a>
</body>
</html>
