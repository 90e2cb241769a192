<%@ Page Language="C#" MasterPageFile="~/MasterPage/Auction.master" Inherits="Forward_Admin_EditEvent" Title="Edit Event" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
  <asp:ScriptManager ID="ScriptManager1" runat="server" />
  <h2>Edit Event</h2>
  <table>
    <tr><td>Event Id</td><td><asp:Label ID="LblEventId" runat="server" /></td></tr>
    <tr><td>Purchasing Group</td><td><asp:Label ID="lblPGName" runat="server" /></td></tr>
    <tr><td>Description</td><td><asp:TextBox ID="txtEventDesc" runat="server" TextMode="MultiLine" Rows="3" Columns="60" /></td></tr>
    <tr><td>Created On</td><td><asp:Label ID="lbldoc" runat="server" /></td></tr>
    <tr><td>Status</td><td>
      <asp:DropDownList ID="Ddlstatus" runat="server">
        <asp:ListItem Value="Active">Active</asp:ListItem>
        <asp:ListItem Value="Inactive">Inactive</asp:ListItem>
      </asp:DropDownList></td></tr>
  </table>
  <asp:ImageButton ID="ibtnsubmit" runat="server" AlternateText="Update" ImageUrl="~/Images/blank.gif" OnClick="ibtnsubmit_Click" />
  <asp:ImageButton ID="ImageButton1" runat="server" AlternateText="Reload" ImageUrl="~/Images/blank.gif" OnClick="ImageButton1_Click" />
  <asp:ImageButton ID="ImgBack" runat="server" AlternateText="Back" ImageUrl="~/Images/blank.gif" OnClick="ImgBack_Click" />
</asp:Content>
