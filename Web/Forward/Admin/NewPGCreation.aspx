<%@ Page Language="C#" Inherits="Forward_Admin_NewPGCreation" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Purchasing group</title></head>
<body>
  <form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <h2>Purchasing group</h2>
    <table>
      <tr><td>PG name</td><td><asp:TextBox ID="txtname" runat="server" /></td></tr>
      <tr><td>Login id</td><td><asp:TextBox ID="txtloginid" runat="server" /></td></tr>
      <tr id="trdoc" runat="server"><td>Date of creation</td><td><asp:Label ID="lbldoc" runat="server" /></td></tr>
      <tr><td>Password</td><td id="tdpassword" runat="server"><asp:TextBox ID="txtpassword" runat="server" TextMode="Password" /></td></tr>
      <tr><td>Confirm password</td><td id="tdconfirmpass" runat="server"><asp:TextBox ID="txtconfirmpass" runat="server" TextMode="Password" /></td></tr>
    </table>
    <asp:ImageButton ID="ibtnsubmit" runat="server" AlternateText="Submit" ImageUrl="~/Images/blank.gif" OnClick="ibtnsubmit_Click" />
    <asp:ImageButton ID="itbnchangepass" runat="server" AlternateText="Change password" ImageUrl="~/Images/blank.gif" OnClick="itbnchangepass_Click" />
    <asp:ImageButton ID="ImageButton1" runat="server" AlternateText="New PG" ImageUrl="~/Images/blank.gif" OnClick="ImageButton1_Click" />
    <asp:Button ID="ibtnAddMore" runat="server" Text="PGs of the buyer" OnClick="ibtnAddMore_Click" />
    <asp:ImageButton ID="ImgBack" runat="server" AlternateText="Back" ImageUrl="~/Images/blank.gif" OnClick="ImgBack_Click" />
    <asp:GridView ID="grvmmlist" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="20"
      AllowSorting="true" OnPageIndexChanging="grvmmlist_PageIndexChanging" OnSorting="grvmmlist_Sorting">
      <Columns>
        <asp:BoundField DataField="PGName" HeaderText="PG name" SortExpression="PGName" />
        <asp:BoundField DataField="Login" HeaderText="Login id" SortExpression="Login" />
        <asp:BoundField DataField="DateOfCreation" HeaderText="Date of creation" SortExpression="DateOfCreation" />
        <asp:TemplateField><ItemTemplate><a href="NewPGCreation.aspx?Flag=0&amp;memid=<%# Eval("PurchasingGroupId") %>&amp;memberid=<%# Eval("MemberId") %>">Edit</a></ItemTemplate></asp:TemplateField>
      </Columns>
    </asp:GridView>
  </form>
</body>
</html>
