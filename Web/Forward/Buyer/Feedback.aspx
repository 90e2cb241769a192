<%@ Page Language="C#" Inherits="Forward_Buyer_Feedback" %>
<%@ Register Assembly="Auction" Namespace="AjaxControlToolkit" TagPrefix="ajax" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Feedback</title></head>
<body>
  <form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <h2>Feedback</h2>
    <table>
      <tr><td>Name</td><td><asp:TextBox ID="txtName" runat="server" /></td></tr>
      <tr><td>E-mail</td><td><asp:TextBox ID="txtEmailId" runat="server" /></td></tr>
      <tr><td>Mail for</td><td><asp:DropDownList ID="ddlMailFor" runat="server">
        <asp:ListItem>Feedback</asp:ListItem><asp:ListItem>Suggestion</asp:ListItem><asp:ListItem>Complaint</asp:ListItem></asp:DropDownList></td></tr>
      <tr><td>Layout</td><td><asp:DropDownList ID="ddlLayout" runat="server">
        <asp:ListItem>Excellent</asp:ListItem><asp:ListItem>Good</asp:ListItem><asp:ListItem>Average</asp:ListItem><asp:ListItem>Poor</asp:ListItem></asp:DropDownList></td></tr>
      <tr><td>General content</td><td><asp:DropDownList ID="ddlGeneralContent" runat="server">
        <asp:ListItem>Excellent</asp:ListItem><asp:ListItem>Good</asp:ListItem><asp:ListItem>Average</asp:ListItem><asp:ListItem>Poor</asp:ListItem></asp:DropDownList></td></tr>
      <tr><td>Response time</td><td><asp:DropDownList ID="ddlResponseTime" runat="server">
        <asp:ListItem>Excellent</asp:ListItem><asp:ListItem>Good</asp:ListItem><asp:ListItem>Average</asp:ListItem><asp:ListItem>Poor</asp:ListItem></asp:DropDownList></td></tr>
      <tr><td>Specific module</td><td><asp:TextBox ID="txtSpecificModule" runat="server" /></td></tr>
      <tr><td>Specific category</td><td><asp:TextBox ID="txtSpecificCategory" runat="server" /></td></tr>
      <tr><td>Any other feedback</td><td><asp:TextBox ID="txtAnyOtherFeedback" runat="server" TextMode="MultiLine" /></td></tr>
    </table>
    <asp:ImageButton ID="ibtnSubmit" runat="server" AlternateText="Submit" ImageUrl="~/Images/blank.gif" OnClick="ibtnSubmit_Click" />
    <asp:Button ID="btnShow" runat="server" Text="Feedback sent" style="display:none" />
    <asp:Panel ID="pnlMsg" runat="server">
      <p>Thank you for your feedback.</p>
      <asp:Button ID="btnOk" runat="server" Text="OK" OnClick="btnOk_Click" />
    </asp:Panel>
    <ajax:ModalPopupExtender ID="modelpopMsg" runat="server" TargetControlID="btnShow" PopupControlID="pnlMsg" />
  </form>
</body>
</html>
