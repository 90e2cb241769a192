<%@ Page Language="C#" MasterPageFile="~/MasterPage/Registrationmaster.master" Inherits="Forward_FirstLogin" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
  <asp:ScriptManager ID="ScriptManager1" runat="server" />
  <h2>First login</h2>
  <table id="tbfirstlogincode" runat="server">
    <tr><td>Activation code</td><td><asp:TextBox ID="txtactivationcode" runat="server" /></td>
      <td><asp:ImageButton ID="ibtnSubmit" runat="server" AlternateText="Submit" ImageUrl="~/Images/blank.gif" OnClick="ibtnSubmit_Click" /></td></tr>
  </table>
  <table id="tbregemail" runat="server">
    <tr><td>Registered e-mail</td><td><asp:TextBox ID="txtemail" runat="server" /></td>
      <td><asp:ImageButton ID="ibtnemailsubmit" runat="server" AlternateText="Send password" ImageUrl="~/Images/blank.gif" OnClick="ibtnemailsubmit_Click" /></td></tr>
  </table>
  <table>
    <tr><td id="tdchangepassword" runat="server">
      <table>
        <tr><td>Password (mailed to you)</td><td><asp:TextBox ID="txtOldPassword" runat="server" TextMode="Password" /></td></tr>
        <tr><td>New password</td><td><asp:TextBox ID="txtNewPassword" runat="server" TextMode="Password" onkeyup="checkStrength(this.value)" /></td></tr>
      </table>
      <asp:HiddenField ID="passwordstrengthid" runat="server" />
      <asp:ImageButton ID="ibtnSubmitpass" runat="server" AlternateText="Change password" ImageUrl="~/Images/blank.gif" OnClick="ibtnSubmitpass_Click" />
    </td></tr>
  </table>
  <script type="text/javascript">
    // Minimum 8 characters, at least 1 alphabet, 1 number and 1 special character.
    function checkStrength(p) {
      document.getElementById('<%= passwordstrengthid.ClientID %>').value =
        (p.length >= 8 && /[A-Za-z]/.test(p) && /[0-9]/.test(p) && /[^A-Za-z0-9]/.test(p)) ? 'true' : 'false';
    }
  </script>
</asp:Content>
