<%@ Page Language="C#" Inherits="Forward_Admin_RaJapaneseCompleteReport" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>RA Japanese Complete Report</title></head>
<body>
  <form id="form1" runat="server">
    <asp:LinkButton ID="lnkHome" runat="server" Text="Home" OnClick="lnkHome_Click" />
    <asp:LinkButton ID="lnkRefresh" runat="server" Text="Refresh" OnClick="lnkRefresh_Click" />
    <asp:LinkButton ID="lblLogout" runat="server" Text="Logout" OnClick="lblLogout_Click" />
    <h2>Japanese Auction Complete Report</h2>
    Seller <asp:DropDownList ID="ddlSellerName" runat="server" />
    Date (dd/MM/yyyy) <asp:TextBox ID="txtPreferredDateTime" runat="server" />
    <asp:Button ID="btnsubmit" runat="server" Text="Get Auction Nos." OnClick="btnsubmit_Click" />
    Auction No. <asp:DropDownList ID="ddlsearchkey" runat="server" />
    <asp:Button ID="btngetreport" runat="server" Text="Get Report" OnClick="btngetreport_Click" />
    <asp:Button ID="btnexport" runat="server" Text="Export" OnClick="btnexport_Click" />
    <table>
      <tr><td>Lots</td><td><asp:Label ID="lbllotno" runat="server" /></td><td>Material</td><td><asp:Label ID="Labelbldescriptionl1" runat="server" /></td></tr>
      <tr><td>Quantity</td><td><asp:Label ID="lblquanity" runat="server" /> <asp:Label ID="lbluom" runat="server" /></td><td>Location</td><td><asp:Label ID="lblLocation" runat="server" /></td></tr>
      <tr><td>Step</td><td><asp:Label ID="lblbidincremantLabel1" runat="server" /></td><td>Start</td><td><asp:Label ID="lblstartdatetime" runat="server" /></td></tr>
    </table>
    <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="true" OnRowDataBound="gvMultibid_RowDataBound" OnDataBound="OnDataBound" />
  </form>
</body>
</html>
