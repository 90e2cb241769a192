<%@ Page Language="C#" Inherits="Forward_Admin_PaymentContractStatusReport" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Payment and Contract Status</title>
<script type="text/javascript">function ChildClick(box, headerId) { if (!box.checked) document.getElementById(headerId).checked = false; }</script>
</head>
<body>
  <form id="form1" runat="server">
    <h2>Payment and Contract Status</h2>
    <asp:HiddenField ID="hdnFldSelectedValues" runat="server" />
    <asp:GridView ID="gvPaymentContractStatus" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="20"
      OnPageIndexChanging="gvPaymentContractStatus_PageIndexChanging" OnRowCreated="gvPaymentContractStatus_RowCreated"
      OnRowDataBound="gvPaymentContractStatus_RowDataBound" OnDataBound="gvPaymentContractStatus_DataBound" EmptyDataText="No auctions.">
      <Columns>
        <asp:TemplateField HeaderText="Sr No"><ItemTemplate><%# Container.DataItemIndex + 1 %></ItemTemplate></asp:TemplateField>
        <asp:TemplateField>
          <HeaderTemplate><asp:CheckBox ID="chkBxHeader" runat="server" /></HeaderTemplate>
          <ItemTemplate><asp:CheckBox ID="chkContractDetails" runat="server" /></ItemTemplate>
        </asp:TemplateField>
        <asp:BoundField DataField="AuctionId" HeaderText="Auction ID" />
        <asp:BoundField DataField="ItemName" HeaderText="Item" />
        <asp:BoundField DataField="SellerName" HeaderText="Seller" />
        <asp:BoundField DataField="TotalSDPayable" HeaderText="Deposit Payable" />
        <asp:BoundField DataField="SDReceived" HeaderText="Deposit Received" />
        <asp:BoundField DataField="PaymentStatus" HeaderText="Payment" />
        <asp:BoundField DataField="ContractStatus" HeaderText="Contract" />
      </Columns>
    </asp:GridView>
    <asp:ImageButton ID="btnUpdate" runat="server" ImageUrl="~/Images/blank.gif" AlternateText="Update Contract Status" OnClick="btnUpdate_Click" />
    <asp:ImageButton ID="ImgBack" runat="server" ImageUrl="~/Images/blank.gif" AlternateText="Back" OnClick="ImgBack_Click" />
  </form>
</body>
</html>
