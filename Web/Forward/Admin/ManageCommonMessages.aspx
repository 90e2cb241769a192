<%@ Page Language="C#" Inherits="Forward_Admin_ManageCommonMessages" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Manage Common Messages</title></head>
<body>
  <form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <h2>Manage Common Messages</h2>
    <asp:GridView ID="grvMessages" runat="server" AutoGenerateColumns="false" DataKeyNames="CommonMessageId" AllowPaging="true" ShowFooter="true"
        OnRowEditing="grvMessages_RowEditing" OnRowUpdating="grvMessages_RowUpdating" OnRowCancelingEdit="grvMessages_RowCancelingEdit"
        OnRowDeleting="grvMessages_RowDeleting" OnRowCommand="grvMessages_RowCommand" OnPageIndexChanging="grvMessages_PageIndexChanging"
        OnSelectedIndexChanged="grvMessages_SelectedIndexChanged" OnRowDataBound="grvMessages_RowDataBound" OnDataBound="grvMessages_DataBound">
      <Columns>
        <asp:TemplateField HeaderText="Message / Auction ID">
          <ItemTemplate><asp:TextBox ID="TextBox1" runat="server" Text='<%# Eval("Message") %>' /> <asp:TextBox ID="txtauctionid" runat="server" Text='<%# Eval("AuctionId") %>' /></ItemTemplate>
          <FooterTemplate><asp:TextBox ID="tbMessage" runat="server" /> <asp:TextBox ID="txtauctionidupdate" runat="server" /> <asp:TextBox ID="tbName" runat="server" /></FooterTemplate>
        </asp:TemplateField>
        <asp:TemplateField HeaderText="Seller">
          <ItemTemplate><asp:DropDownList ID="ddlSeller" runat="server" Enabled="false" /></ItemTemplate>
          <FooterTemplate><asp:DropDownList ID="tbSeller" runat="server" /></FooterTemplate>
        </asp:TemplateField>
        <asp:TemplateField>
          <ItemTemplate>
            <asp:LinkButton ID="lnkEdit" runat="server" CommandName="Edit" Text="Edit" />
            <asp:LinkButton ID="lnkUpdate" runat="server" CommandName="Update" Text="Update" />
            <asp:LinkButton ID="lnkDelete" runat="server" CommandName="Delete" Text="Delete" />
          </ItemTemplate>
        </asp:TemplateField>
      </Columns>
    </asp:GridView>
    <asp:ImageButton ID="ibtnAddMessage" runat="server" AlternateText="Add" ImageUrl="~/Images/blank.gif" OnClick="ibtnAddMessage_Click" />
    <asp:ImageButton ID="ibtnUpdate" runat="server" AlternateText="Save" ImageUrl="~/Images/blank.gif" OnClick="ibtnUpdate_Click" />
    <asp:ImageButton ID="ibtnSearch" runat="server" AlternateText="Search" ImageUrl="~/Images/blank.gif" OnClick="ibtnSearch_Click" />
    <asp:ImageButton ID="ibtnCancel" runat="server" AlternateText="Cancel" ImageUrl="~/Images/blank.gif" OnClick="ibtnCancel_Click" />
    <asp:Button ID="btnCancel" runat="server" Text="Reset" OnClick="btnCancel_Click" />
    <asp:ImageButton ID="ImgBack" runat="server" AlternateText="Back" ImageUrl="~/Images/blank.gif" OnClick="ImgBack_Click" />
  </form>
</body>
</html>
