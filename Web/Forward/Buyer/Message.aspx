<%@ Page Language="C#" Inherits="Forward_Buyer_Message" %>
<%@ Register Assembly="Auction" Namespace="AjaxControlToolkit" TagPrefix="ajax" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Message</title></head>
<body>
  <form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <asp:Button ID="btnShow" runat="server" Text="Message" style="display:none" />
    <asp:Panel ID="pnlMessage" runat="server">
      <p>For your security, change your password from your profile.</p>
      <asp:ImageButton ID="ibtnChangePassword" runat="server" AlternateText="Change Password" ImageUrl="~/Images/blank.gif" OnClick="ibtnChangePassword_Click" />
    </asp:Panel>
    <ajax:ModalPopupExtender ID="ModalPopupExtender1" runat="server" TargetControlID="btnShow" PopupControlID="pnlMessage" />
  </form>
</body>
</html>
