<%@ Page Language="C#" Inherits="Forward_Supplier_selvarobuyerview" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Live Yankee Auction</title></head>
<body>
  <form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <asp:UpdatePanel ID="UpOnlineAuction" runat="server"><ContentTemplate>
    <asp:Timer ID="Timer1" runat="server" Interval="30000" OnTick="Timer1_Tick" />
    <asp:Timer ID="Timer2" runat="server" Interval="60000" OnTick="Timer2_Tick" />
    <h2>Live auction (<asp:Label ID="lblSellerName" runat="server" />)</h2>
    <p>Start <asp:Label ID="LblstartTime" runat="server" />, end <asp:Label ID="LblEndTime" runat="server" />, remaining <asp:Label ID="LblRemainTime" runat="server" />;
      extension <asp:Label ID="LblExtention" runat="server" /> min, extensions <asp:Label ID="LblNoofExtention" runat="server" />
      <asp:LinkButton ID="lnkrefresh" runat="server" Text="Refresh" OnClick="lnkrefresh_Click" />
      <asp:LinkButton ID="lnkLogOut" runat="server" Text="Back" OnClick="lnkLogOut_Click" /></p>
    <asp:DropDownList ID="GridView1ShowHideColumns" runat="server" AutoPostBack="true" Visible="false" OnSelectedIndexChanged="GridView1ShowHideColumns_SelectedIndexChanged" />
    <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" DataKeyNames="auctionid"
        OnRowCommand="GridView1_RowCommand" OnRowCreated="GridView1_RowCreated" OnDataBound="GridView1_DataBound"
        OnRowUpdating="GridView1_RowUpdating" OnSelectedIndexChanged="GridView1_SelectedIndexChanged">
      <Columns>
        <asp:ButtonField DataTextField="SrNo" HeaderText="SrNo" CommandName="AuctionID" />
        <asp:BoundField DataField="Description" HeaderText="Description" />
        <asp:BoundField DataField="Quantity" HeaderText="Quantity" />
        <asp:BoundField DataField="UOM" HeaderText="UOM" />
        <asp:BoundField DataField="Location" HeaderText="Location" />
        <asp:BoundField DataField="StartPrice" HeaderText="Start price" />
        <asp:BoundField DataField="BidDecrement" HeaderText="Bid Decrement" />
        <asp:BoundField DataField="Amount1" HeaderText="L1 Amount" /><asp:BoundField DataField="qty1" HeaderText="L1 Qty" />
        <asp:BoundField DataField="Amount2" HeaderText="L2 Amount" /><asp:BoundField DataField="qty2" HeaderText="L2 Qty" />
        <asp:BoundField DataField="Amount3" HeaderText="L3 Amount" /><asp:BoundField DataField="qty3" HeaderText="L3 Qty" />
        <asp:BoundField DataField="Amount4" HeaderText="L4 Amount" /><asp:BoundField DataField="qty4" HeaderText="L4 Qty" />
        <asp:BoundField DataField="Amount5" HeaderText="L5 Amount" /><asp:BoundField DataField="qty5" HeaderText="L5 Qty" />
        <asp:BoundField DataField="Amount6" HeaderText="L6 Amount" /><asp:BoundField DataField="qty6" HeaderText="L6 Qty" />
        <asp:BoundField DataField="Amount7" HeaderText="L7 Amount" /><asp:BoundField DataField="qty7" HeaderText="L7 Qty" />
        <asp:BoundField DataField="Amount8" HeaderText="L8 Amount" /><asp:BoundField DataField="qty8" HeaderText="L8 Qty" />
        <asp:BoundField DataField="Amount9" HeaderText="L9 Amount" /><asp:BoundField DataField="qty9" HeaderText="L9 Qty" />
        <asp:BoundField DataField="Amount10" HeaderText="L10 Amount" /><asp:BoundField DataField="qty10" HeaderText="L10 Qty" />
        <asp:ButtonField Text="Select" CommandName="Select" />
        <asp:TemplateField HeaderText="Decision"><ItemTemplate><asp:DropDownList ID="ddlOpinion" runat="server" Enabled="false"><asp:ListItem>Accept</asp:ListItem><asp:ListItem>Reject</asp:ListItem></asp:DropDownList><asp:Button ID="btnSubmit" runat="server" Text="Submit" Enabled="false" /></ItemTemplate></asp:TemplateField>
      </Columns>
    </asp:GridView>
    </ContentTemplate></asp:UpdatePanel>
    <p><asp:LinkButton ID="lnlNORB" runat="server" OnClick="lnlNORB_Click" /> <asp:LinkButton ID="lnlNOOB" runat="server" OnClick="lnlNOOB_Click" /></p>
    <h3>Registered buyers</h3>
    <asp:GridView ID="DLNORB" runat="server" AutoGenerateColumns="false" AllowPaging="true" OnPageIndexChanging="DLNORB_PageIndexChanging">
      <Columns><asp:BoundField DataField="ICName" HeaderText="Buyer" /></Columns>
    </asp:GridView>
    <h3>Online buyers</h3>
    <asp:GridView ID="DLNOOFONLINEBUYERS" runat="server" AutoGenerateColumns="false" AllowPaging="true" OnPageIndexChanging="DLNOOFONLINEBUYERS_PageIndexChanging">
      <Columns><asp:BoundField DataField="ICName" HeaderText="Buyer" /></Columns>
    </asp:GridView>
    <h3>Messages</h3>
    To <asp:DropDownList ID="ddlsupplierlist" runat="server" />
    <asp:TextBox ID="txtMessage" runat="server" TextMode="MultiLine" />
    <asp:Button ID="btnBrodcast" runat="server" Text="Broadcast" OnClick="btnBrodcast_Click" />
    <asp:GridView ID="grvMessages" runat="server" AutoGenerateColumns="false" ShowHeader="false">
      <Columns>
        <asp:BoundField DataField="MsgCnt" HtmlEncode="false" />
        <asp:BoundField DataField="Message" />
        <asp:BoundField DataField="MsgTime" />
      </Columns>
    </asp:GridView>
  </form>
</body>
</html>
