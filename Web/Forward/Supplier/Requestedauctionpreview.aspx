<%@ Page Language="C#" Inherits="Forward_Supplier_Requestedauctionpreview" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Requested Auctions</title></head>
<body>
  <form id="form1" runat="server">
    <h2>Requested Auctions</h2>
    <table id="tblmessage" runat="server"><tr><td><asp:Label ID="lblmessage" runat="server" /></td></tr></table>
    <table id="tbldata" runat="server"><tr><td>
      <asp:GridView ID="grvRequsted" runat="server" AutoGenerateColumns="false" DataKeyNames="AuctionId" AllowPaging="true" PageSize="20"
          OnRowEditing="grvRequstedAuction_RowEditing" OnRowUpdating="grvRequstedAuction_RowUpdating"
          OnRowCancelingEdit="grvRequstedAuction_RowCancelingEdit" OnPageIndexChanging="grvRequstedAuction_PageIndexChanging"
          OnRowCommand="grvRequsted_RowCommand" OnSelectedIndexChanged="grvRequsted_SelectedIndexChanged" OnDataBound="grvRequsted_DataBound">
        <Columns>
          <asp:TemplateField HeaderText="Auction Id">
            <ItemTemplate><asp:LinkButton ID="lnkAuction" runat="server" CommandArgument='<%# Eval("AuctionId") %>' OnClick="lnkAuction_Click" Text='<%# Eval("AuctionId") %>' /></ItemTemplate>
          </asp:TemplateField>
          <asp:BoundField DataField="RfqId" HeaderText="RFQ Id" ReadOnly="true" />
          <asp:BoundField DataField="ItemName" HeaderText="Item" ReadOnly="true" />
          <asp:BoundField DataField="AuctionType" HeaderText="Auction Type" ReadOnly="true" />
          <asp:BoundField DataField="StartTime" HeaderText="Start Time" ReadOnly="true" />
          <asp:BoundField DataField="OpeningPrice" HeaderText="Opening Price" ReadOnly="true" />
          <asp:TemplateField HeaderText="Reserve Price">
            <ItemTemplate><asp:Label ID="Label1" runat="server" Text='<%# Eval("ReservePrice") %>' /></ItemTemplate>
            <EditItemTemplate><asp:TextBox ID="TextBox1" runat="server" /></EditItemTemplate>
          </asp:TemplateField>
          <asp:CommandField ShowEditButton="true" />
          <asp:HyperLinkField Text="Preview" DataNavigateUrlFields="AuctionId" DataNavigateUrlFormatString="auctionitemspreview.aspx?AuctionId={0}" />
        </Columns>
      </asp:GridView>
    </td></tr></table>
    <a href="../HomepageSupplier.aspx">Home</a>
  </form>
</body>
</html>
