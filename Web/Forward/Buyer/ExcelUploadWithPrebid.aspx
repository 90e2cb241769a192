<%@ Page Language="C#" Inherits="Forward_Buyer_ExcelUploadWithPrebid" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Excel Prebid</title></head>
<body>
  <form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <asp:Timer ID="UpdateTimer" runat="server" Interval="600000" OnTick="UpdateTimer_Tick" />
    <h2>Prebid by Excel sheet</h2>
    <p>RFQ: <asp:Label ID="lblRFQID" runat="server" /> <asp:Label ID="lblRFQDesc" runat="server" /> &nbsp;
      Bidder: <asp:Label ID="lblBidderName" runat="server" /></p>
    <p>Start: <asp:Label ID="lblStartTime" runat="server" /> End: <asp:Label ID="lblEndTime" runat="server" />
      <asp:LinkButton ID="lnkrefresh" runat="server" OnClick="lnkrefresh_Click">Refresh</asp:LinkButton>
      <asp:ImageButton ID="ImageButton2" runat="server" AlternateText="Refresh" ImageUrl="~/Images/blank.gif" OnClick="ImageButton2_Click" />
      <asp:Button ID="btnSeller" runat="server" Text="Show" OnClick="btnSeller_Click" />
      <asp:LinkButton ID="lnkLogOut" runat="server" OnClick="lnkLogOut_Click">Home</asp:LinkButton>
      <asp:ImageButton ID="ImageButton1" runat="server" AlternateText="Home" ImageUrl="~/Images/blank.gif" OnClick="ImageButton1_Click" /></p>
    <asp:GridView ID="gvRegisterAuction" runat="server" AutoGenerateColumns="false" DataKeyNames="auctionid" ShowFooter="true"
        OnRowDataBound="gvRegisterAuction_RowDataBound" OnRowCreated="gvRegisterAuction_RowCreated"
        OnSelectedIndexChanged="gvRegisterAuction_SelectedIndexChanged">
      <Columns>
        <asp:BoundField DataField="SrNo" HeaderText="Sr No" />
        <asp:TemplateField HeaderText="Description">
          <ItemTemplate><asp:LinkButton ID="lnkAuctionIdclick" runat="server" Text='<%# Eval("description") %>' /></ItemTemplate>
        </asp:TemplateField>
        <asp:BoundField DataField="itemname" HeaderText="Item Name" />
        <asp:BoundField DataField="lotno" HeaderText="Lot No" />
        <asp:TemplateField HeaderText="Start Price">
          <ItemTemplate><asp:Label ID="lblOpening" runat="server" Text='<%# Eval("openingprice") %>' />
            <asp:HiddenField ID="hdnOpening" runat="server" Value='<%# Eval("openingprice") %>' /></ItemTemplate>
        </asp:TemplateField>
        <asp:BoundField DataField="Quantity" HeaderText="Quantity" />
        <asp:BoundField DataField="UOM" HeaderText="UOM" />
        <asp:TemplateField HeaderText="Bid Decrement">
          <ItemTemplate><asp:Label ID="lblDecrement" runat="server" Text='<%# Eval("bidincrement") %>' />
            <asp:HiddenField ID="hdnDecrement" runat="server" Value='<%# Eval("bidincrement") %>' /></ItemTemplate>
        </asp:TemplateField>
        <asp:BoundField DataField="endtime" HeaderText="Lot Ends" />
        <asp:BoundField DataField="itemrank" HeaderText="Rank" />
        <asp:TemplateField HeaderText="Enter PreBid">
          <ItemTemplate><asp:TextBox ID="TxtBid" runat="server" /></ItemTemplate>
        </asp:TemplateField>
        <asp:BoundField DataField="prebidamount" HeaderText="My PreBid" />
        <asp:BoundField DataField="location" HeaderText="Location" />
        <asp:BoundField DataField="total" HeaderText="Total" />
        <asp:TemplateField HeaderText="Remark">
          <ItemTemplate><asp:Label ID="lblRemark" runat="server" Text='<%# Eval("remark") %>' /></ItemTemplate>
        </asp:TemplateField>
        <asp:BoundField DataField="sellername" HeaderText="Seller" />
        <asp:BoundField DataField="auctionid" HeaderText="Auction ID" />
      </Columns>
    </asp:GridView>
    <p><asp:Button ID="btndownload" runat="server" Text="Download Excel" OnClick="btndownload_Click" />
      <asp:FileUpload ID="fuExcel" runat="server" />
      <asp:Button ID="btnUpload" runat="server" Text="Upload Excel" OnClick="btnUpload_Click" /></p>
  </form>
</body>
</html>
