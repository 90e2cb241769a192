<%@ Page Language="C#" MasterPageFile="~/MasterPage/PopupMaster.master" Inherits="Forward_Admin_auctionViewOnlinePreview" Title="Online Auction" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
  <asp:ScriptManager ID="ScriptManager1" runat="server" />
  <h2>Auction <asp:Label ID="lblAuctionId" runat="server" /></h2>
  <p><asp:Label ID="lblItemDescription" runat="server" /> <asp:LinkButton ID="lnlMoreDetails" runat="server" Text="More details" OnClick="lnlMoreDetails_Click" /></p>
  <p>Start <asp:Label ID="lblStartDate" runat="server" /> <asp:Label ID="lblStartTime" runat="server" />,
     end <asp:Label ID="lblEndDate" runat="server" /> <asp:Label ID="lblEndTime" runat="server" /></p>
  <asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate>
    Time remaining <asp:TextBox ID="txttime" runat="server" ReadOnly="true" />
    <asp:Timer ID="Timer1" runat="server" Interval="1000" OnTick="Timer1_Tick" />
  </ContentTemplate></asp:UpdatePanel>
  <table>
    <tr><td>Opening price</td><td><asp:Label ID="lblOpeningPrice" runat="server" /> <asp:Label ID="lbValueType1" runat="server" /></td>
        <td><asp:TextBox ID="txtOpeningAmount" runat="server" Text="0" /> <asp:Label ID="lblValueType2" runat="server" />
            <asp:ImageButton ID="btnOpeningAmount" runat="server" AlternateText="Change opening price" ImageUrl="~/Images/blank.gif" OnClick="btnOpeningAmount_Click" /></td></tr>
    <tr><td>Bid increment</td><td><asp:Label ID="lblBidIncrement" runat="server" /> <asp:Label ID="lblValueType3" runat="server" /></td>
        <td><asp:TextBox ID="txtBidIncrement" runat="server" Text="0" /> <asp:Label ID="lblValueType4" runat="server" />
            <asp:ImageButton ID="btnBidIncrement" runat="server" AlternateText="Change bid increment" ImageUrl="~/Images/blank.gif" OnClick="btnBidIncrement_Click" /></td></tr>
    <tr><td>Reserve price</td><td><asp:Label ID="lblReservePrice" runat="server" /> <asp:Label ID="lblValueType5" runat="server" /></td>
        <td><asp:TextBox ID="txtReservePrice" runat="server" Text="0" /> <asp:Label ID="lblValueType6" runat="server" />
            <asp:ImageButton ID="btnReservePrice" runat="server" AlternateText="Change reserve price" ImageUrl="~/Images/blank.gif" OnClick="btnReservePrice_Click" /></td></tr>
  </table>
  <p>Registered buyers: <asp:Label ID="lblNoOfRegBuyers" runat="server" /> <asp:LinkButton ID="lnlNORB" runat="server" />,
     online buyers: <asp:Label ID="lblNoOfOnlineBuyers" runat="server" /> <asp:LinkButton ID="lnlNOOB" runat="server" />.
     <asp:Label ID="lblPriceMet" runat="server" /></p>
  <asp:GridView ID="grvAuctionBiddersRankPreview" runat="server" AutoGenerateColumns="false" EmptyDataText="No bids yet."
      OnRowCreated="grvAuctionBiddersRankPreview_RowCreated" OnRowDataBound="grvAuctionBiddersRankPreview_RowDataBound">
    <Columns>
      <asp:BoundField DataField="BidRank" HeaderText="Rank" />
      <asp:BoundField DataField="ICName" HeaderText="Bidder" />
      <asp:BoundField DataField="BidAmount" HeaderText="Bid Amount" />
      <asp:BoundField DataField="TimeZone" HeaderText="Time Zone" />
      <asp:BoundField DataField="BidTime" HeaderText="Bid Time" />
    </Columns>
  </asp:GridView>
  <h3>Registered buyers</h3>
  <asp:GridView ID="DLNORB" runat="server" AutoGenerateColumns="false">
    <Columns><asp:BoundField DataField="ICName" HeaderText="Buyer" /></Columns>
  </asp:GridView>
  <h3>Online buyers</h3>
  <asp:GridView ID="DLNOOFONLINEBUYERS" runat="server" AutoGenerateColumns="false">
    <Columns><asp:BoundField DataField="ICName" HeaderText="Buyer" /></Columns>
  </asp:GridView>
  <h3>Extend time</h3>
  <asp:DropDownList ID="ddTime" runat="server" /> minutes
  <asp:RadioButton ID="rbtnForOneLot" runat="server" GroupName="Extend" Text="This lot" Checked="true" />
  <asp:RadioButton ID="rbtnForAllLot" runat="server" GroupName="Extend" Text="All lots" />
  <asp:ImageButton ID="btnExtend" runat="server" AlternateText="Extend" ImageUrl="~/Images/blank.gif" OnClick="btnExtend_Click" />
  <h3>Messages</h3>
  <asp:DropDownList ID="DDLMessage" runat="server" AutoPostBack="true" OnSelectedIndexChanged="DDLMessage_SelectedIndexChanged" />
  <asp:TextBox ID="txtMessage" runat="server" TextMode="MultiLine" /> <asp:Label ID="lblcharrem" runat="server" />
  <asp:RadioButton ID="rbtnBuyers" runat="server" GroupName="MsgTo" Text="Buyers" Checked="true" />
  <asp:RadioButton ID="rbtnSeller" runat="server" GroupName="MsgTo" Text="Seller" />
  <asp:RadioButton ID="rbtnBoth" runat="server" GroupName="MsgTo" Text="Both" />
  <asp:ImageButton ID="btnBroadcast" runat="server" AlternateText="Broadcast" ImageUrl="~/Images/blank.gif" OnClick="btnBroadcast_Click" />
  <asp:GridView ID="grvMessages" runat="server" AutoGenerateColumns="false" ShowHeader="false">
    <Columns>
      <asp:BoundField DataField="MsgCnt" HtmlEncode="false" />
      <asp:BoundField DataField="Message" />
      <asp:BoundField DataField="MsgTime" />
    </Columns>
  </asp:GridView>
</asp:Content>
