<%@ Page Language="C#" Inherits="Forward_Supplier_MultibidSupplier" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>My Online Lots</title></head>
<body>
  <form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <asp:Timer ID="Timer1" runat="server" Interval="30000" OnTick="Timer1_Tick" />
    <h2>My online lots</h2>
    Seller <asp:Label ID="lblSellerName" runat="server" />, officer <asp:Label ID="lblofficer" runat="server" />
    <asp:LinkButton ID="lnkrefresh" runat="server" Text="Refresh" OnClick="lnkrefresh_Click" />
    <asp:LinkButton ID="lnkLogOut" runat="server" Text="Back" OnClick="lnkLogOut_Click" />
    <asp:DropDownList ID="GridView1ShowHideColumns" runat="server" AutoPostBack="true" Visible="false" OnSelectedIndexChanged="GridView1ShowHideColumns_SelectedIndexChanged" />
    <asp:GridView ID="gvAuctionData" runat="server" AutoGenerateColumns="false" DataKeyNames="auctionid"
        OnRowCommand="gvAuctionData_RowCommand" OnRowDataBound="gvAuctionData_RowDataBound" OnRowCreated="gvAuctionData_RowCreated"
        OnDataBound="gvAuctionData_DataBound" OnSelectedIndexChanged="gvAuctionData_SelectedIndexChanged">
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
  </form>
</body>
</html>
