<%@ Page Language="C#" MasterPageFile="~/MasterPage/Auction.master" Inherits="Forward_Admin_ManageMessages" Title="Manage Messages" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
  <h2>Manage Messages</h2>
  <asp:GridView ID="grvMessages" runat="server" AutoGenerateColumns="false" DataKeyNames="MessageId" AllowPaging="true" ShowFooter="true"
      OnRowEditing="grvMessages_RowEditing" OnRowUpdating="grvMessages_RowUpdating" OnRowCancelingEdit="grvMessages_RowCancelingEdit"
      OnRowDeleting="grvMessages_RowDeleting" OnRowCommand="grvMessages_RowCommand" OnPageIndexChanging="grvMessages_PageIndexChanging"
      OnSelectedIndexChanged="grvMessages_SelectedIndexChanged" OnDataBound="grvMessages_DataBound">
    <Columns>
      <asp:TemplateField HeaderText="Name">
        <ItemTemplate><%# Eval("Name") %></ItemTemplate>
        <EditItemTemplate><asp:TextBox ID="TextBox1" runat="server" Text='<%# Eval("Name") %>' /></EditItemTemplate>
        <FooterTemplate><asp:TextBox ID="tbName" runat="server" /></FooterTemplate>
      </asp:TemplateField>
      <asp:TemplateField HeaderText="Message">
        <ItemTemplate><%# Eval("Message") %></ItemTemplate>
        <EditItemTemplate><asp:TextBox ID="TextBox2" runat="server" Text='<%# Eval("Message") %>' /></EditItemTemplate>
        <FooterTemplate><asp:TextBox ID="tbMessage" runat="server" /></FooterTemplate>
      </asp:TemplateField>
      <asp:TemplateField><ItemTemplate><asp:LinkButton ID="lnkEdit" runat="server" CommandName="Edit" Text="Edit" /> <asp:LinkButton ID="lnkDelete" runat="server" CommandName="Delete" Text="Delete" /></ItemTemplate><EditItemTemplate><asp:LinkButton ID="lnkUpdate" runat="server" CommandName="Update" Text="Update" /> <asp:LinkButton ID="lnkCancel" runat="server" CommandName="Cancel" Text="Cancel" /></EditItemTemplate></asp:TemplateField>
    </Columns>
  </asp:GridView>
  <asp:ImageButton ID="ibtnAddMessage" runat="server" AlternateText="Add" ImageUrl="~/Images/blank.gif" OnClick="ibtnAddMessage_Click" />
  <asp:ImageButton ID="ibtnUpdate" runat="server" AlternateText="Save" ImageUrl="~/Images/blank.gif" OnClick="ibtnUpdate_Click" />
  <asp:ImageButton ID="ibtnSearch" runat="server" AlternateText="Search" ImageUrl="~/Images/blank.gif" OnClick="ibtnSearch_Click" />
  <asp:ImageButton ID="ibtnCancel" runat="server" AlternateText="Cancel" ImageUrl="~/Images/blank.gif" OnClick="ibtnCancel_Click" />
  <asp:Button ID="btnCancel" runat="server" Text="Reset" OnClick="btnCancel_Click" />
  <asp:ImageButton ID="ImgBack" runat="server" AlternateText="Back" ImageUrl="~/Images/blank.gif" OnClick="ImgBack_Click" />
</asp:Content>
