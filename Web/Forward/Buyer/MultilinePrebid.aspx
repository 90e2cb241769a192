<%@ Page Language="C#" Inherits="Forward_Buyer_MultilinePrebid" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Multiline Prebid</title>
<script type="text/javascript">
  function isNumberKey(evt) { var c = evt.which || evt.keyCode; return c == 46 || c < 32 || (c >= 48 && c <= 57); }
  function num(id) { var e = document.getElementById(id); return e ? (parseFloat(e.value) || 0) : 0; }
  function CalEditTotal(i) { var rows = 0; while (document.getElementById('txtQty' + rows)) rows++; return CalTotal(rows, document.getElementById('TxtGrandTotal')); }
  function CalTotal(rows, txt) {
    var totals = [], sum = 0;
    for (var i = 0; i < rows; i++) { var t = num('txtQty' + i) * num('txtRate' + i); totals.push(t); sum += t; var e = document.getElementById('txtTotal' + i); if (e) e.value = t; }
    document.getElementById('hdnTotalValues').value = totals.join(',');
    document.getElementById('hdngrandtotal').value = sum;
    txt.value = sum;
    return false;
  }
</script>
</head>
<body>
  <form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <asp:HiddenField ID="hdnTotalValues" runat="server" ClientIDMode="Static" />
    <asp:HiddenField ID="hdngrandtotal" runat="server" ClientIDMode="Static" />
    <asp:HiddenField ID="hdnPrebidCaculation" runat="server" ClientIDMode="Static" />
    <h2>Multiline Prebid</h2>
    <asp:GridView ID="gvRegisterAuction" runat="server" AutoGenerateColumns="true" ShowFooter="true"
        OnRowDataBound="gvRegisterAuction_RowDataBound" />
  </form>
</body>
</html>
