<%@ Page Language="C#" Inherits="Forward_Buyer_CheckExcelUploadPrebid" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Online RFQs</title></head>
<body>
  <form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <h2>Online RFQs</h2>
    <asp:GridView ID="gvAuctionDetails" runat="server" AutoGenerateColumns="false" DataKeyNames="RfqId"
        OnRowCommand="gvAuctionDetails_RowCommand1" OnDataBound="gvAuctionDetails_DataBound" OnRowDataBound="gvAuctionDetails_RowDataBound">
      <Columns>
        <asp:TemplateField HeaderText="RFQ ID">
          <ItemTemplate><asp:LinkButton ID="lnkRfqId" runat="server" CommandName="RfqID" CommandArgument="<%# Container.DataItemIndex %>"
            Text='<%# Eval("RfqId") %>' /></ItemTemplate>
        </asp:TemplateField>
        <asp:BoundField DataField="rfqdescription" HeaderText="Description" />
        <asp:BoundField DataField="lots" HeaderText="Lots" />
        <asp:BoundField DataField="starttime" HeaderText="Start Time" />
        <asp:BoundField DataField="endtime" HeaderText="End Time" />
      </Columns>
    </asp:GridView>
  </form>
</body>
</html>
