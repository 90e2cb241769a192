<%@ Page Language="C#" MasterPageFile="~/MasterPage/MarketMakerMaster.master" Inherits="Forward_Marketmaker_MMLogin" Title="Market Maker Login" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <h2>Market Maker Login</h2>
    <table>
      <tr><td>User Name</td><td><asp:TextBox ID="txtUsername" runat="server" /></td></tr>
      <tr><td>Password</td><td><asp:TextBox ID="txtPassword" runat="server" TextMode="Password" /></td></tr>
    </table>
    <asp:Panel ID="pnlCaptcha" runat="server">
      <img src="../CaptchaImage.aspx" alt="captcha" />
      <asp:TextBox ID="txtCaptcha" runat="server" />
    </asp:Panel>
    <asp:ImageButton ID="IbtnLogin" runat="server" AlternateText="Login" ImageUrl="~/Images/login.gif" OnClick="IbtnLogin_Click" />
</asp:Content>
