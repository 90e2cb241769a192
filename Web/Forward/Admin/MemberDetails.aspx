<%@ Page Language="C#" Inherits="Forward_Admin_MemberDetails" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Member Details</title></head>
<body>
  <form id="form1" runat="server">
    <h2>Member Details</h2>
    <ul>
      <li><asp:LinkButton ID="lblBidderDetails" runat="server" Text="Bidder Details" OnClick="lblBidderDetails_Click" /></li>
      <li><asp:LinkButton ID="lblRegistermemberDetails" runat="server" Text="Registered Member Details" OnClick="lblRegistermemberDetails_Click" /></li>
      <li><asp:LinkButton ID="lblHome" runat="server" Text="Home" OnClick="lblHome_Click" /></li>
      <li><asp:LinkButton ID="lnkLogoff" runat="server" Text="Log Off" OnClick="lnkLogoff_Click" /></li>
    </ul>
  </form>
</body>
</html>
