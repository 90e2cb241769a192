<%@ Page Language="C#" Inherits="Forward_Admin_EventrfqroundSetup" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Event RFQ Round Setup</title></head>
<body>
  <form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <h2>Event RFQ Round Setup</h2>
    <table>
      <tr><td>Event ID</td><td><asp:TextBox ID="txteventid" runat="server" />
        <asp:Button ID="btnevent" runat="server" Text="Get RFQs" OnClick="btnevent_Click" /></td></tr>
      <tr><td>RFQ ID</td><td>
        <asp:DropDownList ID="ddlrfqid" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlrfqid_SelectedIndexChanged">
          <asp:ListItem Value="">-- Select RFQ ID --</asp:ListItem>
        </asp:DropDownList>
        <asp:Label ID="lblrfqdesc" runat="server" />
        <asp:Button ID="btnrfq" runat="server" Text="Get Auction IDs" OnClick="btnrfq_Click" /></td></tr>
      <tr><td>Auction id From</td><td><asp:TextBox ID="txtauctionfrom" runat="server" /></td></tr>
      <tr><td>Auction id To</td><td><asp:TextBox ID="txtauctionto" runat="server" /></td></tr>
      <tr><td>Round</td><td><asp:TextBox ID="txtround" runat="server" /></td></tr>
    </table>
    <asp:Button ID="btnsubmit" runat="server" Text="Submit" OnClick="btnsubmit_Click" />
    <asp:GridView ID="grvevent" runat="server" AutoGenerateColumns="false">
      <Columns>
        <asp:BoundField DataField="EventId" HeaderText="Event Id" />
        <asp:BoundField DataField="RfqId" HeaderText="RFQ Id" />
        <asp:BoundField DataField="rfqdescription" HeaderText="RFQ Description" />
        <asp:BoundField DataField="AuctionIdFrom" HeaderText="Auction Id From" />
        <asp:BoundField DataField="AuctionIdTo" HeaderText="Auction Id To" />
        <asp:BoundField DataField="RoundVal" HeaderText="Round" />
      </Columns>
    </asp:GridView>
    <a href="AdminPage.aspx">Home</a>
  </form>
</body>
</html>
