<%@ Page Language="C#" Inherits="Forward_Admin_PrebidComparisonfortranspotation" %>
<%@ Register Assembly="Auction" Namespace="AjaxControlToolkit" TagPrefix="cc1" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Transportation Prebid Comparison</title>
<script type="text/javascript">function CheckBlank(id) { if (document.getElementById(id).value == '') { alert('Please enter RFQ ID'); return false; } return true; }</script>
</head>
<body>
  <form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <h2>Transportation Prebid Comparison</h2>
    RFQ ID <asp:TextBox ID="txtFromAuction" runat="server" />
    <cc1:FilteredTextBoxExtender ID="txtFromAuctioncheck" runat="server" TargetControlID="txtFromAuction" FilterType="Numbers, UppercaseLetters, LowercaseLetters" />
    <asp:ImageButton ID="btnSubmit" runat="server" ImageUrl="~/Images/blank.gif" AlternateText="Submit" OnClick="btnSubmit_Click" />
    <asp:ImageButton ID="ImgBack" runat="server" ImageUrl="~/Images/blank.gif" AlternateText="Back" OnClick="ImgBack_Click" />
    <asp:Button ID="lnkExporttoexcel" runat="server" Text="Export to Excel" OnClick="lnkExporttoexcel_Click" />
    <asp:Panel ID="Panel2" runat="server">
      <div id="DVBidTimeStamp" runat="server">
        <asp:GridView ID="grvAuctionBidTimeStamp" runat="server" AutoGenerateColumns="true" OnDataBound="grvAuctionBidTimeStamp_DataBound"
          EmptyDataText="No prebids for this RFQ." />
      </div>
    </asp:Panel>
  </form>
</body>
</html>
