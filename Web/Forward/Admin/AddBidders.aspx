<%@ Page Language="C#" MasterPageFile="~/MasterPage/Auction.master" Inherits="Forward_Admin_AddBidders" Title="Add Bidders" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
  <h2>Add Bidders</h2>
  <div>
    <asp:LinkButton ID="lbtnA" runat="server" Text="A" OnClick="lbtnA_Click" /> <asp:LinkButton ID="lbtnB" runat="server" Text="B" OnClick="lbtnA_Click" />
    <asp:LinkButton ID="lbtnC" runat="server" Text="C" OnClick="lbtnA_Click" /> <asp:LinkButton ID="lbtnD" runat="server" Text="D" OnClick="lbtnA_Click" />
    <asp:LinkButton ID="lbtnE" runat="server" Text="E" OnClick="lbtnA_Click" /> <asp:LinkButton ID="lbtnF" runat="server" Text="F" OnClick="lbtnA_Click" />
    <asp:LinkButton ID="lbtnG" runat="server" Text="G" OnClick="lbtnA_Click" /> <asp:LinkButton ID="lbtnH" runat="server" Text="H" OnClick="lbtnA_Click" />
    <asp:LinkButton ID="lbtnI" runat="server" Text="I" OnClick="lbtnA_Click" /> <asp:LinkButton ID="lbtnJ" runat="server" Text="J" OnClick="lbtnA_Click" />
    <asp:LinkButton ID="lbtnK" runat="server" Text="K" OnClick="lbtnA_Click" /> <asp:LinkButton ID="lbtnL" runat="server" Text="L" OnClick="lbtnA_Click" />
    <asp:LinkButton ID="lbtnM" runat="server" Text="M" OnClick="lbtnA_Click" /> <asp:LinkButton ID="lbtnN" runat="server" Text="N" OnClick="lbtnA_Click" />
    <asp:LinkButton ID="lbtnO" runat="server" Text="O" OnClick="lbtnA_Click" /> <asp:LinkButton ID="lbtnP" runat="server" Text="P" OnClick="lbtnA_Click" />
    <asp:LinkButton ID="lbtnQ" runat="server" Text="Q" OnClick="lbtnA_Click" /> <asp:LinkButton ID="lbtnR" runat="server" Text="R" OnClick="lbtnA_Click" />
    <asp:LinkButton ID="lbtnS" runat="server" Text="S" OnClick="lbtnA_Click" /> <asp:LinkButton ID="lbtnT" runat="server" Text="T" OnClick="lbtnA_Click" />
    <asp:LinkButton ID="lbtnU" runat="server" Text="U" OnClick="lbtnA_Click" /> <asp:LinkButton ID="lbtnV" runat="server" Text="V" OnClick="lbtnA_Click" />
    <asp:LinkButton ID="lbtnW" runat="server" Text="W" OnClick="lbtnA_Click" /> <asp:LinkButton ID="lbtnX" runat="server" Text="X" OnClick="lbtnA_Click" />
    <asp:LinkButton ID="lbtnY" runat="server" Text="Y" OnClick="lbtnA_Click" /> <asp:LinkButton ID="lbtnZ" runat="server" Text="Z" OnClick="lbtnA_Click" />
  </div>
  <table>
    <tr><td>Company Name</td><td><asp:TextBox ID="txtcompanyname" runat="server" /></td></tr>
    <tr><td>Category</td><td><asp:DropDownList ID="ddlCategory" runat="server" /></td></tr>
  </table>
  <asp:ImageButton ID="ibtnsearch" runat="server" AlternateText="Search" ImageUrl="~/Images/blank.gif" OnClick="ibtnsearch_Click" />
  <asp:GridView ID="gvAddBidders" runat="server" AutoGenerateColumns="false" OnRowCreated="gvAddBidders_RowCreated" OnRowDataBound="gvAddBidders_RowDataBound">
    <Columns>
      <asp:TemplateField>
        <HeaderTemplate><asp:CheckBox ID="chkBxHeader" runat="server" /></HeaderTemplate>
        <ItemTemplate><asp:CheckBox ID="chkbidders" runat="server" /></ItemTemplate>
      </asp:TemplateField>
      <asp:TemplateField HeaderText="Added">
        <ItemTemplate><asp:Label ID="lblAdded" runat="server" Text='<%# Eval("Added") %>' /></ItemTemplate>
      </asp:TemplateField>
      <asp:BoundField DataField="BuyerRegId" HeaderText="Bidder Id" />
      <asp:BoundField DataField="ICName" HeaderText="Company Name" />
      <asp:BoundField DataField="IELoginName" HeaderText="Login Name" />
      <asp:BoundField DataField="EMailAddress" HeaderText="E-mail" />
    </Columns>
  </asp:GridView>
  <asp:ImageButton ID="ibtnSubmit" runat="server" AlternateText="Add Bidders" ImageUrl="~/Images/blank.gif" OnClick="ibtnSubmit_Click" />
  <asp:ImageButton ID="ibtnBack" runat="server" AlternateText="Back" ImageUrl="~/Images/blank.gif" OnClick="ibtnBack_Click" />
</asp:Content>
