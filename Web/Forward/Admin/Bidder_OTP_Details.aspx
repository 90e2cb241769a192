<%@ Page Language="C#" Inherits="Forward_Admin_Bidder_OTP_Details" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Bidder OTP Details</title></head>
<body>
  <form id="form1" runat="server">
    <h2>OTPs Sent to Bidders</h2>
    Date <asp:TextBox ID="txtdate" runat="server" />
    <asp:Button ID="btnsubmit" runat="server" Text="Submit" OnClick="btnsubmit_Click" />
    <asp:GridView ID="grdkyc" runat="server" AutoGenerateColumns="true" AllowPaging="true" PageSize="20"
      OnPageIndexChanging="grdkyc_PageIndexChanging" EmptyDataText="No OTP sent on this day." />
  </form>
</body>
</html>
