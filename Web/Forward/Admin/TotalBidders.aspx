<%@ Page Language="C#" Inherits="Forward_Admin_TotalBidders" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Total Bidders</title></head>
<body>
  <form id="form1" runat="server">
    <h2>Total Bidders</h2>
    <p>Total number of bidders: <asp:Label ID="lblTotBuyers" runat="server" /></p>
    <asp:ImageButton ID="ImageButton1" runat="server" AlternateText="Export to Excel" ImageUrl="~/Images/blank.gif" OnClick="ImageButton1_Click" />
    <asp:GridView ID="grvmmlist" runat="server" AutoGenerateColumns="false" OnDataBound="grvmmlist_DataBound">
      <Columns>
        <asp:BoundField DataField="MemberId" HeaderText="Id" />
        <asp:BoundField DataField="ICName" HeaderText="Company" />
        <asp:BoundField DataField="IELoginName" HeaderText="Login" />
        <asp:BoundField DataField="UserName" HeaderText="Contact" />
        <asp:BoundField DataField="EMailAddress" HeaderText="E-mail" />
        <asp:BoundField DataField="Mobile" HeaderText="Mobile" />
        <asp:BoundField DataField="City" HeaderText="City" />
        <asp:BoundField DataField="StateName" HeaderText="State" />
        <asp:BoundField DataField="DateOfCreation" HeaderText="Registered" />
      </Columns>
    </asp:GridView>
  </form>
</body>
</html>
