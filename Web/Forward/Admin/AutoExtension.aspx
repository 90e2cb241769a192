<%@ Page Language="C#" MasterPageFile="~/MasterPage/Auction.master" Inherits="Forward_Admin_AutoExtension" Title="Auto extension" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>Auto Extension</h2>
    Auto extension (minutes) <asp:TextBox ID="txtAutoExtension" runat="server" />
    <asp:Button ID="btnSubmit" runat="server" Text="Submit" OnClick="btnSubmit_Click" />
    <asp:LinkButton ID="lblBack" runat="server" Text="Back" OnClick="lblBack_Click" />
    <asp:ImageButton ID="ImgBack" runat="server" AlternateText="Back" ImageUrl="~/Images/blank.gif" OnClick="ImgBack_Click" />
</asp:Content>
