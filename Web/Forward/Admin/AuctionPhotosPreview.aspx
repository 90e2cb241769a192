<%@ Page Language="C#" MasterPageFile="~/MasterPage/AdminMaster.master" Inherits="Forward_Admin_AuctionPhotosPreview" Title="Auction Photographs" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
  <h2>Photographs of auction <asp:Label ID="lblAuctionId" runat="server" /></h2>
  <asp:Label ID="lblmessage" runat="server" Text="No photographs uploaded yet." Visible="false" />
  <table>
    <tr><td colspan="5"><asp:Image ID="imgfullview" runat="server" AlternateText="Photograph" /></td></tr>
    <tr>
      <td><asp:Image ID="ImgPhoto" runat="server" Width="120" /><br /><asp:TextBox ID="txtDescription" runat="server" ReadOnly="true" /></td>
      <td><asp:Image ID="ImgPhoto1" runat="server" Width="120" /><br /><asp:TextBox ID="txtDescription1" runat="server" ReadOnly="true" /></td>
      <td><asp:Image ID="ImgPhoto2" runat="server" Width="120" /><br /><asp:TextBox ID="txtDescription2" runat="server" ReadOnly="true" /></td>
      <td><asp:Image ID="ImgPhoto3" runat="server" Width="120" /><br /><asp:TextBox ID="txtDescription3" runat="server" ReadOnly="true" /></td>
      <td><asp:Image ID="ImgPhoto4" runat="server" Width="120" /><br /><asp:TextBox ID="txtDescription4" runat="server" ReadOnly="true" /></td>
    </tr>
  </table>
</asp:Content>
