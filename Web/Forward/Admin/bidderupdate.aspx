<%@ Page Language="C#" MasterPageFile="~/MasterPage/Auction.master" Inherits="Forward_Admin_bidderupdate" Title="Bidder Update" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
  <script type="text/javascript">
    function OpenCategorypopup() { window.open('Categoriesaddtobidder.aspx', 'categories', 'width=700,height=500,scrollbars=yes'); }
  </script>
  <asp:ScriptManager ID="ScriptManager1" runat="server" />
  <h2>Bidder Update</h2>
  <table>
    <tr><td>Login ID</td><td><asp:Label ID="lblloginid" runat="server" /></td></tr>
    <tr><td>Password</td><td><asp:Label ID="lblpassword" runat="server" /></td></tr>
    <tr><td>Company name</td><td><asp:TextBox ID="txtcompname" runat="server" /></td></tr>
    <tr><td>Contact person</td><td><asp:TextBox ID="txtcontactperson" runat="server" /></td></tr>
    <tr><td>E-mail</td><td><asp:TextBox ID="txtemailid" runat="server" /></td></tr>
    <tr><td>Material description</td><td><asp:TextBox ID="txtmatdesc" runat="server" TextMode="MultiLine" /></td></tr>
    <tr><td>Office address</td><td><asp:TextBox ID="txtoffadd" runat="server" TextMode="MultiLine" /></td></tr>
    <tr><td>Godown address</td><td><asp:TextBox ID="txtgodoadd" runat="server" TextMode="MultiLine" /></td></tr>
    <tr><td>City</td><td><asp:TextBox ID="txtcity" runat="server" /></td></tr>
    <tr><td>PIN / ZIP code</td><td><asp:TextBox ID="txtpinzip" runat="server" /></td></tr>
    <tr><td>State</td><td><asp:DropDownList ID="ddlstate" runat="server" /></td></tr>
    <tr><td>Phone</td><td><asp:TextBox ID="txtphone" runat="server" /></td></tr>
    <tr><td>Fax</td><td><asp:TextBox ID="txtfax" runat="server" /></td></tr>
    <tr><td>Mobile</td><td><asp:TextBox ID="txtmobile" runat="server" /></td></tr>
    <tr><td>Type of bidder</td><td>
      <asp:DropDownList ID="ddltypeofbidder" runat="server">
        <asp:ListItem Text="Trader" Value="Trader" />
        <asp:ListItem Text="Manufacturer" Value="Manufacturer" />
        <asp:ListItem Text="Recycler" Value="Recycler" />
        <asp:ListItem Text="End user" Value="End user" />
      </asp:DropDownList></td></tr>
    <tr><td>Region</td><td>
      <asp:DropDownList ID="ddlregion" runat="server">
        <asp:ListItem Text="North" Value="North" />
        <asp:ListItem Text="South" Value="South" />
        <asp:ListItem Text="East" Value="East" />
        <asp:ListItem Text="West" Value="West" />
        <asp:ListItem Text="Central" Value="Central" />
      </asp:DropDownList></td></tr>
  </table>
  <asp:ImageButton ID="ibtnsubmit" runat="server" AlternateText="Update" ImageUrl="~/Images/blank.gif" OnClick="ibtnsubmit_Click" />
  <asp:ImageButton ID="ibtndelete" runat="server" AlternateText="Delete bidder" ImageUrl="~/Images/blank.gif" OnClick="ibtndelete_Click" />
  <asp:ImageButton ID="ibtncategory" runat="server" AlternateText="Categories" ImageUrl="~/Images/blank.gif" OnClick="ibtncategory_Click" />
</asp:Content>
