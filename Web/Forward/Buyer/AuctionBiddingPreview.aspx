<%@ Page Language="C#" Inherits="Forward_Buyer_AuctionBiddingPreview" MasterPageFile="~/MasterPage/PopupMaster.master" %>
<%@ Register Assembly="Auction" Namespace="AjaxControlToolkit" TagPrefix="ajax" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
  <asp:ScriptManager ID="ScriptManager1" runat="server" />
  <asp:Timer ID="Timer1" runat="server" Interval="10000" OnTick="Timer1_Tick" />
  <asp:HiddenField ID="txtbidtyp" runat="server" Value="1" />
  <asp:HiddenField ID="autobidon" runat="server" />
  <asp:HiddenField ID="autobidvalue" runat="server" />
  <asp:HiddenField ID="hdnOpenbd" runat="server" />
  <asp:HiddenField ID="hdnBidincr" runat="server" />
  <asp:HiddenField ID="hdnhighestbid" runat="server" />
  <asp:HiddenField ID="hdnAutobid" runat="server" />
  Bidder <asp:Label ID="lblBidderName" runat="server" />
  <table>
    <tr><td>Lot</td><td><asp:Label ID="lblAuctionId" runat="server" />
      <asp:LinkButton ID="lbtnMoreDetails" runat="server" OnClick="lbtnMoreDetails_Click">More details</asp:LinkButton></td></tr>
    <tr><td>Description</td><td><asp:Label ID="lblDescription" runat="server" /></td></tr>
    <tr><td>Quantity</td><td><asp:Label ID="lblQty" runat="server" /> <asp:Label ID="lblUOM" runat="server" /></td></tr>
    <tr><td>Starts</td><td><asp:Label ID="lblStartDate" runat="server" /> <asp:Label ID="lblStartTime" runat="server" /></td></tr>
    <tr><td>Ends</td><td><asp:Label ID="lblEndDate" runat="server" /> <asp:Label ID="lblEndTime" runat="server" /></td></tr>
    <tr><td>Time left</td><td><asp:TextBox ID="txttime" runat="server" ReadOnly="true" /></td></tr>
    <tr><td>Opening bid</td><td><asp:Label ID="lblOpeningBidType" runat="server" /> <asp:Label ID="lblOpeningBidAmt" runat="server" /></td></tr>
    <tr><td>Bid increment</td><td><asp:Label ID="lblBidincType" runat="server" /> <asp:Label ID="lblBidIncrement" runat="server" /></td></tr>
    <tr><td>Highest bid</td><td><asp:Label ID="lblValueType" runat="server" /> <asp:Label ID="lblHighestBid" runat="server" />
      <asp:Image ID="imgHighestBid" runat="server" ImageUrl="~/Images/blank.gif" GenerateEmptyAlternateText="true" /></td></tr>
    <tr><td>Your rank</td><td><asp:Label ID="lblYourRank" runat="server" /> <asp:Image ID="imgYourRank" runat="server" ImageUrl="~/Images/blank.gif" GenerateEmptyAlternateText="true" /></td></tr>
    <tr><td>Bidders</td><td><asp:Label ID="lblTotalbidders" runat="server" /></td></tr>
    <tr><td>Your bid</td><td><asp:Label ID="lblValue" runat="server" /> <asp:TextBox ID="txtBidValue" runat="server" />
      <asp:Button ID="btnSubmit" runat="server" Text="Bid" OnClick="btnSubmit_Click" /></td></tr>
    <tr><td>Auto-bid up to</td><td><asp:CheckBox ID="chkEnableAutoBid" runat="server" /> <asp:TextBox ID="txtAutoBidMaxLimit" runat="server" />
      <asp:Button ID="btnAutoSubmit" runat="server" Text="Auto-bid" OnClick="btnAutoSubmit_Click" />
      <asp:Button ID="btnAutoclear" runat="server" Text="Clear" /></td></tr>
  </table>
  <div id="dvLinks" runat="server">
    <img name="SlideShow" src="../../Images/blank.gif" alt="" />
    <asp:Image ID="imgPhoto1" runat="server" /><asp:TextBox ID="txtDesc1" runat="server" ReadOnly="true" />
    <asp:Image ID="imgPhoto2" runat="server" /><asp:TextBox ID="txtDesc2" runat="server" ReadOnly="true" />
    <asp:Image ID="imgPhoto3" runat="server" /><asp:TextBox ID="txtDesc3" runat="server" ReadOnly="true" />
    <asp:Image ID="imgPhoto4" runat="server" /><asp:TextBox ID="txtDesc4" runat="server" ReadOnly="true" />
    <asp:Image ID="imgPhoto5" runat="server" /><asp:TextBox ID="txtDesc5" runat="server" ReadOnly="true" />
    <asp:LinkButton ID="lbtnMorePhotos" runat="server" OnClick="lbtnMorePhotos_Click">More photos</asp:LinkButton>
    <asp:LinkButton ID="lbtnTechnicalReports" runat="server" OnClick="lbtnTechnicalReports_Click">Technical reports</asp:LinkButton>
  </div>
  <asp:Label ID="lblMessage" runat="server" />
  <asp:Panel ID="pnlDownloadFile" runat="server">
    <asp:LinkButton ID="lbtndownload" runat="server" OnClick="lbtndownload_Click">Download technical report</asp:LinkButton>
  </asp:Panel>
  <h3>Messages</h3>
  <asp:GridView ID="grvMessages" runat="server" AutoGenerateColumns="false">
    <Columns>
      <asp:BoundField DataField="MsgCnt" HtmlEncode="false" />
      <asp:BoundField HeaderText="Message" DataField="Message" />
    </Columns>
  </asp:GridView>
  <asp:HyperLink ID="hpPopup" runat="server" />
  <asp:Panel ID="pnlMsg" runat="server">
    <asp:Image ID="imgIcon" runat="server" ImageUrl="~/Images/blank.gif" GenerateEmptyAlternateText="true" /> <asp:Label ID="lblHeader" runat="server" /> <asp:Label ID="lblMsg" runat="server" />
  </asp:Panel>
  <ajax:ModalPopupExtender ID="ModalPopupExtMsg" runat="server" TargetControlID="hpPopup" PopupControlID="pnlMsg" />
</asp:Content>
