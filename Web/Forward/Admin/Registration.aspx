<%@ Page Language="C#" Inherits="Forward_Admin_Registration" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Member Registration</title></head>
<body>
  <form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <h2>Register a member</h2>
    <table>
      <tr><td>Register as</td><td>
        <asp:DropDownList ID="ddlRegisteras" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlRegisteras_SelectedIndexChanged">
          <asp:ListItem Text="Buyer" Value="Bidder" />
          <asp:ListItem Text="Seller" Value="Buyer" />
        </asp:DropDownList>
        <asp:Label ID="lblPrice" runat="server" Text="(buyer registration)" /></td></tr>
      <tr><td>Login ID</td><td><asp:TextBox ID="txtLogin" runat="server" />
        <asp:LinkButton ID="lbtnavailable" runat="server" Text="Check availability" OnClick="lbtnavailable_Click" /></td></tr>
      <tr><td>Company name</td><td><asp:TextBox ID="txtCompanyName" runat="server" /></td></tr>
      <tr><td>Registered as</td><td>
        <asp:RadioButton ID="rbtCompany" runat="server" GroupName="ICStatus" Text="Company" Checked="true" />
        <asp:RadioButton ID="rbtIndividual" runat="server" GroupName="ICStatus" Text="Individual" /></td></tr>
      <tr><td>Group company</td><td><asp:TextBox ID="txtGroupCompany" runat="server" /></td></tr>
      <tr><td>Your name</td><td><asp:TextBox ID="txtYourName" runat="server" /></td></tr>
      <tr><td>Designation</td><td><asp:DropDownList ID="ddlDesignation" runat="server" /></td></tr>
      <tr><td>Department</td><td><asp:TextBox ID="txtDepartment" runat="server" /></td></tr>
      <tr><td>E-mail</td><td><asp:TextBox ID="txtEmail" runat="server" AutoPostBack="true" OnTextChanged="txtEmail_TextChanged" /></td></tr>
      <tr><td>Mobile</td><td><asp:TextBox ID="txtMobile" runat="server" AutoPostBack="true" OnTextChanged="txtMobile_TextChanged" /></td></tr>
      <tr><td>Phone</td><td><asp:TextBox ID="txtPhone" runat="server" /></td></tr>
      <tr><td>Fax (+cc-area-number)</td><td><asp:TextBox ID="txtFax" runat="server" /></td></tr>
      <tr><td>Office address</td><td><asp:TextBox ID="txtOfficeAddress" runat="server" TextMode="MultiLine" AutoPostBack="true" OnTextChanged="txtOfficeAddress_TextChanged" /></td></tr>
      <tr><td>City</td><td><asp:TextBox ID="txtCity" runat="server" /></td></tr>
      <tr><td>PIN / ZIP code</td><td><asp:TextBox ID="txtPinCode" runat="server" /></td></tr>
      <tr><td>Country</td><td><asp:DropDownList ID="ddlCountry" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlCountry_SelectedIndexChanged" /></td></tr>
      <tr><td>State</td><td><asp:DropDownList ID="ddlState" runat="server" /></td></tr>
      <tr><td>PAN No.</td><td><asp:TextBox ID="txtPANNo" runat="server" AutoPostBack="true" OnTextChanged="txtPANNo_TextChanged" /></td></tr>
      <tr><td>GST No.</td><td><asp:TextBox ID="txtGSTNo" runat="server" AutoPostBack="true" OnTextChanged="txtGSTNo_TextChanged" /></td></tr>
      <tr><td>Category</td><td><asp:DropDownList ID="ddlMainCategory" runat="server" />
        Sub-categories: <asp:Label ID="lblSubCategories" runat="server" /></td></tr>
      <tr><td>Annual turnover</td><td><asp:DropDownList ID="ddlAnnualTrunover" runat="server" /></td></tr>
      <tr><td>Number of employees</td><td><asp:DropDownList ID="ddlNumofEmployee" runat="server" /></td></tr>
      <tr><td>Currency</td><td><asp:DropDownList ID="ddlCurrency" runat="server" /></td></tr>
      <tr><td>Total purchases</td><td><asp:DropDownList ID="ddlPurchase" runat="server" /></td></tr>
      <tr><td>Total imports</td><td><asp:DropDownList ID="ddlImports" runat="server" /></td></tr>
      <tr><td>Major products</td><td><asp:TextBox ID="txtMajorProduct" runat="server" /></td></tr>
      <tr><td>Company profile</td><td><asp:TextBox ID="txtCompanyProfile" runat="server" TextMode="MultiLine" /></td></tr>
      <tr><td>Major import countries</td><td><asp:TextBox ID="txtMajorImports" runat="server" /></td></tr>
      <tr><td>Major import categories</td><td><asp:TextBox ID="txtMajorCategories" runat="server" /></td></tr>
      <tr><td>Import/export number</td><td><asp:TextBox ID="txtIENumber" runat="server" /></td></tr>
      <tr><td>Plant location</td><td><asp:TextBox ID="txtLocationPlant" runat="server" /></td></tr>
      <tr><td>Payment terms</td><td><asp:TextBox ID="txtPaymentterms" runat="server" /></td></tr>
      <tr><td>Head of procurement</td><td><asp:TextBox ID="txtHead" runat="server" /></td></tr>
      <tr><td>D&amp;B D-U-N-S No.</td><td><asp:TextBox ID="txtDBDUNSNo" runat="server" />
        D&amp;B IRS: <asp:RadioButton ID="rbtDBIRS" runat="server" GroupName="DBIRS" Text="Yes" />
        <asp:RadioButton ID="rbtDBIRS1" runat="server" GroupName="DBIRS" Text="No" Checked="true" /></td></tr>
      <tr><td>ISO certification</td><td>
        <asp:DropDownList ID="ddlISOCertification" runat="server">
          <asp:ListItem Text="None" Value="None" />
          <asp:ListItem Text="ISO 9001" Value="ISO 9001" />
          <asp:ListItem Text="ISO 14001" Value="ISO 14001" />
        </asp:DropDownList></td></tr>
      <tr><td>Other certificates</td><td>
        <asp:TextBox ID="txtOtherCertName1" runat="server" /> <asp:TextBox ID="txtOtherCertValue1" runat="server" /><br />
        <asp:TextBox ID="txtOtherCertName2" runat="server" /> <asp:TextBox ID="txtOtherCertValue2" runat="server" /><br />
        <asp:TextBox ID="txtOtherCertName3" runat="server" /> <asp:TextBox ID="txtOtherCertValue3" runat="server" /></td></tr>
      <tr><td>Contact 1 (name, designation, mobile, e-mail, fax)</td><td>
        <asp:TextBox ID="txtName1" runat="server" /> <asp:TextBox ID="txtDesignation1" runat="server" />
        <asp:TextBox ID="txtMobile1" runat="server" /> <asp:TextBox ID="txtEmail1" runat="server" />
        <asp:TextBox ID="txtFax1" runat="server" /></td></tr>
      <tr><td>Contact 2</td><td>
        <asp:TextBox ID="txtName2" runat="server" /> <asp:TextBox ID="txtDesignation2" runat="server" />
        <asp:TextBox ID="txtMobile2" runat="server" /> <asp:TextBox ID="txtEmail2" runat="server" />
        <asp:TextBox ID="txtFax2" runat="server" /></td></tr>
      <tr><td>Contact 3</td><td>
        <asp:TextBox ID="txtName3" runat="server" /> <asp:TextBox ID="txtDesignation3" runat="server" />
        <asp:TextBox ID="txtMobile3" runat="server" /> <asp:TextBox ID="txtEmail3" runat="server" />
        <asp:TextBox ID="txtFax3" runat="server" /></td></tr>
      <tr><td>Subscriptions</td><td>
        <asp:CheckBox ID="chkNewsletter" runat="server" Text="Newsletter" />
        <asp:CheckBox ID="chkNewProduct" runat="server" Text="New products" />
        <asp:CheckBox ID="chkexclusivedeals" runat="server" Text="Exclusive deals" /></td></tr>
    </table>
    <asp:Panel ID="pnlCaptcha" runat="server">
      <img src="../CaptchaImage.aspx" alt="captcha" /> <a href="../AudioPlayer.aspx">Listen to the code</a><br />
      Enter the code: <asp:TextBox ID="txtCaptcha" runat="server" autocomplete="off" />
    </asp:Panel>
    <p><asp:Label ID="lblAgreementid" runat="server" Text="Buyer Agreement" />:
      <asp:CheckBox ID="chkAggreement" runat="server" /> I accept the
      <a href="../../termandcondition.aspx"><asp:Label ID="lblTermsandconditions" runat="server" Text="Zenleno terms and condition for Buyer." /></a></p>
    <asp:Button ID="btnSubmit" runat="server" Text="Submit" OnClick="btnSubmit_Click" />
  </form>
</body>
</html>
