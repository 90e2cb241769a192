<%@ Page Language="C#" Inherits="Forward_Supplier_DutchAuctionMultibidscreen" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Live Dutch Auction</title></head>
<body>
  <form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <asp:UpdatePanel ID="UpOnlineAuction" runat="server"><ContentTemplate>
    <asp:Timer ID="Timer1" runat="server" Interval="30000" OnTick="Timer1_Tick" />
    <h2>Live auction of <asp:Label ID="LblSellerview" runat="server" /> (<asp:Label ID="lblSellerName" runat="server" />)</h2>
    <p>Server time <asp:Label ID="LblUpdateServerTime" runat="server" />
      <asp:Label ID="lblstartime1" runat="server" Text="Lot started" /> <asp:Label ID="lblstartime" runat="server" />
      <asp:Label ID="lblEndtime1" runat="server" Text="Ends" /> <asp:Label ID="lblEndtime" runat="server" />
      <asp:LinkButton ID="lnkrefresh" runat="server" Text="Refresh" OnClick="lnkrefresh_Click" />
      <asp:LinkButton ID="lnkLogOut" runat="server" Text="Back" OnClick="lnkLogOut_Click" /></p>
    <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" OnRowCommand="GridView1_RowCommand" OnRowDataBound="GridView1_RowDataBound">
      <Columns>
        <asp:TemplateField HeaderText="Auction Id"><ItemTemplate><asp:LinkButton ID="lnkAuctionId" runat="server" CommandName="AuctionID" CommandArgument='<%# Container.DataItemIndex %>' Text='<%# Eval("AuctionId") %>' /></ItemTemplate></asp:TemplateField>
        <asp:BoundField DataField="LotNo" HeaderText="Lot" />
        <asp:BoundField DataField="ItemName" HeaderText="Item" />
        <asp:BoundField DataField="Quantity" HeaderText="Quantity" />
        <asp:BoundField DataField="UnitOfMeasurement" HeaderText="Unit" />
        <asp:BoundField DataField="Location" HeaderText="Location" />
        <asp:BoundField DataField="StartTime" HeaderText="Start" />
        <asp:BoundField DataField="EndTime" HeaderText="End" />
        <asp:BoundField DataField="OpeningPrice" HeaderText="Opening Price" />
        <asp:BoundField DataField="BidIncrement" HeaderText="Bid Increment" />
        <asp:BoundField DataField="CurrentPrice" HeaderText="Current Price" />
      </Columns>
    </asp:GridView>
    <p><asp:LinkButton ID="lnlNORB" runat="server" OnClick="lnlNORB_Click" /> <asp:LinkButton ID="lnlNOOB" runat="server" /></p>
    <asp:GridView ID="grvAuctionBiddersRankPreview" runat="server" AutoGenerateColumns="false" EmptyDataText="No bids yet."
        OnRowCommand="grvAuctionBiddersRankPreview_RowCommand" OnRowCreated="grvAuctionBiddersRankPreview_RowCreated" OnRowDataBound="grvAuctionBiddersRankPreview_RowDataBound">
      <Columns>
        <asp:BoundField DataField="ICName" HeaderText="Bidder" />
        <asp:BoundField DataField="BidRank" HeaderText="Rank" />
        <asp:BoundField DataField="AuctionId" HeaderText="Lot" />
        <asp:BoundField DataField="BidAmount" HeaderText="Bid Amount" />
        <asp:BoundField DataField="BidTime" HeaderText="Bid Time" />
      </Columns>
    </asp:GridView>
    <asp:DropDownList ID="GridView1ShowHideColumns" runat="server" AutoPostBack="true" Visible="false" OnSelectedIndexChanged="GridView1ShowHideColumns_SelectedIndexChanged" />
    <asp:GridView ID="gvAuctionData" runat="server" AutoGenerateColumns="false" DataKeyNames="auctionid"
        OnRowCommand="gvAuctionData_RowCommand" OnRowDataBound="gvAuctionData_RowDataBound" OnRowCreated="gvAuctionData_RowCreated"
        OnSelectedIndexChanged="gvAuctionData_SelectedIndexChanged">
      <Columns>
        <asp:TemplateField HeaderText="AuctionId"><ItemTemplate><asp:LinkButton ID="lnkAuctionId" runat="server" CommandName="AuctionID" CommandArgument='<%# Container.DataItemIndex %>' Text='<%# Eval("auctionid") %>' /></ItemTemplate></asp:TemplateField>
        <asp:BoundField DataField="Description" HeaderText="Description" />
        <asp:TemplateField HeaderText="Opening">
          <ItemTemplate><asp:TextBox ID="TxtOpening" runat="server" Text='<%# Eval("openingprice") %>' /><asp:Button ID="btnsubmit" runat="server" Text="Change" OnClick="btnsubmit_Click" /></ItemTemplate>
        </asp:TemplateField>
        <asp:BoundField DataField="CurrentHighest" HeaderText="CurrentHighest" />
        <asp:BoundField DataField="icname" HeaderText="CompanyName" />
        <asp:BoundField DataField="EndTime" HeaderText="EndTime" />
        <asp:TemplateField HeaderText="BlockAuctions">
          <ItemTemplate><asp:Button ID="btnblock" runat="server" Text="Block" CommandName="Block" CommandArgument='<%# Container.DataItemIndex %>' /></ItemTemplate>
        </asp:TemplateField>
      </Columns>
    </asp:GridView>
    </ContentTemplate></asp:UpdatePanel>
    <h3>Registered buyers</h3>
    <asp:GridView ID="DLNORB" runat="server" AutoGenerateColumns="false" AllowPaging="true" OnPageIndexChanging="DLNORB_PageIndexChanging">
      <Columns><asp:BoundField DataField="ICName" HeaderText="Buyer" /></Columns>
    </asp:GridView>
    <h3>Online buyers</h3>
    <asp:GridView ID="DLNOOFONLINEBUYERS" runat="server" AutoGenerateColumns="false" AllowPaging="true" OnPageIndexChanging="DLNOOFONLINEBUYERS_PageIndexChanging">
      <Columns><asp:BoundField DataField="ICName" HeaderText="Buyer" /></Columns>
    </asp:GridView>
    <h3>Messages</h3>
    To <asp:DropDownList ID="ddlsupplierlist" runat="server" />
    <asp:TextBox ID="txtMessage" runat="server" TextMode="MultiLine" />
    <asp:Button ID="btnBrodcast" runat="server" Text="Broadcast" OnClick="btnBrodcast_Click" />
    <asp:Timer ID="Timer2" runat="server" Interval="60000" OnTick="Timer2_Tick" />
    <asp:GridView ID="grvMessages" runat="server" AutoGenerateColumns="false" ShowHeader="false">
      <Columns>
        <asp:BoundField DataField="MsgCnt" HtmlEncode="false" />
        <asp:BoundField DataField="Message" />
        <asp:BoundField DataField="MsgTime" />
      </Columns>
    </asp:GridView>
  </form>
</body>
</html>
