<%@ Page Language="C#" Inherits="Forward_Admin_AuctionMultibidscreen2" %>
<%@ Register Assembly="Auction" Namespace="AjaxControlToolkit" TagPrefix="ajax" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Live Auction</title></head>
<body>
  <form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <h2>Lot <asp:LinkButton ID="lnkAuctioniD" runat="server" OnClick="lnkAuctioniD_Click"><asp:Label ID="lblAuctionid" runat="server" /></asp:LinkButton></h2>
    <p>RFQ <asp:Label ID="lblrfqid" runat="server" /> <asp:Label ID="lblrfqdesc" runat="server" />: <asp:Label ID="lblItemDescription" runat="server" /></p>
    <p>Start <asp:Label ID="lblStartTime" runat="server" />, end <asp:Label ID="lblEndtime" runat="server" /></p>
    <asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate>
      Time remaining <asp:TextBox ID="txtTimeRemaining" runat="server" ReadOnly="true" />
      <asp:Timer ID="Timer1" runat="server" Interval="1000" OnTick="Timer1_Tick" />
    </ContentTemplate></asp:UpdatePanel>
    <table>
      <tr><td>Opening price</td><td><asp:TextBox ID="TxtOpening" runat="server" />
        <asp:ImageButton ID="ImgChangeOpening" runat="server" AlternateText="Change opening price" ImageUrl="~/Images/blank.gif" OnClick="ImgChangeOpening_Click" /></td></tr>
      <tr><td>Bid decrement</td><td><asp:TextBox ID="txtBidIncrement" runat="server" />
        <asp:ImageButton ID="ImgbtnChangeInc" runat="server" AlternateText="Change decrement" ImageUrl="~/Images/blank.gif" OnClick="ImgbtnChangeInc_Click" /></td></tr>
      <tr><td>Reserve price</td><td><asp:TextBox ID="txtReservePrice" runat="server" />
        <asp:ImageButton ID="imgbtnChangeReserve" runat="server" AlternateText="Change reserve price" ImageUrl="~/Images/blank.gif" OnClick="imgbtnChangeReserve_Click" /></td></tr>
    </table>
    <p>Extend <asp:DropDownList ID="ddTime" runat="server" /> minutes
      <asp:RadioButton ID="rbtnForOneLot" runat="server" GroupName="Extend" Text="This lot" Checked="true" />
      <asp:RadioButton ID="rbtnForAllLot" runat="server" GroupName="Extend" Text="All lots of the seller" />
      <asp:ImageButton ID="imgBtnExtend" runat="server" AlternateText="Extend" ImageUrl="~/Images/blank.gif" OnClick="imgBtnExtend_Click" />
      <asp:LinkButton ID="lnkExtend" runat="server" Text="Extend particular lots" OnClick="lnkExtend_Click" /></p>
    <p><asp:LinkButton ID="lnlNORB" runat="server" OnClick="lnlNORB_Click" /> <asp:LinkButton ID="lnlNOOB" runat="server" /> <asp:LinkButton ID="lnlNOOA" runat="server" /></p>
    <asp:GridView ID="grvAuctionBiddersRankPreview" runat="server" AutoGenerateColumns="false" DataKeyNames="buyerauctionid" EmptyDataText="No bids yet."
        OnRowCommand="grvAuctionBiddersRankPreview_RowCommand" OnRowCreated="grvAuctionBiddersRankPreview_RowCreated"
        OnRowDataBound="grvAuctionBiddersRankPreview_RowDataBound" OnDataBound="grvAuctionBiddersRankPreview_DataBound">
      <Columns>
        <asp:TemplateField HeaderText="Bidder"><ItemTemplate><asp:LinkButton ID="lnkBidder" runat="server" CommandName="ieloginname" CommandArgument='<%# Container.DataItemIndex %>' Text='<%# Eval("ieloginname") %>' /></ItemTemplate></asp:TemplateField>
        <asp:BoundField DataField="BidRank" HeaderText="Rank" />
        <asp:BoundField DataField="ICName" HeaderText="Company" />
        <asp:BoundField DataField="BidAmount" HeaderText="Bid Amount" />
        <asp:BoundField DataField="BidTime" HeaderText="Bid Time" />
      </Columns>
    </asp:GridView>
    <h3>Registered buyers</h3>
    <asp:GridView ID="DLNORB" runat="server" AutoGenerateColumns="false" AllowPaging="true" OnPageIndexChanging="DLNORB_PageIndexChanging">
      <Columns><asp:BoundField DataField="ICName" HeaderText="Buyer" /></Columns>
    </asp:GridView>
    <h3>Online buyers</h3>
    <asp:GridView ID="DLNOOFONLINEBUYERS" runat="server" AutoGenerateColumns="false" AllowPaging="true" OnPageIndexChanging="DLNOOFONLINEBUYERS_PageIndexChanging">
      <Columns><asp:BoundField DataField="ICName" HeaderText="Buyer" /></Columns>
    </asp:GridView>
    <h3>Offline buyers</h3>
    <asp:GridView ID="grvofflinetb" runat="server" AutoGenerateColumns="false">
      <Columns><asp:BoundField DataField="ICName" HeaderText="Buyer" /></Columns>
    </asp:GridView>
    <h3>Messages</h3>
    <asp:DropDownList ID="DDLMessage" runat="server" AutoPostBack="true" OnSelectedIndexChanged="DDLMessage_SelectedIndexChanged" />
    <asp:TextBox ID="txtMessage" runat="server" TextMode="MultiLine" />
    <asp:RadioButton ID="rbtnBuyers" runat="server" GroupName="MsgTo" Text="Buyers" Checked="true" />
    <asp:RadioButton ID="rbtnSeller" runat="server" GroupName="MsgTo" Text="Seller" />
    <asp:RadioButton ID="rbtnBoth" runat="server" GroupName="MsgTo" Text="Both" />
    <asp:Button ID="btnBrodcast" runat="server" Text="Broadcast" OnClick="btnBrodcast_Click" />
    <asp:GridView ID="grvMessages" runat="server" AutoGenerateColumns="false" ShowHeader="false">
      <Columns>
        <asp:BoundField DataField="MsgCnt" HtmlEncode="false" />
        <asp:BoundField DataField="Message" />
        <asp:BoundField DataField="MsgTime" />
      </Columns>
    </asp:GridView>
    <asp:LinkButton ID="lnkFake" runat="server" />
    <asp:Panel ID="Panel1" runat="server" style="display:none">
      <h3>Bid history</h3>
      <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false">
        <Columns>
          <asp:BoundField DataField="ICName" HeaderText="Bidder" />
          <asp:BoundField DataField="BidAmount" HeaderText="Bid Amount" />
          <asp:BoundField DataField="BidTime" HeaderText="Bid Time" />
        </Columns>
      </asp:GridView>
      <asp:Button ID="btnClose" runat="server" Text="Close" />
    </asp:Panel>
    <ajax:ModalPopupExtender ID="ModalPopupExtender3" runat="server" TargetControlID="lnkFake" PopupControlID="Panel1" CancelControlID="btnClose" />
  </form>
</body>
</html>
