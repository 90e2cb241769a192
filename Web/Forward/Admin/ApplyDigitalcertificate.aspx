<%@ Page Language="C#" Inherits="Forward_Admin_ApplyDigitalcertificate" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Digital certificate login</title></head>
<body>
  <form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <h2>Digital certificate login</h2>
    <p>Seller <asp:DropDownList ID="ddlname" runat="server" /> Status <asp:DropDownList ID="ddlOption" runat="server" />
      <asp:Button ID="btnSubmit" runat="server" Text="Submit" OnClick="btnSubmit_click" /></p>
    <p><asp:LinkButton ID="LinkButton1" runat="server" Text="View enabled sellers" OnClick="LinkButton1_Click" />
      <asp:DropDownList ID="ddlDCList" runat="server" Visible="false" />
      <asp:LinkButton ID="LinkButton2" runat="server" Text="Hide" Visible="false" OnClick="LinkButton2_Click" /></p>
  </form>
</body>
</html>
