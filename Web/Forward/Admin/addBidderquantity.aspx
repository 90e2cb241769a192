<%@ Page Language="C#" MasterPageFile="~/MasterPage/Auction.master" Inherits="ASP.Forward_Admin_addBidderquantity" Title="Bidder Quantity" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
  <asp:ScriptManager ID="ScriptManager1" runat="server" />
  <h2>Bidder Quantity</h2>
  <table>
    <tr><td>Auction Id</td><td><asp:TextBox ID="txtAuctionId" runat="server" /></td>
        <td><asp:ImageButton ID="ibtnSubmit" runat="server" AlternateText="Submit" ImageUrl="~/Images/blank.gif" OnClick="ibtnSubmit_Click" /></td></tr>
    <tr><td>Quantity Increment</td><td><asp:TextBox ID="txtIncrement" runat="server" Enabled="false" /></td>
        <td><asp:ImageButton ID="ibtnQty" runat="server" AlternateText="Update Increment" ImageUrl="~/Images/blank.gif" OnClick="ibtnQty_Click" /></td></tr>
    <tr><td>Max Quantity (all bidders)</td><td><asp:TextBox ID="txtmaxqty" runat="server" /></td></tr>
    <tr><td>Min Quantity (all bidders)</td><td><asp:TextBox ID="txtminqty" runat="server" /></td>
        <td><asp:ImageButton ID="btnquantity" runat="server" AlternateText="Update All" ImageUrl="~/Images/blank.gif" OnClick="btnquantity_Click" /></td></tr>
  </table>
  <asp:GridView ID="gvBidEdit" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="20"
      OnPageIndexChanging="gvBidEdit_PageIndexChanging" OnRowCancelingEdit="gvBidEdit_RowCancelingEdit" OnRowEditing="gvBidEdit_RowEditing"
      OnRowCreated="gvBidEdit_RowCreated" OnRowUpdating="gvBidEdit_RowUpdating" OnRowDeleting="gvBidEdit_RowDeleting" OnDataBound="gvBidEdit_DataBound">
    <Columns>
      <asp:BoundField DataField="BidderId" HeaderText="Bidder Id" ReadOnly="true" />
      <asp:BoundField DataField="AuctionId" HeaderText="Auction Id" ReadOnly="true" />
      <asp:BoundField DataField="ICName" HeaderText="Company Name" ReadOnly="true" />
      <asp:TemplateField HeaderText="Max Qty">
        <ItemTemplate><asp:Label ID="lblQuantitymax" runat="server" Text='<%# Eval("MaxQty") %>' /></ItemTemplate>
        <EditItemTemplate><asp:TextBox ID="txtQuantitymax" runat="server" Text='<%# Eval("MaxQty", "{0:0}") %>' /></EditItemTemplate>
      </asp:TemplateField>
      <asp:TemplateField HeaderText="Min Qty">
        <ItemTemplate><asp:Label ID="lblQuantitymin" runat="server" Text='<%# Eval("MinQty") %>' /></ItemTemplate>
        <EditItemTemplate><asp:TextBox ID="txtQuantitymin" runat="server" Text='<%# Eval("MinQty", "{0:0}") %>' /></EditItemTemplate>
      </asp:TemplateField>
      <asp:BoundField DataField="Incr" HeaderText="Increment" ReadOnly="true" />
      <asp:CommandField ShowEditButton="true" />
    </Columns>
  </asp:GridView>
  <asp:ImageButton ID="ImgBack" runat="server" AlternateText="Back" ImageUrl="~/Images/blank.gif" OnClick="ImgBack_Click" />
</asp:Content>
