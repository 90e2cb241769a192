<%@ Page Language="C#" Inherits="Forward_Admin_DisplayAuctionReport" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Disposal Event Catalogue</title></head>
<body>
  <form id="form1" runat="server">
    <h2>Disposal Event Catalogue: Auction <asp:Label ID="lblFrom" runat="server" /> to <asp:Label ID="lblTo" runat="server" /></h2>
    <p><asp:Label ID="lblaucName" runat="server" /> <asp:Label ID="lbladd1" runat="server" /> <asp:Label ID="lbladd2" runat="server" />
      <asp:Label ID="lbladd3" runat="server" /></p>
    <p>Auction date: <asp:Label ID="lblAucDate" runat="server" /> Category: <asp:Label ID="lblAucCategory" runat="server" /></p>
    <asp:Repeater ID="reptDisposalEventCatalogue" runat="server" OnLoad="reptDisposalEventCatalogue_Load" OnItemCommand="reptDisposalEventCatalogue_ItemCommand">
      <HeaderTemplate><table border="1"><tr><th>Lot No</th><th>Auction ID</th><th>Item</th><th>Description</th><th>Quantity</th><th>UOM</th><th>Location</th><th>EMD</th><th>Photo</th></tr></HeaderTemplate>
      <ItemTemplate>
        <tr><td><%# Eval("LotNo") %></td><td><%# Eval("AuctionId") %></td><td><%# Eval("ItemName") %></td><td><%# Eval("Description") %></td>
          <td><%# Eval("Quantity") %></td><td><%# Eval("UnitOfMeasurement") %></td><td><%# Eval("Location") %></td><td><%# Eval("EMD") %></td>
          <td><asp:Label ID="lblPhoto" runat="server" Text="No Photo" />
            <asp:HyperLink ID="lnkbtnviewphoto" runat="server" Visible="false" Text="View Photo" Target="_blank"
              NavigateUrl='<%# "AuctionPhotosPreview.aspx?AuctionId=" + Eval("AuctionId") %>' />
            <asp:HiddenField ID="hiduploadfileId" runat="server" Value='<%# Eval("UploadfileId") %>' /></td></tr>
      </ItemTemplate>
      <FooterTemplate></table></FooterTemplate>
    </asp:Repeater>
    <h3>Taxes</h3>
    <p><asp:Label ID="lbltax" runat="server" /> <asp:Label ID="lblTaxAmount" runat="server" /></p>
    <h3>Seller</h3>
    <p><asp:Label ID="lblIcName" runat="server" /><br /><asp:Label ID="lblAddress1" runat="server" /><br /><asp:Label ID="lblAddress2" runat="server" /><br />
      <asp:Label ID="lblAddress3" runat="server" />, <asp:Label ID="lblState" runat="server" />, <asp:Label ID="lblCountry" runat="server" /></p>
    <p>Contact person: <asp:Label ID="lblContPerson" runat="server" /> Tel: <asp:Label ID="lblTelNo" runat="server" />
      Fax: <asp:Label ID="lblfax" runat="server" /> E-mail: <asp:Label ID="lblEmail" runat="server" /></p>
    <p>Inspection: <asp:Label ID="lblOnsiteInspectionDetails" runat="server" /></p>
    <p>Terms and conditions: <asp:Label ID="lblTermscondition" runat="server" /></p>
  </form>
</body>
</html>
