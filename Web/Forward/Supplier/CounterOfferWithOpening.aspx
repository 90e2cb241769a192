<%@ Page Language="C#" Inherits="Forward_Supplier_CounterOfferWithOpening" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Counter Offer</title></head>
<body>
  <form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    Auctioneer: <asp:Label ID="lblUserName" runat="server" /> Officer: <asp:Label ID="Lblofficer" runat="server" />
    <asp:LinkButton ID="lblLogout" runat="server" OnClick="lblLogout_Click">Home</asp:LinkButton>
    <h2>Counter Offers</h2>
    <asp:GridView ID="gvMultibid" runat="server" AutoGenerateColumns="false" DataKeyNames="AuctionId"
        OnRowDataBound="gvMultibid_RowDataBound" OnRowCommand="gvMultibid_RowCommand" OnPageIndexChanging="gvMultibid_PageIndexChanging"
        OnSelectedIndexChanged="gvMultibid_SelectedIndexChanged" OnDataBound="gvMultibid_DataBound">
      <Columns>
        <asp:ButtonField CommandName="AuctionID" DataTextField="AuctionId" HeaderText="Auction Id" />
        <asp:BoundField DataField="ItemName" HeaderText="Item" />
        <asp:BoundField DataField="Quantity" HeaderText="Quantity" />
        <asp:BoundField DataField="EndTime" HeaderText="End Time" />
        <asp:BoundField DataField="OpeningPrice" HeaderText="Opening Price" />
        <asp:BoundField DataField="ReservePrice" HeaderText="Reserve Price" />
        <asp:BoundField DataField="L1Bid" HeaderText="L1 Bid" />
        <asp:BoundField DataField="lowestbid" HeaderText="Bid" />
        <asp:BoundField DataField="memberid" HeaderText="Bidder Id" />
        <asp:BoundField DataField="bidrank" HeaderText="Rank" />
        <asp:BoundField DataField="biddername" HeaderText="Bidder" />
        <asp:BoundField DataField="bidderdresponse" HeaderText="Bidder Response" />
        <asp:BoundField DataField="opinion" HeaderText="Decision" />
        <asp:BoundField DataField="result" HeaderText="Result" />
        <asp:TemplateField HeaderText="Your Decision">
          <ItemTemplate>
            <asp:DropDownList ID="ddlOpinion" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlOpinion_SelectedIndexChanged">
              <asp:ListItem>Accept</asp:ListItem>
              <asp:ListItem>Confirm Later</asp:ListItem>
              <asp:ListItem>Counter Offer</asp:ListItem>
              <asp:ListItem>Reject</asp:ListItem>
            </asp:DropDownList>
            <asp:TextBox ID="txtCounterOfferAmount" runat="server" Visible="false" />
            <asp:TextBox ID="txtRemark" runat="server" Visible="false" />
            <asp:HiddenField ID="hfLowestBid" runat="server" Value='<%# Eval("L1Bid") %>' />
            <asp:Button ID="btnSubmit" runat="server" Text="Submit" OnClick="btnsubmit_Click" />
          </ItemTemplate>
        </asp:TemplateField>
        <asp:CommandField ShowSelectButton="true" />
      </Columns>
    </asp:GridView>
  </form>
</body>
</html>
