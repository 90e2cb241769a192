<%@ Page Language="C#" Inherits="Forward_Admin_OTP_ON_OFF" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>OTP on / off</title></head>
<body>
  <form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <h2>Sign-in OTP</h2>
    <asp:GridView ID="grdkyc" runat="server" />
    <asp:Button ID="btnActive" runat="server" Text="ON" OnClick="btnActive_Click" />
    <asp:Button ID="btnInActive" runat="server" Text="OFF" OnClick="btnInActive_Click" />
  </form>
</body>
</html>
