<%@ Page Language="C#" Inherits="Forward_Admin_AuctionBidEdit" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Bid Edit</title></head>
<body>
  <form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <h2>Bid Edit</h2>
    Auction ID <asp:TextBox ID="txtAuctionId" runat="server" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtAuctionId" ErrorMessage="Enter the auction id" EnableClientScript="false" />
    <asp:ImageButton ID="ibtnSubmit" runat="server" AlternateText="Submit" ImageUrl="~/Images/blank.gif" OnClick="ibtnSubmit_Click" />
    <asp:ImageButton ID="ImgBack" runat="server" AlternateText="Back" ImageUrl="~/Images/blank.gif" CausesValidation="false" OnClick="ImgBack_Click" />
    <asp:GridView ID="gvBidEdit" runat="server" AutoGenerateColumns="false" DataKeyNames="BidId" AllowPaging="true"
        OnRowEditing="gvBidEdit_RowEditing" OnRowUpdating="gvBidEdit_RowUpdating" OnRowDeleting="gvBidEdit_RowDeleting"
        OnRowCancelingEdit="gvBidEdit_RowCancelingEdit" OnPageIndexChanging="gvBidEdit_PageIndexChanging">
      <Columns>
        <asp:BoundField DataField="BidId" HeaderText="Bid ID" ReadOnly="true" />
        <asp:BoundField DataField="AuctionId" HeaderText="Auction ID" ReadOnly="true" />
        <asp:BoundField DataField="ICName" HeaderText="Bidder" ReadOnly="true" />
        <asp:BoundField DataField="ieloginname" HeaderText="Login" ReadOnly="true" />
        <asp:TemplateField HeaderText="Bid Amount">
          <ItemTemplate><asp:Label ID="lblBidAmount" runat="server" Text='<%# Eval("BidAmount") %>' /></ItemTemplate>
          <EditItemTemplate><asp:TextBox ID="txtBidAmount" runat="server" Text='<%# Eval("BidAmount") %>' /></EditItemTemplate>
        </asp:TemplateField>
        <asp:BoundField DataField="BidTime" HeaderText="Bid Time" ReadOnly="true" />
        <asp:TemplateField><ItemTemplate><asp:LinkButton ID="lnkEdit" runat="server" CommandName="Edit" Text="Edit" CausesValidation="false" /> <asp:LinkButton ID="lnkDelete" runat="server" CommandName="Delete" Text="Delete" CausesValidation="false" /></ItemTemplate><EditItemTemplate><asp:LinkButton ID="lnkUpdate" runat="server" CommandName="Update" Text="Update" CausesValidation="false" /> <asp:LinkButton ID="lnkCancel" runat="server" CommandName="Cancel" Text="Cancel" CausesValidation="false" /></EditItemTemplate></asp:TemplateField>
      </Columns>
    </asp:GridView>
  </form>
</body>
</html>
