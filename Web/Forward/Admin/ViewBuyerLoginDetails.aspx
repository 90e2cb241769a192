<%@ Page Language="C#" Inherits="Forward_Admin_ViewBuyerLoginDetails" EnableEventValidation="false" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Buyer Login Details</title></head>
<body>
  <form id="form1" runat="server">
    <h2>Buyer Login Details</h2>
    <asp:LinkButton ID="lnkExporttoexcel" runat="server" Text="Export to Excel" OnClick="lnkExporttoexcel_Click" />
    <asp:GridView ID="gvBuyerLoginDetails" runat="server" AutoGenerateColumns="false" DataKeyNames="AuctionId"
      AllowPaging="true" PageSize="20" OnPageIndexChanging="gvBuyerLoginDetails_PageIndexChanging"
      OnRowCommand="gvBuyerLoginDetails_RowCommand" OnRowDataBound="gvBuyerLoginDetails_RowDataBound">
      <Columns>
        <asp:ButtonField CommandName="AuctionID" DataTextField="AuctionId" HeaderText="Auction ID" />
        <asp:BoundField DataField="ICName" HeaderText="Company" />
        <asp:BoundField DataField="IELoginName" HeaderText="Login name" />
        <asp:BoundField DataField="IEPassword" HeaderText="Password" />
      </Columns>
    </asp:GridView>
    <asp:ImageButton ID="ImgBack" runat="server" AlternateText="Back" ImageUrl="~/Images/blank.gif" OnClick="ImgBack_Click" />
  </form>
</body>
</html>
