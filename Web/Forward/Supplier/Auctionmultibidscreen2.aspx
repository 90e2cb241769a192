<%@ Page Language="C#" Inherits="Forward_Supplier_Auctionmultibidscreen2" %>
<%@ Register Assembly="Auction" Namespace="AjaxControlToolkit" TagPrefix="ajax" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><title>Live Auction</title></head>
<body>
  <form id="form1" runat="server">
    <ajax:ToolkitScriptManager ID="ScriptManager1" runat="server" />
    <h2>Lot <asp:LinkButton ID="lnkAuctioniD" runat="server" OnClick="lnkAuctioniD_Click"><asp:Label ID="lblAuctionid" runat="server" /></asp:LinkButton></h2>
    <p><asp:Label ID="lblItemDescription" runat="server" /></p>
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
      <asp:RadioButton ID="rbtnForAllLot" runat="server" GroupName="Extend" Text="All lots" />
      <asp:ImageButton ID="imgBtnExtend" runat="server" AlternateText="Extend" ImageUrl="~/Images/blank.gif" OnClick="imgBtnExtend_Click" />
      <asp:LinkButton ID="lnkExtend" runat="server" Text="Extend particular lots" OnClick="lnkExtend_Click" /></p>
    <p><asp:LinkButton ID="lnlNORB" runat="server" OnClick="lnlNORB_Click" /> <asp:LinkButton ID="lnlNOOB" runat="server" OnClick="lnlNOOB_Click" />
      <asp:LinkButton ID="Lnkgraph" runat="server" Text="Graph" OnClick="Lnkgraph_Click" /></p>
    <asp:GridView ID="grvAuctionBiddersRankPreview" runat="server" AutoGenerateColumns="false" DataKeyNames="buyerauctionid" EmptyDataText="No bids yet."
        OnRowCommand="grvAuctionBiddersRankPreview_RowCommand" OnRowCreated="grvAuctionBiddersRankPreview_RowCreated"
        OnRowDataBound="grvAuctionBiddersRankPreview_RowDataBound" OnDataBound="grvAuctionBiddersRankPreview_DataBound">
      <Columns>
        <asp:TemplateField HeaderText="Bidder"><ItemTemplate><asp:LinkButton ID="lnkBidder" runat="server" CommandName="ieloginname" CommandArgument='<%# Container.DataItemIndex %>' Text='<%# Eval("ICName") %>' /></ItemTemplate></asp:TemplateField>
        <asp:BoundField DataField="BidRank" HeaderText="Rank" />
        <asp:BoundField DataField="BidAmount" HeaderText="Bid Amount" />
        <asp:BoundField DataField="BidTime" HeaderText="Bid Time" />
      </Columns>
    </asp:GridView>
    <h3>Message to admin</h3>
    <asp:TextBox ID="txtMessage" runat="server" TextMode="MultiLine" />
    <ajax:TextBoxWatermarkExtender ID="watermark1" runat="server" TargetControlID="txtMessage" WatermarkText="Type your message" />
    <asp:Label ID="lblcharrem" runat="server" />
    <asp:Button ID="btnBrodcast" runat="server" Text="Send" OnClick="btnBrodcast_Click" />
    <asp:GridView ID="grvMessages" runat="server" AutoGenerateColumns="false" ShowHeader="false">
      <Columns>
        <asp:BoundField DataField="MsgCnt" HtmlEncode="false" />
        <asp:BoundField DataField="Message" />
        <asp:BoundField DataField="MsgTime" />
      </Columns>
    </asp:GridView>
    <asp:Panel ID="pnlExport" runat="server">
      <asp:Image ID="imgClose" runat="server" ImageUrl="~/Images/blank.gif" AlternateText="Close" />
      <h3>Registered buyers</h3>
      <asp:GridView ID="DLNORB" runat="server" AutoGenerateColumns="false" AllowPaging="true" OnPageIndexChanging="DLNORB_PageIndexChanging">
        <Columns><asp:BoundField DataField="ICName" HeaderText="Buyer" /></Columns>
      </asp:GridView>
    </asp:Panel>
    <ajax:ModalPopupExtender ID="ModalPopupExtender1" runat="server" TargetControlID="lnlNORB" PopupControlID="pnlExport" CancelControlID="imgClose" />
    <asp:Panel ID="pnlExport1" runat="server">
      <asp:Image ID="imgClose1" runat="server" ImageUrl="~/Images/blank.gif" AlternateText="Close" />
      <h3>Online buyers</h3>
      <asp:GridView ID="DLNOOFONLINEBUYERS" runat="server" AutoGenerateColumns="false" AllowPaging="true" OnPageIndexChanging="DLNOOFONLINEBUYERS_PageIndexChanging">
        <Columns><asp:BoundField DataField="ICName" HeaderText="Buyer" /></Columns>
      </asp:GridView>
    </asp:Panel>
    <ajax:ModalPopupExtender ID="ModalPopupExtender2" runat="server" TargetControlID="lnlNOOB" PopupControlID="pnlExport1" CancelControlID="imgClose1" />
    <asp:LinkButton ID="lnkFake" runat="server" />
    <asp:Panel ID="Panel1" runat="server">
      <asp:Image ID="imgClose2" runat="server" ImageUrl="~/Images/blank.gif" AlternateText="Close" />
      <h3>Bid history</h3>
      <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false">
        <Columns>
          <asp:BoundField DataField="ICName" HeaderText="Bidder" />
          <asp:BoundField DataField="BidAmount" HeaderText="Bid Amount" />
          <asp:BoundField DataField="BidTime" HeaderText="Bid Time" />
        </Columns>
      </asp:GridView>
    </asp:Panel>
    <ajax:ModalPopupExtender ID="ModalPopupExtender3" runat="server" TargetControlID="lnkFake" PopupControlID="Panel1" CancelControlID="imgClose2" />
  </form>
</body>
</html>
