<%@ Page Language="C#" Inherits="Forward_Buyer_AuctionMultibid2" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Bidding</title>
<script type="text/javascript">
  function getMessage() { document.getElementById('hdnbox').value = confirm('Do you want to submit the bid?') ? 'Yes' : 'No'; }
</script>
</head>
<body>
  <form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <asp:Timer ID="UpdateTimer" runat="server" Interval="20000" OnTick="UpdateTimer_Tick" />
    <input type="hidden" id="hdnbox" name="hdnbox" value="" />
    <asp:HiddenField ID="hdnRadioBtn" runat="server" />
    <table>
      <tr><td>Lot</td><td><asp:LinkButton ID="lnkAuctioniD" runat="server" OnClick="lnkAuctioniD_Click"><asp:Label ID="lblAuctionid" runat="server" /></asp:LinkButton>
        <asp:ImageButton ID="imgBtnPhoto" runat="server" ImageUrl="~/Images/blank.gif" AlternateText="Photos" OnClick="imgBtnPhoto_Click" />
        <asp:LinkButton ID="lnkRefresh" runat="server" OnClick="lnkRefresh_Click">Refresh</asp:LinkButton>
        <asp:LinkButton ID="lnkbidHisotry" runat="server" OnClick="lnkbidHisotry_Click">Bid History</asp:LinkButton>
        <asp:LinkButton ID="lnksuppliergraph" runat="server" OnClick="lnksuppliergraph_Click">Graph</asp:LinkButton></td></tr>
      <tr><td>Auction type</td><td><asp:Label ID="LblAucType" runat="server" /></td></tr>
      <tr><td>Description</td><td><asp:Label ID="lblDescription" runat="server" /></td></tr>
      <tr><td>Brand</td><td><asp:Label ID="lblbrand" runat="server" /></td></tr>
      <tr><td>Location</td><td><asp:Label ID="lblLocation" runat="server" /></td></tr>
      <tr><td>Completion date</td><td><asp:Label ID="lblcomdt" runat="server" /></td></tr>
      <tr><td><asp:Label ID="lblqt" runat="server" Text="Quantity" /></td><td><asp:Label ID="lblQty" runat="server" /> <asp:Label ID="lblUOM" runat="server" /></td></tr>
      <tr><td>Currency</td><td><asp:Label ID="lblcurrency" runat="server" /></td></tr>
      <tr><td>GST</td><td><asp:Label ID="lblGST" runat="server" /></td></tr>
      <tr><td>Start / End</td><td><asp:Label ID="lblStartTime" runat="server" /> - <asp:Label ID="lblEndtime" runat="server" /></td></tr>
      <tr><td>Opening price</td><td><asp:Label ID="lblOPening" runat="server" /> <asp:Label ID="lblOpval" runat="server" /> per <asp:Label ID="lbluom1" runat="server" /></td></tr>
      <tr><td>Bid decrement</td><td><asp:Label ID="lblIncrement" runat="server" /> <asp:Label ID="lblincval" runat="server" /></td></tr>
      <tr><td>Current lowest</td><td><asp:Label ID="lblCurrentHighest" runat="server" /> <asp:Label ID="lblBidval" runat="server" />
        <asp:Image ID="Image1" runat="server" ImageUrl="~/Images/blank.gif" GenerateEmptyAlternateText="true" /></td></tr>
      <tr><td>Your bid</td><td><asp:Label ID="lblYourBid" runat="server" /> <asp:Label ID="lblmyval" runat="server" />
        <asp:Image ID="ybflggreen" runat="server" ImageUrl="~/Images/flag-green.gif" AlternateText="AutoBid On" />
        <asp:Image ID="ybflgred" runat="server" ImageUrl="~/Images/flag-red.gif" AlternateText="AutoBid Off" /></td></tr>
      <tr><td>Rank</td><td><asp:Label ID="lblRank" runat="server" />
        <asp:Image ID="rflggreen" runat="server" ImageUrl="~/Images/flag-green.gif" AlternateText="L1" />
        <asp:Image ID="rflgred" runat="server" ImageUrl="~/Images/flag-red.gif" AlternateText="Not L1" />
        <asp:Image ID="Image2" runat="server" ImageUrl="~/Images/blank.gif" GenerateEmptyAlternateText="true" /> <asp:Label ID="lblmn" runat="server" Text="(flags: auto-bid, L1)" /></td></tr>
    </table>
    <asp:RadioButtonList ID="RadioButtonList1" runat="server" AutoPostBack="true" OnSelectedIndexChanged="RadioButtonList1_SelectedIndexChanged">
      <asp:ListItem Value="Enter Bid">Enter Bid</asp:ListItem>
      <asp:ListItem Value="Select Bid">Select Bid</asp:ListItem>
      <asp:ListItem Value="Own Decrement">Own Decrement</asp:ListItem>
      <asp:ListItem Value="Autobid">Autobid</asp:ListItem>
    </asp:RadioButtonList>
    Bid <asp:TextBox ID="TxtBid" runat="server" />
    <asp:DropDownList ID="ddlBidValues" runat="server" DataTextField="bidvalue" DataValueField="bidvalue" />
    <asp:DropDownList ID="ddlbidownvalue" runat="server" DataTextField="bidvalue" DataValueField="bidvalue" />
    Auto-bid down to <asp:TextBox ID="txtAutobid" runat="server" />
    <asp:Button ID="btnSubmit" runat="server" Text="Submit Bid" OnClick="btnSubmit_Click" />
    <h3>Messages</h3>
    <asp:GridView ID="grvMessages" runat="server" AutoGenerateColumns="false" OnSelectedIndexChanged="grvMessages_SelectedIndexChanged" OnDataBound="grvMessages_DataBound">
      <Columns>
        <asp:BoundField DataField="MsgCnt" HtmlEncode="false" />
        <asp:BoundField HeaderText="Message" DataField="Message" />
        <asp:BoundField HeaderText="Time" DataField="MsgTime" />
      </Columns>
    </asp:GridView>
    Message to the admin <asp:TextBox ID="txtMessage" runat="server" />
    <asp:Button ID="btnBrodcast" runat="server" Text="Send" OnClick="btnBrodcast_Click" />
  </form>
</body>
</html>
