<%@ Page Language="C#" Inherits="Forward_Supplier_AuctionBidTimeStampByDate" %>
<%@ Register Assembly="Auction" Namespace="AjaxControlToolkit" TagPrefix="cc1" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Auction Report</title>
<script type="text/javascript">function CheckBlank(from, to) { if (document.getElementById(from).value == '' || document.getElementById(to).value == '') { alert('Please enter both dates'); return false; } return true; }</script>
</head>
<body>
  <form id="form1" runat="server">
    <h2>Bid time stamps of my lots</h2>
    From (dd/mm/yyyy) <asp:TextBox ID="txtDateFrom" runat="server" /><asp:Image ID="Image6" runat="server" ImageUrl="~/Images/blank.gif" AlternateText="Calendar" /><cc1:CalendarExtender ID="CalendarExtender4" runat="server" TargetControlID="txtDateFrom" Format="dd/MM/yyyy" PopupButtonID="Image6" />
    To (dd/mm/yyyy) <asp:TextBox ID="txtDateTo" runat="server" /><asp:Image ID="Image1" runat="server" ImageUrl="~/Images/blank.gif" AlternateText="Calendar" /><cc1:CalendarExtender ID="CalendarExtender1" runat="server" TargetControlID="txtDateTo" Format="dd/MM/yyyy" PopupButtonID="Image1" />
    <asp:ImageButton ID="btnSubmit" runat="server" AlternateText="Submit" ImageUrl="~/Images/blank.gif" OnClick="btnSubmit_Click" />
    <div id="DVBidTimeStamp" runat="server">
      <asp:GridView ID="grvAuctionBidTimeStamp" runat="server" AutoGenerateColumns="true" EmptyDataText="No bids on your lots between these dates." />
    </div>
    <a href="../HomepageSupplier.aspx">Home</a>
  </form>
</body>
</html>
