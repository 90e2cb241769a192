<%@ Page Language="C#" Inherits="Forward_Admin_NewEventCreation" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>New Event</title></head>
<body>
  <form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <h2>New Event</h2>
    <table>
      <tr><td>Event Description</td><td><asp:TextBox ID="txtEventdesc" runat="server" TextMode="MultiLine" Rows="3" Columns="60" /></td></tr>
    </table>
    <asp:ImageButton ID="ibtnsubmit" runat="server" AlternateText="Submit" ImageUrl="~/Images/blank.gif" OnClick="ibtnsubmit_Click" />
    <asp:ImageButton ID="ImageButton1" runat="server" AlternateText="New" ImageUrl="~/Images/blank.gif" OnClick="ImageButton1_Click" />
    <asp:ImageButton ID="ImgBack" runat="server" AlternateText="Back" ImageUrl="~/Images/blank.gif" OnClick="ImgBack_Click" />
  </form>
</body>
</html>
