<%@ Page Language="C#" Inherits="Forward_Admin_BidderCategoryEdit" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Bidder category</title></head>
<body>
  <form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <h2>Bidder category</h2>
    <p>Auction id <asp:TextBox ID="txtAuctionId" runat="server" /> or company name <asp:TextBox ID="Txticname" runat="server" />
      <asp:ImageButton ID="ibtnSubmit" runat="server" AlternateText="Submit" ImageUrl="~/Images/blank.gif" OnClick="ibtnSubmit_Click" />
      <asp:ImageButton ID="ImgBack" runat="server" AlternateText="Back" ImageUrl="~/Images/blank.gif" OnClick="ImgBack_Click" /></p>
    <asp:GridView ID="gvBidEdit" runat="server" DataKeyNames="BidId" AllowPaging="true" PageSize="20"
      OnRowDataBound="RowDataBound" OnDataBound="gvBidEdit_DataBound" OnPageIndexChanging="gvBidEdit_PageIndexChanging"
      OnRowEditing="gvBidEdit_RowEditing" OnRowUpdating="gvBidEdit_RowUpdating"
      OnRowCancelingEdit="gvBidEdit_RowCancelingEdit" OnRowDeleting="gvBidEdit_RowDeleting">
      <Columns>
        <asp:BoundField DataField="Memberid" HeaderText="Member id" ReadOnly="true" />
        <asp:CommandField ShowEditButton="true" ShowDeleteButton="true" DeleteText="Delete bid" EditText="Edit category" />
        <asp:TemplateField HeaderText="New category">
          <EditItemTemplate><asp:DropDownList ID="ddlcategory" runat="server" /></EditItemTemplate>
        </asp:TemplateField>
      </Columns>
    </asp:GridView>
  </form>
</body>
</html>
