<%@ Page Language="C#" Inherits="Forward_Admin_AuctionDutchbidscreen2" %>
<%@ Register Assembly="Auction" Namespace="AjaxControlToolkit" TagPrefix="ajax" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><title>Live Dutch Auction</title></head>
<body>
  <form id="form1" runat="server">
    <ajax:ToolkitScriptManager ID="ScriptManager1" runat="server" />
    <h2>Dutch RFQ <asp:Label ID="lblrfqid" runat="server" /> <asp:Label ID="lblrfqdesc" runat="server" /></h2>
    <p>Live lot <asp:LinkButton ID="lnkAuctioniD" runat="server" OnClick="lnkAuctioniD_Click"><asp:Label ID="lblauctionid" runat="server" /></asp:LinkButton>,
       start <asp:Label ID="lblStartTime" runat="server" />, end <asp:Label ID="lblEndtime" runat="server" /></p>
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
      <tr><td>Extend best-bid time</td><td><asp:DropDownList ID="ddTime" runat="server" /> minutes
        <asp:RadioButton ID="rbtnForAllLot" runat="server" Text="All lots" Checked="true" />
        <asp:ImageButton ID="imgBtnExtend" runat="server" AlternateText="Extend" ImageUrl="~/Images/blank.gif" OnClick="imgBtnExtend_Click" /></td></tr>
      <tr id="trBestBidTime" runat="server"><td><asp:Label ID="Label1" runat="server" Text="Best bid time left" /></td><td>
        <asp:UpdatePanel ID="UpdatePanel2" runat="server"><ContentTemplate>
          <asp:TextBox ID="Bestbidleftime" runat="server" ReadOnly="true" />
          <asp:Timer ID="Timer2" runat="server" Interval="1000" OnTick="Timer2_Tick" />
        </ContentTemplate></asp:UpdatePanel></td></tr>
      <tr><td colspan="2"><asp:LinkButton ID="lnlNORB" runat="server" OnClick="lnlNORB_Click" /> <asp:LinkButton ID="lnlNOOB" runat="server" /></td></tr>
      <tr id="auctionbidtb" runat="server"><td colspan="2">
        <asp:GridView ID="grvAuctionBiddersRankPreview" runat="server" AutoGenerateColumns="false" DataKeyNames="buyerauctionid" EmptyDataText="No bids yet."
            OnRowCommand="grvAuctionBiddersRankPreview_RowCommand" OnRowCreated="grvAuctionBiddersRankPreview_RowCreated"
            OnRowDataBound="grvAuctionBiddersRankPreview_RowDataBound" OnDataBound="grvAuctionBiddersRankPreview_DataBound">
          <Columns>
            <asp:TemplateField HeaderText="Bidder"><ItemTemplate><asp:LinkButton ID="lnkBidder" runat="server" CommandName="ieloginname" CommandArgument='<%# Container.DataItemIndex %>' Text='<%# Eval("ieloginname") %>' /></ItemTemplate></asp:TemplateField>
            <asp:BoundField DataField="BidRank" HeaderText="Rank" />
            <asp:BoundField DataField="ICName" HeaderText="Company" />
            <asp:BoundField DataField="AuctionId" HeaderText="Lot" />
            <asp:BoundField DataField="BidAmount" HeaderText="Bid Amount" />
            <asp:BoundField DataField="BidTime" HeaderText="Bid Time" />
          </Columns>
        </asp:GridView></td></tr>
      <tr id="bestbidtr" runat="server"><td colspan="2"><asp:GridView ID="grvbestbid" runat="server" /></td></tr>
    </table>
    <h3>Messages</h3>
    <asp:DropDownList ID="DDLMessage" runat="server" AutoPostBack="true" OnSelectedIndexChanged="DDLMessage_SelectedIndexChanged" />
    <asp:TextBox ID="txtMessage" runat="server" TextMode="MultiLine" /> <asp:Label ID="lblcharrem" runat="server" />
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
    <asp:Panel ID="pnlExport" runat="server" style="display:none">
      <asp:Image ID="imgClose" runat="server" ImageUrl="~/Images/blank.gif" AlternateText="Close" />
      <asp:GridView ID="DLNORB" runat="server" AutoGenerateColumns="false" AllowPaging="true" OnPageIndexChanging="DLNORB_PageIndexChanging">
        <Columns><asp:BoundField DataField="ICName" HeaderText="Registered buyer" /></Columns>
      </asp:GridView>
    </asp:Panel>
    <asp:Panel ID="pnlExport1" runat="server" style="display:none">
      <asp:Image ID="imgClose1" runat="server" ImageUrl="~/Images/blank.gif" AlternateText="Close" />
      <asp:GridView ID="DLNOOFONLINEBUYERS" runat="server" AutoGenerateColumns="false" AllowPaging="true" OnPageIndexChanging="DLNOOFONLINEBUYERS_PageIndexChanging">
        <Columns><asp:BoundField DataField="ICName" HeaderText="Online buyer" /></Columns>
      </asp:GridView>
    </asp:Panel>
    <asp:LinkButton ID="lnkFake" runat="server" />
    <asp:Panel ID="Panel1" runat="server" style="display:none">
      <asp:Image ID="imgClose2" runat="server" ImageUrl="~/Images/blank.gif" AlternateText="Close" />
      <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false">
        <Columns>
          <asp:BoundField DataField="ICName" HeaderText="Bidder" />
          <asp:BoundField DataField="BidAmount" HeaderText="Bid Amount" />
          <asp:BoundField DataField="BidTime" HeaderText="Bid Time" />
        </Columns>
      </asp:GridView>
    </asp:Panel>
    <ajax:ModalPopupExtender ID="ModalPopupExtender1" runat="server" TargetControlID="lnlNORB" PopupControlID="pnlExport" CancelControlID="imgClose" />
    <ajax:ModalPopupExtender ID="ModalPopupExtender2" runat="server" TargetControlID="lnlNOOB" PopupControlID="pnlExport1" CancelControlID="imgClose1" />
    <ajax:ModalPopupExtender ID="ModalPopupExtender3" runat="server" TargetControlID="lnkFake" PopupControlID="Panel1" CancelControlID="imgClose2" />
  </form>
</body>
</html>
