<%@ Page Language="C#" Inherits="Forward_Buyer_AuctionBuyerForum" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Auction Forum</title></head>
<body>
  <form id="form1" runat="server">
    <h2>Ask a question</h2>
    <p>Auction: <asp:Label ID="lblAuctionId" runat="server" /> &nbsp; Starts: <asp:Label ID="lblStartDate" runat="server" /></p>
    <p><asp:TextBox ID="txtAuctionDesc" runat="server" ReadOnly="true" /></p>
    <p>To: <asp:RadioButton ID="rbtnSeller" runat="server" GroupName="AddrTo" Text="Seller" />
      <asp:RadioButton ID="rbtnAdmin" runat="server" GroupName="AddrTo" Text="Admin" Checked="true" /></p>
    <p>Subject: <asp:TextBox ID="txtSubject" runat="server" /></p>
    <p>Question: <asp:TextBox ID="txtQuestion" runat="server" TextMode="MultiLine" /></p>
    <asp:ImageButton ID="ibtnSubmit" runat="server" AlternateText="Submit" ImageUrl="~/Images/blank.gif" OnClick="ibtnSubmit_Click" />
    <asp:LinkButton ID="lbtnPostQuestion" runat="server">Post Question</asp:LinkButton>
    <asp:Label ID="lblMessage" runat="server" />
  </form>
</body>
</html>
