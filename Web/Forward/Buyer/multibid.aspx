<%@ Page Language="C#" Inherits="Forward_Buyer_multibid" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Bidding</title></head>
<frameset cols="45%,*">
  <frame name="menu" src="multibidAuctionList.aspx" />
  <frame name="main" src="AuctionMultibid2.aspx" />
</frameset>
</html>
