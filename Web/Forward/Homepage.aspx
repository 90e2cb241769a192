<%@ Page Language="C#" Inherits="Forward_Homepage" MasterPageFile="~/Forward/Buyer/BuyerMaster.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
  <ul>
    <li><asp:LinkButton ID="lblOPenLots" runat="server" OnClick="lblOPenLots_Click">Open Lots</asp:LinkButton></li>
    <li><asp:LinkButton ID="lblOpenMultiplelots" runat="server" OnClick="lblOpenMultiplelots_Click">Open Multiple Lots</asp:LinkButton></li>
    <li><asp:LinkButton ID="lblCloseLots" runat="server" OnClick="lblCloseLots_Click">Closed Lots</asp:LinkButton></li>
    <li><asp:LinkButton ID="lblChangePassword" runat="server" OnClick="lblChangePassword_Click">Profile</asp:LinkButton></li>
    <li><asp:LinkButton ID="lnkLogoff" runat="server" OnClick="lnkLogoff_Click">Log off</asp:LinkButton></li>
  </ul>
</asp:Content>
