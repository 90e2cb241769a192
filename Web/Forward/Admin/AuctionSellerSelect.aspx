<%@ Page Language="C#" Inherits="Forward_Admin_AuctionSellerSelect" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Online Auctions</title></head>
<body>
  <form id="form1" runat="server">
    <h2>Members with auctions online</h2>
    <div id="DVOnlineSeller" runat="server">
      <asp:GridView ID="grvOnlineAuctions" runat="server" AutoGenerateColumns="false" EmptyDataText="No auctions are online now.">
        <Columns>
          <asp:TemplateField HeaderText="Member">
            <ItemTemplate><asp:CheckBox ID="chkICNAME" runat="server" Text='<%# Eval("ICName") %>' ToolTip='<%# Eval("MemberId") %>' /></ItemTemplate>
          </asp:TemplateField>
          <asp:BoundField DataField="OnlineAuctions" HeaderText="Online Auctions" />
        </Columns>
      </asp:GridView>
    </div>
    <asp:ImageButton ID="btnselect" runat="server" AlternateText="Select" ImageUrl="~/Images/blank.gif" OnClick="btnselect_Click" />
    <asp:ImageButton ID="ImgBack" runat="server" AlternateText="Back" ImageUrl="~/Images/blank.gif" OnClick="ImgBack_Click" />
  </form>
</body>
</html>
