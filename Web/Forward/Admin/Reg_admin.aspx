<%@ Page Language="C#" MasterPageFile="~/MasterPage/Auction.master" Inherits="Forward_Admin_Reg_admin" Title="Admin Registration" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
  <h2>Register an FA admin</h2>
  <table>
    <tr><td>First name</td><td><asp:TextBox ID="txtFirstname" runat="server" /></td></tr>
    <tr><td>Last name</td><td><asp:TextBox ID="txtLastname" runat="server" /></td></tr>
    <tr><td>User name</td><td><asp:TextBox ID="txtUsername" runat="server" />
      <asp:LinkButton ID="lbtnChkavailable" runat="server" Text="Check availability" OnClick="lbtnChkavailable_Click" />
      <asp:Label ID="lblavailableusername" runat="server" /></td></tr>
    <tr><td>Password</td><td><asp:TextBox ID="txtPassword" runat="server" TextMode="Password" /></td></tr>
    <tr><td>Confirm password</td><td><asp:TextBox ID="txtConfirmpassword" runat="server" TextMode="Password" /></td></tr>
    <tr><td>Contact number</td><td><asp:TextBox ID="txtContactnumber" runat="server" /></td></tr>
  </table>
  <asp:ImageButton ID="ibtnsubmit" runat="server" AlternateText="Submit" ImageUrl="~/Images/blank.gif" OnClick="ibtnsubmit_Click" />
</asp:Content>
