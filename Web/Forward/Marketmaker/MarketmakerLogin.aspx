<%@ Page Language="C#" Inherits="Forward_Marketmaker_MarketmakerLogin" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Market Maker Login</title></head>
<body>
  <form id="form1" runat="server">
    <h2>Market Maker Login</h2>
    <asp:Label ID="lblMessage" runat="server" />
    <table>
      <tr><td>User Name</td><td><asp:TextBox ID="txtUsername" runat="server" /></td></tr>
      <tr><td>Password</td><td><asp:TextBox ID="txtPassword" runat="server" TextMode="Password" /></td></tr>
    </table>
    <asp:ImageButton ID="ibtnLogin" runat="server" AlternateText="Login" ImageUrl="~/Images/login.gif" OnClick="ibtnLogin_Click" />
    <asp:LinkButton ID="lnkRegistration" runat="server" Text="Registration" OnClick="lnkRegistration_click" />
    <asp:LinkButton ID="lnkForgotPassword" runat="server" Text="Forgot Password" OnClick="lnkForgotPassword_click" />
    <div id="divEcoTimes" runat="server"></div>
    <div id="divncdex" runat="server"></div>
    <div id="divlme" runat="server"></div>
  </form>
</body>
</html>
