<%@ Page Language="C#" Inherits="Forward_Admin_BuyerRegistrationLink" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Buyer Registration</title></head>
<body>
  <form id="form1" runat="server">
    <h2>Buyer Registration</h2>
    <ul>
      <li><asp:LinkButton ID="lblReportforregister" runat="server" Text="Report for registered buyers" OnClick="lblReportforregister_Click" /></li>
      <li><asp:LinkButton ID="lblReportforParticipation" runat="server" Text="Report for regret / participation" OnClick="lblReportforParticipation_Click" /></li>
      <li><asp:LinkButton ID="lblViewBuyer" runat="server" Text="View buyer login details" OnClick="lblViewBuyer_Click" /></li>
      <li><asp:LinkButton ID="LblRemoveAuction" runat="server" Text="Remove auction limit" OnClick="LblRemoveAuction_Click" /></li>
      <li><asp:LinkButton ID="lblAgreement" runat="server" Text="Agreement" OnClick="lblAgreement_Click" /></li>
      <li><asp:LinkButton ID="lblBlockAuction" runat="server" Text="Block auction" OnClick="lblBlockAuction_Click" /></li>
      <li><asp:LinkButton ID="lblHome" runat="server" Text="Home" OnClick="lblHome_Click" /></li>
      <li><asp:LinkButton ID="lnkLogoff" runat="server" Text="Log Off" OnClick="lnkLogoff_Click" /></li>
    </ul>
  </form>
</body>
</html>
