<%@ Page Language="C#" Inherits="Forward_Admin_AuctionAllOnlinePreview" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Online Auctions</title></head>
<body>
  <form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <asp:Timer ID="Timer1" runat="server" Interval="20000" OnTick="Timer1_Tick" />
    <asp:Timer ID="Timer2" runat="server" Interval="60000" OnTick="Timer2_Tick" />
    <h2>Online Auctions</h2>
    <table>
      <asp:Repeater ID="Repeater1" runat="server" OnItemCommand="Repeater1_ItemCommand" OnItemDataBound="Repeater1_ItemDataBound1">
        <ItemTemplate>
          <tr>
            <td><asp:LinkButton ID="lnkAuctionId" runat="server" CommandName="AuctionID" Text='<%# Eval("AuctionId") %>' /></td>
            <td><%# Eval("ItemName") %></td>
            <td><%# Eval("ICName") %></td>
            <td><%# Eval("Quantity") %> <%# Eval("UnitOfMeasurement") %></td>
            <td><%# Eval("OpeningPrice") %></td>
            <td><asp:Label ID="lblEndTime" runat="server" Text='<%# Eval("EndTime") %>' /></td>
            <td><asp:Label ID="lblTime" runat="server" /></td>
            <td><asp:DataList ID="ddlbidvalues0" runat="server"><ItemTemplate><%# Eval("bidamount") %> <%# Eval("icname") %></ItemTemplate></asp:DataList></td>
          </tr>
        </ItemTemplate>
        <AlternatingItemTemplate>
          <tr>
            <td><asp:LinkButton ID="lnkAuctionId" runat="server" CommandName="AuctionID" Text='<%# Eval("AuctionId") %>' /></td>
            <td><%# Eval("ItemName") %></td>
            <td><%# Eval("ICName") %></td>
            <td><%# Eval("Quantity") %> <%# Eval("UnitOfMeasurement") %></td>
            <td><%# Eval("OpeningPrice") %></td>
            <td><asp:Label ID="lblEndTime" runat="server" Text='<%# Eval("EndTime") %>' /></td>
            <td><asp:Label ID="lblTime1" runat="server" /></td>
            <td><asp:DataList ID="ddlbidvalues0" runat="server"><ItemTemplate><%# Eval("bidamount") %> <%# Eval("icname") %></ItemTemplate></asp:DataList></td>
          </tr>
        </AlternatingItemTemplate>
      </asp:Repeater>
    </table>
  </form>
</body>
</html>
