<%@ Page Language="C#" Inherits="Forward_Marketmaker_CatwiseBuyer" %>
<%@ Register Assembly="Auction" Namespace="AjaxControlToolkit" TagPrefix="ajax" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Category-wise Buyers</title></head>
<body>
  <form id="form1" runat="server">
    <h2>Category-wise Buyers</h2>
    <table>
      <tr><td>Main Category</td><td><asp:DropDownList ID="ddlMainCategory" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlMainCategory_SelectedIndexChanged" /></td></tr>
      <tr><td>Sub Category</td><td><asp:DropDownList ID="ddlSubcategory" runat="server"><asp:ListItem>Select Sub Category</asp:ListItem></asp:DropDownList></td></tr>
      <tr><td>Buyer Type</td><td><asp:DropDownList ID="ddlBuyerType" runat="server"><asp:ListItem>All</asp:ListItem><asp:ListItem>Manufacturer</asp:ListItem><asp:ListItem>Trader</asp:ListItem></asp:DropDownList></td></tr>
      <tr><td>Region</td><td><asp:DropDownList ID="ddlRegion" runat="server"><asp:ListItem>All</asp:ListItem><asp:ListItem>North</asp:ListItem><asp:ListItem>South</asp:ListItem><asp:ListItem>East</asp:ListItem><asp:ListItem>West</asp:ListItem></asp:DropDownList></td></tr>
    </table>
    <asp:ImageButton ID="ibtnsubmit" runat="server" AlternateText="Submit" ImageUrl="~/Images/blank.gif" OnClick="ibtnsubmit_Click" />
    <asp:ImageButton ID="ibtnCancel" runat="server" AlternateText="Cancel" ImageUrl="~/Images/blank.gif" />
    <a href="AuctionToolList.aspx">Back</a>
    <asp:Label ID="lblMessage" runat="server" />
    <div>
      <asp:Label ID="lblCategory" runat="server" Text="Buyer Type : " Visible="false" />
      <asp:Label ID="lblRecords" runat="server" Text="Total Records : " Visible="false" />
    </div>
    <asp:Panel ID="pnlExportFile" runat="server" Visible="false">
      <asp:LinkButton ID="lbtnExport" runat="server" Text="Export" OnClientClick="return false;" />
    </asp:Panel>
    <asp:GridView ID="gvBuyerDetails" runat="server" AutoGenerateColumns="true" />
    <asp:Panel ID="pnlExport" runat="server" style="display:none">
      <asp:Image ID="imgClose" runat="server" AlternateText="Close" ImageUrl="~/Images/blank.gif" />
      <asp:ImageButton ID="lbtnExportExcel" runat="server" AlternateText="Excel" ImageUrl="~/Images/blank.gif" OnClick="lbtnExportExcel_Click" />
      <asp:ImageButton ID="lbtnExportWord" runat="server" AlternateText="Word" ImageUrl="~/Images/blank.gif" OnClick="lbtnExportWord_Click" />
    </asp:Panel>
    <ajax:ModalPopupExtender ID="ModalPopupExtender1" runat="server" TargetControlID="lbtnExport" PopupControlID="pnlExport" CancelControlID="imgClose" />
  </form>
</body>
</html>
