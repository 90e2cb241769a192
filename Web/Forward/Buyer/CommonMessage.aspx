<%@ Page Language="C#" Inherits="Forward_Buyer_CommonMessage" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Messages</title></head>
<body>
  <form id="form1" runat="server">
    <h2>Messages</h2>
    <asp:GridView ID="grvMessages" runat="server" AutoGenerateColumns="false" OnRowDataBound="grvMessages_RowDataBound"
        OnDataBound="grvMessages_DataBound">
      <Columns>
        <asp:BoundField DataField="MsgCnt" HtmlEncode="false" />
        <asp:BoundField DataField="Message" HeaderText="Message" />
        <asp:BoundField DataField="MsgTime" HeaderText="Time" />
      </Columns>
    </asp:GridView>
  </form>
</body>
</html>
