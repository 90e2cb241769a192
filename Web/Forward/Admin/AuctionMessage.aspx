<%@ Page Language="C#" Inherits="Forward_Admin_AuctionMessage" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Auction Messages</title></head>
<body>
  <form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <h2>Auction Messages</h2>
    Auction ID from <asp:TextBox ID="txtAuctionIdFrom" runat="server" /> to <asp:TextBox ID="txtAuctionIdTo" runat="server" />
    <asp:ImageButton ID="ibtnSubmit" runat="server" AlternateText="Search" ImageUrl="~/Images/blank.gif" OnClick="ibtnSubmit_Click" />
    <asp:ImageButton ID="ImgBack" runat="server" AlternateText="Back" ImageUrl="~/Images/blank.gif" OnClick="ImgBack_Click" />
    <h3>Broadcast</h3>
    <asp:DropDownList ID="DDLMessage" runat="server" AutoPostBack="true" OnSelectedIndexChanged="DDLMessage_SelectedIndexChanged" />
    <asp:TextBox ID="txtMessage" runat="server" TextMode="MultiLine" />
    <asp:RadioButton ID="rbtnBuyers" runat="server" GroupName="MsgTo" Text="Buyers" Checked="true" />
    <asp:RadioButton ID="rbtnSeller" runat="server" GroupName="MsgTo" Text="Sellers" />
    <asp:RadioButton ID="rbtnBoth" runat="server" GroupName="MsgTo" Text="Both" />
    <asp:Button ID="btnBrodcast" runat="server" Text="Broadcast" OnClick="btnBrodcast_Click" />
    <asp:GridView ID="gvMessageDetails" runat="server" AutoGenerateColumns="false" DataKeyNames="MessageId" AllowPaging="true"
        OnRowEditing="gvMessageDetails_RowEditing" OnRowUpdating="gvMessageDetails_RowUpdating" OnRowCancelingEdit="gvMessageDetails_RowCancelingEdit"
        OnRowDeleting="gvMessageDetails_RowDeleting" OnPageIndexChanging="gvMessageDetails_PageIndexChanging" OnDataBound="gvMessageDetails_DataBound">
      <Columns>
        <asp:BoundField DataField="MessageId" HeaderText="Message ID" ReadOnly="true" />
        <asp:BoundField DataField="AuctionId" HeaderText="Auction ID" ReadOnly="true" />
        <asp:TemplateField HeaderText="Message">
          <ItemTemplate><asp:Label ID="lblDescription" runat="server" Text='<%# Eval("Message") %>' /></ItemTemplate>
          <EditItemTemplate><asp:TextBox ID="txtDescription" runat="server" Text='<%# Eval("Message") %>' /></EditItemTemplate>
        </asp:TemplateField>
        <asp:BoundField DataField="MsgTo" HeaderText="To" ReadOnly="true" />
        <asp:BoundField DataField="MsgTime" HeaderText="Time" ReadOnly="true" />
        <asp:TemplateField><ItemTemplate><asp:LinkButton ID="lnkEdit" runat="server" CommandName="Edit" Text="Edit" /> <asp:LinkButton ID="lnkDelete" runat="server" CommandName="Delete" Text="Delete" /></ItemTemplate><EditItemTemplate><asp:LinkButton ID="lnkUpdate" runat="server" CommandName="Update" Text="Update" /> <asp:LinkButton ID="lnkCancel" runat="server" CommandName="Cancel" Text="Cancel" /></EditItemTemplate></asp:TemplateField>
      </Columns>
    </asp:GridView>
  </form>
</body>
</html>
