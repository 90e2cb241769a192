<%@ Page Language="C#" Inherits="Forward_Supplier_AuctionInProgressMultiBidPreview" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Multi-lot Auctions in Progress</title></head>
<body>
  <form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <asp:Timer ID="Timer1" runat="server" Interval="20000" OnTick="Timer1_Tick" />
    <asp:Timer ID="Timer2" runat="server" Interval="60000" OnTick="Timer2_Tick" />
    <h2>Auctions in progress</h2>
    <asp:Repeater ID="Repeater1" runat="server" OnItemCommand="Repeater1_ItemCommand" OnItemDataBound="Repeater1_ItemDataBound"
        OnDataBinding="Repeater1_DataBinding" OnLoad="Repeater1_Load">
      <HeaderTemplate><table></HeaderTemplate>
      <ItemTemplate>
        <tr><td><asp:LinkButton ID="lnkAuctionId" runat="server" CommandName="AuctionID" Text='<%# Eval("auctionid") %>' /></td>
          <td><%# Eval("ItemName") %></td>
          <td>Ends <asp:Label ID="lblEndTime" runat="server" Text='<%# Eval("EndTime") %>' /></td>
          <td>Remaining <asp:Label ID="lblTime" runat="server" /><asp:Label ID="lblTime1" runat="server" /></td>
          <td><asp:DataList ID="ddlbidvalues0" runat="server">
            <ItemTemplate><%# Eval("icname") %>: <%# Eval("bidamount") %></ItemTemplate>
          </asp:DataList></td></tr>
      </ItemTemplate>
      <FooterTemplate></table></FooterTemplate>
    </asp:Repeater>
    <h3>Messages</h3>
    <asp:GridView ID="grvMessages" runat="server" AutoGenerateColumns="false" ShowHeader="false">
      <Columns>
        <asp:BoundField DataField="MsgCnt" HtmlEncode="false" />
        <asp:BoundField DataField="AuctionId" />
        <asp:BoundField DataField="Message" />
      </Columns>
    </asp:GridView>
  </form>
</body>
</html>
