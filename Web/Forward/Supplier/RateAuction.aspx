<%@ Page Language="C#" Inherits="Forward_Supplier_RateAuction" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Rate Auction</title></head>
<body>
  <form id="form1" runat="server">
    <h2>Rate the auction <asp:Label ID="lblAuctionid" runat="server" /></h2>
    <p><asp:Label ID="lblAuctionDescription" runat="server" />, bought by <asp:Label ID="lblBuyerName" runat="server" /></p>
    <p>How was the registration process?
      <asp:RadioButtonList ID="rblRegistration" runat="server" AutoPostBack="true" OnSelectedIndexChanged="rblRegistration_SelectedIndexChanged">
        <asp:ListItem>Easy</asp:ListItem><asp:ListItem>Average</asp:ListItem><asp:ListItem>Difficult</asp:ListItem>
      </asp:RadioButtonList></p>
    <p>Was any information missing?
      <asp:RadioButtonList ID="rblInfo" runat="server" AutoPostBack="true" OnSelectedIndexChanged="rblInfo_SelectedIndexChanged">
        <asp:ListItem>Yes</asp:ListItem><asp:ListItem>No</asp:ListItem>
      </asp:RadioButtonList>
      <asp:TextBox ID="txtMissingInfo" runat="server" Visible="false" /></p>
    <p>Were your queries answered?
      <asp:RadioButtonList ID="rblAuctionQuery" runat="server">
        <asp:ListItem>Yes</asp:ListItem><asp:ListItem>No</asp:ListItem>
      </asp:RadioButtonList></p>
    <p>Did you face technical difficulties?
      <asp:RadioButtonList ID="rblTechnical" runat="server" AutoPostBack="true" OnSelectedIndexChanged="rblTechnical_SelectedIndexChanged">
        <asp:ListItem>Yes</asp:ListItem><asp:ListItem>No</asp:ListItem>
      </asp:RadioButtonList>
      <asp:TextBox ID="txtTechSpec" runat="server" Visible="false" /></p>
    <p>Overall rating
      <asp:RadioButtonList ID="rblOverallrate" runat="server" RepeatDirection="Horizontal">
        <asp:ListItem>1</asp:ListItem><asp:ListItem>2</asp:ListItem><asp:ListItem>3</asp:ListItem><asp:ListItem>4</asp:ListItem><asp:ListItem>5</asp:ListItem>
      </asp:RadioButtonList></p>
    <p>Feedback <asp:TextBox ID="txtFeedBack" runat="server" TextMode="MultiLine" /></p>
    <asp:ImageButton ID="ibtnsubmit" runat="server" AlternateText="Submit" ImageUrl="~/Images/blank.gif" OnClick="ibtnsubmit_Click" />
  </form>
</body>
</html>
