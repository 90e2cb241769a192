<%@ Page Language="C#" Inherits="Forward_otpverification" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>OTP Verification</title></head>
<body>
  <form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <h2>OTP Verification</h2>
    <table>
      <tr><td>Registered E-mail Id</td><td><asp:TextBox ID="txtMobileno" runat="server" /></td></tr>
      <tr><td></td><td>
        <asp:Button ID="btnresend0" runat="server" Text="Generate OTP" OnClick="btnresend0_Click" />
        <asp:Button ID="btnresend" runat="server" Text="Resend OTP" OnClick="btnresend_Click" />
        <asp:LinkButton ID="lnkRefresh" runat="server" OnClick="lnkRefresh_Click">Refresh</asp:LinkButton>
      </td></tr>
      <tr><td>OTP valid till</td><td><asp:Label ID="lblexprirydate" runat="server" /></td></tr>
      <tr><td>Enter OTP</td><td>
        <asp:TextBox ID="txtOTP1" runat="server" MaxLength="1" Width="20" />
        <asp:TextBox ID="txtOTP2" runat="server" MaxLength="1" Width="20" />
        <asp:TextBox ID="txtOTP3" runat="server" MaxLength="1" Width="20" />
        <asp:TextBox ID="txtOTP4" runat="server" MaxLength="1" Width="20" />
      </td></tr>
    </table>
    <asp:Button ID="btnClick" runat="server" Text="Verify OTP" OnClick="btnClick_Click" />
    <asp:LinkButton ID="lnklogout" runat="server" OnClick="lnklogout_Click">Log off</asp:LinkButton>
  </form>
</body>
</html>
