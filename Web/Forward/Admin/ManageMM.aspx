<%@ Page Language="C#" MasterPageFile="~/MasterPage/Auction.master" Inherits="ASP.Forward_Admin_ManageMM" Title="Manage Market Makers" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
  <asp:ScriptManager ID="ScriptManager1" runat="server" />
  <h2>Manage Market Makers</h2>
  <table>
    <tr><td>Login Id</td><td><asp:TextBox ID="txtloginid" runat="server" />
      <asp:RequiredFieldValidator ID="rfvloginid" runat="server" ControlToValidate="txtloginid" ErrorMessage="Enter login id" Display="Dynamic" />
      <asp:LinkButton ID="lbtnavailable" runat="server" Text="Check availability" CausesValidation="false" OnClick="lbtnavailable_Click" /></td></tr>
    <tr><td>Name</td><td><asp:TextBox ID="txtname" runat="server" />
      <asp:RequiredFieldValidator ID="rfvname" runat="server" ControlToValidate="txtname" ErrorMessage="Enter name" Display="Dynamic" /></td></tr>
    <tr><td>Additional Information</td><td><asp:TextBox ID="txtadditionalinfo" runat="server" TextMode="MultiLine" /></td></tr>
    <tr><td>E-mail Id</td><td><asp:TextBox ID="txtemailid" runat="server" />
      <asp:RequiredFieldValidator ID="rfvemail" runat="server" ControlToValidate="txtemailid" ErrorMessage="Enter e-mail id" Display="Dynamic" />
      <asp:RegularExpressionValidator ID="regexemailid" runat="server" ControlToValidate="txtemailid" ErrorMessage="Invalid e-mail id" Display="Dynamic" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" /></td></tr>
    <tr id="trdoc" runat="server"><td>Date of Creation</td><td><asp:Label ID="lbldoc" runat="server" />
      <asp:ImageButton ID="ibtnchangepass" runat="server" AlternateText="Change Password" ImageUrl="~/Images/blank.gif" CausesValidation="false" OnClick="ibtnchangepass_Click" /></td></tr>
    <tr id="tdpassword" runat="server"><td>Password</td><td><asp:TextBox ID="txtpassword" runat="server" TextMode="Password" />
      <asp:RequiredFieldValidator ID="rfvpass" runat="server" ControlToValidate="txtpassword" ErrorMessage="Enter password" Display="Dynamic" /></td></tr>
    <tr id="tdconfirmpass" runat="server"><td>Confirm Password</td><td><asp:TextBox ID="txtconfirmpass" runat="server" TextMode="Password" />
      <asp:RequiredFieldValidator ID="rfvconfpass" runat="server" ControlToValidate="txtconfirmpass" ErrorMessage="Confirm password" Display="Dynamic" />
      <asp:CompareValidator ID="cvalpass" runat="server" ControlToValidate="txtconfirmpass" ControlToCompare="txtpassword" ErrorMessage="Passwords do not match" Display="Dynamic" /></td></tr>
  </table>
  <asp:ImageButton ID="ibtnsubmit" runat="server" AlternateText="Submit" ImageUrl="~/Images/blank.gif" OnClick="ibtnsubmit_Click" />
  <asp:ImageButton ID="ImageButton1" runat="server" AlternateText="Reset" ImageUrl="~/Images/blank.gif" CausesValidation="false" OnClick="ImageButton1_Click" />
  <asp:ImageButton ID="ImgBack" runat="server" AlternateText="Back" ImageUrl="~/Images/blank.gif" CausesValidation="false" OnClick="ImgBack_Click" />
  <asp:GridView ID="grvmmlist" runat="server" AutoGenerateColumns="false" DataKeyNames="IEId" AllowPaging="true" PageSize="10" AllowSorting="true"
    OnRowDeleting="grvmmlist_RowDeleting" OnSorting="grvmmlist_Sorting" OnPageIndexChanging="grvmmlist_PageIndexChanging">
    <Columns>
      <asp:BoundField DataField="LoginName" HeaderText="Login Id" SortExpression="LoginName" />
      <asp:BoundField DataField="MMName" HeaderText="Name" SortExpression="MMName" />
      <asp:BoundField DataField="ieEmailAddress" HeaderText="E-mail" SortExpression="ieEmailAddress" />
      <asp:BoundField DataField="DateOfCreation" HeaderText="Date of Creation" SortExpression="DateOfCreation" />
      <asp:HyperLinkField Text="Edit" DataNavigateUrlFields="IEId" DataNavigateUrlFormatString="ManageMM.aspx?mmid={0}" />
      <asp:CommandField ShowDeleteButton="true" CausesValidation="false" />
    </Columns>
  </asp:GridView>
</asp:Content>
