<%@ Page Language="C#" MasterPageFile="~/MasterPage/Auction1.master" Inherits="Forward_Supplier_mailtoadmin" Title="Mail to Admin" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
  <h2>Mail to admin about auction <asp:Label ID="lblaucid" runat="server" /></h2>
  <p>Subject <asp:TextBox ID="txtmailsubject" runat="server" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtmailsubject" ErrorMessage="Enter the subject" /></p>
  <p><asp:TextBox ID="txtmailbody" runat="server" TextMode="MultiLine" Rows="8" Columns="60" /></p>
  <asp:ImageButton ID="ibtnsend" runat="server" AlternateText="Send" ImageUrl="~/Images/blank.gif" OnClick="ibtnsend_Click" />
</asp:Content>
