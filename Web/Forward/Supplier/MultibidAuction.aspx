<%@ Page Language="C#" Inherits="Forward_Supplier_MultibidAuction" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Online Lots</title></head>
<body>
  <form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <asp:LinkButton ID="lblLogout" runat="server" OnClick="lblLogout_Click">Home</asp:LinkButton>
    <asp:LinkButton ID="lnkRefresh" runat="server" OnClick="lnkRefresh_Click">Refresh</asp:LinkButton>
    <h2>Online Lots</h2>
    <asp:DropDownList ID="GridView1ShowHideColumns" runat="server" AutoPostBack="true" Visible="false"
        OnSelectedIndexChanged="GridView1ShowHideColumns_SelectedIndexChanged" />
    <asp:GridView ID="gvMultibid" runat="server" AutoGenerateColumns="false" DataKeyNames="auctionid"
        OnRowDataBound="gvMultibid_RowDataBound" OnRowCommand="gvMultibid_RowCommand" OnRowCreated="gvMultibid_RowCreated"
        OnRowUpdating="gvMultibid_RowUpdating">
      <Columns>
        <asp:BoundField DataField="ItemName" HeaderText="Description" />
        <asp:TemplateField HeaderText="Auction Id">
          <ItemTemplate>
            <asp:LinkButton ID="lnkAuctionId" runat="server" CommandName="AuctionID" CommandArgument='<%# Container.DataItemIndex %>' Text='<%# Eval("auctionid") %>' />
          </ItemTemplate>
        </asp:TemplateField>
        <asp:BoundField DataField="EMD" HeaderText="EMD" />
        <asp:BoundField DataField="Quantity" HeaderText="Quantity" />
        <asp:BoundField DataField="Location" HeaderText="Location" />
        <asp:BoundField DataField="EndTime" HeaderText="End Time" />
        <asp:BoundField DataField="OpeningPrice" HeaderText="Opening Bid" />
        <asp:BoundField DataField="Bidder1" HeaderText="Bidder 1" />
        <asp:BoundField DataField="Amount1" HeaderText="Amount 1" />
        <asp:BoundField DataField="Bidder2" HeaderText="Bidder 2" />
        <asp:BoundField DataField="Amount2" HeaderText="Amount 2" />
        <asp:BoundField DataField="Bidder3" HeaderText="Bidder 3" />
        <asp:BoundField DataField="Amount3" HeaderText="Amount 3" />
        <asp:BoundField DataField="LotStatus" HeaderText="Status" />
        <asp:TemplateField HeaderText="Your Decision">
          <ItemTemplate>
            <asp:DropDownList ID="ddlOpinion" runat="server" Enabled="false">
              <asp:ListItem>Accept</asp:ListItem>
              <asp:ListItem>Confirm Later</asp:ListItem>
              <asp:ListItem>Reject</asp:ListItem>
            </asp:DropDownList>
            <asp:Button ID="btnSubmit" runat="server" Text="Submit" Enabled="false" OnClick="btnsubmit_Click" />
          </ItemTemplate>
        </asp:TemplateField>
        <asp:CommandField ShowSelectButton="true" />
        <asp:HyperLinkField Text="All bidders" DataNavigateUrlFields="auctionid" DataNavigateUrlFormatString="MultibidAuctionallbidder.aspx?AuctionId={0}" />
      </Columns>
    </asp:GridView>
  </form>
</body>
</html>
