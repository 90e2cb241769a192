<%@ Page Language="C#" Inherits="Forward_Supplier_DynamicAuctionUpload" %>
<%@ Register Assembly="Auction" Namespace="AjaxControlToolkit" TagPrefix="cc1" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Request a Dynamic Auction</title></head>
<body>
  <form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <h2>Request a Dynamic Auction</h2>
    <table>
      <tr><td>Item Description</td><td><asp:TextBox ID="txtItemDesc" runat="server" TextMode="MultiLine" Rows="3" Columns="50" /></td></tr>
      <tr><td>Industry</td><td>
        <asp:DropDownList ID="ddlIndustry" runat="server">
          <asp:ListItem>Steel</asp:ListItem><asp:ListItem>Paper</asp:ListItem><asp:ListItem>Chemicals</asp:ListItem>
          <asp:ListItem>Machinery</asp:ListItem><asp:ListItem>Scrap</asp:ListItem><asp:ListItem>Other</asp:ListItem>
        </asp:DropDownList></td></tr>
      <tr><td><asp:RadioButton ID="rdbStandard" runat="server" GroupName="AuctionKind" Text="Standard" Checked="true" /></td>
        <td><asp:DropDownList ID="ddlStandard" runat="server" /></td></tr>
      <tr><td><asp:RadioButton ID="rdbFeatured" runat="server" GroupName="AuctionKind" Text="Featured" /></td>
        <td><asp:DropDownList ID="ddlFeatured" runat="server" /></td></tr>
      <tr><td>Tentative Date of Auction (dd/mm/yyyy)</td><td><asp:TextBox ID="txtTentativeDate" runat="server" />
        <asp:Image ID="Image5" runat="server" ImageUrl="~/Images/blank.gif" AlternateText="Calendar" />
        <cc1:CalendarExtender ID="CalendarExtender5" runat="server" TargetControlID="txtTentativeDate" Format="dd/MM/yyyy" PopupButtonID="Image5" /></td></tr>
      <tr><td>Contact Date (dd/mm/yyyy)</td><td><asp:TextBox ID="txtContatDate" runat="server" />
        <asp:Image ID="Image1" runat="server" ImageUrl="~/Images/blank.gif" AlternateText="Calendar" />
        <cc1:CalendarExtender ID="CalendarExtender1" runat="server" TargetControlID="txtContatDate" Format="dd/MM/yyyy" PopupButtonID="Image1" /></td></tr>
      <tr><td>Contact Time</td><td>
        <asp:DropDownList ID="ddlHours" runat="server"><asp:ListItem>01</asp:ListItem><asp:ListItem>02</asp:ListItem><asp:ListItem>03</asp:ListItem><asp:ListItem>04</asp:ListItem><asp:ListItem>05</asp:ListItem><asp:ListItem>06</asp:ListItem><asp:ListItem>07</asp:ListItem><asp:ListItem>08</asp:ListItem><asp:ListItem>09</asp:ListItem><asp:ListItem>10</asp:ListItem><asp:ListItem>11</asp:ListItem><asp:ListItem>12</asp:ListItem></asp:DropDownList>
        <asp:DropDownList ID="ddlMin" runat="server"><asp:ListItem>00</asp:ListItem><asp:ListItem>05</asp:ListItem><asp:ListItem>10</asp:ListItem><asp:ListItem>15</asp:ListItem><asp:ListItem>20</asp:ListItem><asp:ListItem>25</asp:ListItem><asp:ListItem>30</asp:ListItem><asp:ListItem>35</asp:ListItem><asp:ListItem>40</asp:ListItem><asp:ListItem>45</asp:ListItem><asp:ListItem>50</asp:ListItem><asp:ListItem>55</asp:ListItem></asp:DropDownList>
        <asp:DropDownList ID="ddlAmPm" runat="server"><asp:ListItem>AM</asp:ListItem><asp:ListItem>PM</asp:ListItem></asp:DropDownList></td></tr>
      <tr><td>City</td><td><asp:DropDownList ID="ddlCity" runat="server" /></td></tr>
    </table>
    <p>Your contact details are taken from your <asp:LinkButton ID="lnkClick" runat="server" OnClick="lnkClick_Click">profile</asp:LinkButton>.</p>
    <asp:ImageButton ID="imgbtnPreview" runat="server" AlternateText="Preview" ImageUrl="~/Images/blank.gif" OnClick="imgbtnPreview_Click1" />
    <asp:ImageButton ID="imgbtnSubmit" runat="server" AlternateText="Submit" ImageUrl="~/Images/blank.gif" OnClick="imgbtnSubmit_Click" />
    <asp:ImageButton ID="imgbtnBack" runat="server" AlternateText="Back" ImageUrl="~/Images/blank.gif" OnClick="imgbtnBack_Click" />
  </form>
</body>
</html>
