<%@ Page Language="C#" Inherits="Forward_Marketmaker_AllRateReports" %>
<%@ Register Assembly="Auction" Namespace="AjaxControlToolkit" TagPrefix="ajax" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>All Rate Reports</title></head>
<body>
  <form id="form1" runat="server">
    <h2>All Rate Reports</h2>
    From (dd/mm/yyyy) <asp:TextBox ID="txtfromdate" runat="server" />
    To (dd/mm/yyyy) <asp:TextBox ID="txtTodate" runat="server" />
    <asp:ImageButton ID="ibtnSearch" runat="server" AlternateText="Search" ImageUrl="~/Images/blank.gif" OnClick="ibtnSearch_Click" />
    <asp:LinkButton ID="lbtnExport" runat="server" Text="Export" Visible="false" OnClientClick="return false;" />
    <a href="AuctionToolList.aspx">Back</a>
    <asp:GridView ID="gvReport" runat="server" AutoGenerateColumns="true" />
    <asp:Panel ID="pnlExport" runat="server" style="display:none">
      <asp:Image ID="imgClose" runat="server" AlternateText="Close" ImageUrl="~/Images/blank.gif" />
      <asp:ImageButton ID="lbtnExportExcel" runat="server" AlternateText="Excel" ImageUrl="~/Images/blank.gif" OnClick="lbtnExportExcel_Click" />
      <asp:ImageButton ID="lbtnExportWord" runat="server" AlternateText="Word" ImageUrl="~/Images/blank.gif" OnClick="lbtnExportWord_Click" />
    </asp:Panel>
    <ajax:ModalPopupExtender ID="ModalPopupExtender1" runat="server" TargetControlID="lbtnExport" PopupControlID="pnlExport" CancelControlID="imgClose" />
  </form>
</body>
</html>
