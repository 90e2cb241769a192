<%@ Page Language="C#" Inherits="Forward_Supplier_MultilineSellerView" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Live Multiline Auction</title></head>
<body>
  <form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <asp:Timer ID="Timer1" runat="server" Interval="30000" OnTick="Timer1_Tick" />
    <asp:Timer ID="Timer2" runat="server" Interval="60000" OnTick="Timer2_Tick" />
    <h2>Live auction (<asp:Label ID="lblSellerName" runat="server" />)</h2>
    <p>Start <asp:Label ID="LblstartTime" runat="server" />, end <asp:Label ID="LblEndTime" runat="server" />, remaining <asp:Label ID="LblRemainTime" runat="server" />;
      extension <asp:Label ID="LblExtention" runat="server" /> min, extensions <asp:Label ID="LblNoofExtention" runat="server" />
      <asp:LinkButton ID="lnkrefresh" runat="server" Text="Refresh" OnClick="lnkrefresh_Click" />
      <asp:LinkButton ID="lnkLogOut" runat="server" Text="Back" OnClick="lnkLogOut_Click" /></p>
    <asp:DropDownList ID="GridView1ShowHideColumns" runat="server" AutoPostBack="true" Visible="false" OnSelectedIndexChanged="GridView1ShowHideColumns_SelectedIndexChanged" />
    <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" DataKeyNames="auctionid"
        OnRowCommand="GridView1_RowCommand" OnRowCreated="GridView1_RowCreated" OnRowDataBound="GridView1_RowDataBound"
        OnDataBound="GridView1_DataBound" OnRowUpdating="GridView1_RowUpdating" OnSelectedIndexChanged="GridView1_SelectedIndexChanged">
      <Columns>
        <asp:ButtonField DataTextField="auctionid" HeaderText="Lot" CommandName="AuctionID" />
        <asp:BoundField DataField="ItemName" HeaderText="Description" />
        <asp:BoundField DataField="Quantity" HeaderText="Quantity" />
        <asp:BoundField DataField="Location" HeaderText="Location" />
        <asp:BoundField DataField="OpeningPrice" HeaderText="Start price" />
        <asp:BoundField DataField="Bidder1" HeaderText="L1" /><asp:BoundField DataField="Amount1" HeaderText="L1 Amount" />
        <asp:BoundField DataField="Bidder2" HeaderText="L2" /><asp:BoundField DataField="Amount2" HeaderText="L2 Amount" />
        <asp:BoundField DataField="Bidder3" HeaderText="L3" /><asp:BoundField DataField="Amount3" HeaderText="L3 Amount" />
        <asp:BoundField DataField="EndTime" HeaderText="End" />
        <asp:ButtonField Text="Select" CommandName="Select" />
        <asp:TemplateField HeaderText="Decision"><ItemTemplate><asp:DropDownList ID="ddlOpinion" runat="server" Enabled="false"><asp:ListItem>Accept</asp:ListItem><asp:ListItem>Reject</asp:ListItem></asp:DropDownList><asp:Button ID="btnSubmit" runat="server" Text="Submit" Enabled="false" /></ItemTemplate></asp:TemplateField>
      </Columns>
    </asp:GridView>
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
