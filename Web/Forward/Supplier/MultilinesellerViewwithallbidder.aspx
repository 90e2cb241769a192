<%@ Page Language="C#" Inherits="Forward_Supplier_MultilinesellerViewwithallbidder" %>
<%@ Register Assembly="Auction" Namespace="AjaxControlToolkit" TagPrefix="ajax" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Live Multiline Auction: All Bids</title></head>
<body>
  <form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <asp:HiddenField ID="xCoordHolder" runat="server" /><asp:HiddenField ID="yCoordHolder" runat="server" />
    <table id="tblLeftFrame" runat="server"><tr><td>
      <h2>Live auction (<asp:Label ID="lblSellerName" runat="server" />)</h2>
      <p>Start <asp:Label ID="LblstartTime" runat="server" />, end <asp:Label ID="LblEndTime" runat="server" />, remaining <asp:Label ID="LblRemainTime" runat="server" />;
        extension <asp:Label ID="LblExtention" runat="server" /> min, extensions <asp:Label ID="LblNoofExtention" runat="server" />
        <asp:LinkButton ID="lnkrefresh" runat="server" Text="Refresh" OnClick="lnkrefresh_Click" />
        <asp:LinkButton ID="lnkLogOut" runat="server" Text="Back" OnClick="lnkLogOut_Click" /></p>
      <p><asp:LinkButton ID="lnlNORB" runat="server" OnClick="lnlNORB_Click" /> <asp:LinkButton ID="lnlNOOB" runat="server" /></p>
      <asp:UpdatePanel ID="UpdatePanel12" runat="server"><ContentTemplate>
        <asp:TextBox ID="txtMessage" runat="server" TextMode="MultiLine" />
        <asp:Button ID="btnBrodcast" runat="server" Text="Send" OnClick="btnBrodcast_Click" />
        <asp:GridView ID="grvMessages" runat="server" AutoGenerateColumns="false" ShowHeader="false">
          <Columns>
            <asp:BoundField DataField="MsgCnt" HtmlEncode="false" />
            <asp:BoundField DataField="Message" />
            <asp:BoundField DataField="MsgTime" />
          </Columns>
        </asp:GridView>
      </ContentTemplate></asp:UpdatePanel>
    </td></tr></table>
    <asp:UpdatePanel ID="UpOnlineAuction" runat="server"><ContentTemplate>
      <asp:Timer ID="Timer1" runat="server" Interval="30000" OnTick="Timer1_Tick" />
      <table id="Table1" runat="server"><tr><td></td></tr></table>
      <asp:Panel ID="panel3" runat="server">
        <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" DataKeyNames="AuctionId"
            OnRowCommand="GridView1_RowCommand" OnRowDataBound="GridView1_RowDataBound">
          <Columns>
            <asp:BoundField DataField="AuctionId" HeaderText="Lot" />
            <asp:BoundField DataField="ItemName" HeaderText="Description" />
            <asp:BoundField DataField="ICName" HeaderText="Bidder" />
            <asp:BoundField DataField="BidAmount" HeaderText="Bid Amount" />
            <asp:BoundField DataField="BidRank" HeaderText="Rank" />
            <asp:ButtonField Text="Select" CommandName="Select" />
            <asp:TemplateField HeaderText="Decision"><ItemTemplate><asp:DropDownList ID="ddlOpinion" runat="server" Enabled="false"><asp:ListItem>Accept</asp:ListItem><asp:ListItem>Reject</asp:ListItem></asp:DropDownList><asp:Button ID="btnSubmit" runat="server" Text="Submit" Enabled="false" /></ItemTemplate></asp:TemplateField>
          </Columns>
        </asp:GridView>
      </asp:Panel>
    </ContentTemplate></asp:UpdatePanel>
    <asp:Panel ID="pnlExport" runat="server">
      <asp:Image ID="imgClose" runat="server" ImageUrl="~/Images/blank.gif" AlternateText="Close" />
      <h3>Registered buyers</h3>
      <asp:GridView ID="DLNORB" runat="server" AutoGenerateColumns="false"><Columns><asp:BoundField DataField="ICName" HeaderText="Buyer" /></Columns></asp:GridView>
    </asp:Panel>
    <ajax:ModalPopupExtender ID="ModalPopupExtender1" runat="server" TargetControlID="lnlNORB" PopupControlID="pnlExport" CancelControlID="imgClose" />
    <asp:Panel ID="pnlExport1" runat="server">
      <asp:Image ID="imgClose1" runat="server" ImageUrl="~/Images/blank.gif" AlternateText="Close" />
      <h3>Online buyers</h3>
      <asp:GridView ID="DLNOOFONLINEBUYERS" runat="server" AutoGenerateColumns="false"><Columns><asp:BoundField DataField="ICName" HeaderText="Buyer" /></Columns></asp:GridView>
    </asp:Panel>
    <ajax:ModalPopupExtender ID="ModalPopupExtender2" runat="server" TargetControlID="lnlNOOB" PopupControlID="pnlExport1" CancelControlID="imgClose1" />
    <asp:Panel ID="panel1" runat="server" />
  </form>
</body>
</html>
