<%@ Page Language="C#" MasterPageFile="~/MasterPage/AdminMaster.master" Inherits="Forward_Admin_AdminPage" Title="Admin" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
  <h2>Admin Home</h2>
  <p>Welcome <%= Session["UserName"] %></p>
  <ul>
    <li><asp:LinkButton ID="lblHome" runat="server" Text="Home" OnClick="lblHome_Click" /></li>
    <li><asp:LinkButton ID="lblOPenLots" runat="server" Text="Open Lots" OnClick="lblOPenLots_Click" /></li>
    <li><asp:LinkButton ID="lblSellerRegistrationlink" runat="server" Text="Seller Registration" OnClick="lblSellerRegistrationlink_Click" /></li>
    <li><asp:LinkButton ID="lblBuyerRegistrationlink" runat="server" Text="Buyer Registration" OnClick="lblBuyerRegistrationlink_Click" /></li>
    <li><asp:LinkButton ID="lblMemberDetails" runat="server" Text="Member Details" OnClick="lblMemberDetails_Click" /></li>
    <li><asp:LinkButton ID="lblCategory" runat="server" Text="Category" OnClick="lblCategory_Click" /></li>
    <li><asp:LinkButton ID="lblMarketMaker" runat="server" Text="Market Maker" OnClick="lblMarketMaker_Click" /></li>
    <li><asp:LinkButton ID="lblReports" runat="server" Text="Reports" OnClick="lblReports_Click" /></li>
    <li><asp:LinkButton ID="lblSetting" runat="server" Text="Settings" OnClick="lblSetting_Click" /></li>
    <li><asp:LinkButton ID="lnkLogoff" runat="server" Text="Log Off" OnClick="lnkLogoff_Click" /></li>
    <li><a href="adminlogout.aspx">Sign Out</a></li>
  </ul>
</asp:Content>
