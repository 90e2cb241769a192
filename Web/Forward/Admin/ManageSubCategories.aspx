<%@ Page Language="C#" MasterPageFile="~/MasterPage/Auction.master" Inherits="Forward_Admin_ManageSubCategories" Title="Manage Sub Categories" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
  <h2>Manage Sub Categories</h2>
  <asp:ImageButton ID="ibtnAddSubCategory" runat="server" AlternateText="Add" ImageUrl="~/Images/blank.gif" OnClick="ibtnAddSubCategory_Click" />
  <asp:ImageButton ID="ibtnSearch" runat="server" AlternateText="Search" ImageUrl="~/Images/blank.gif" OnClick="ibtnSearch_Click" />
  <asp:ImageButton ID="ibtnCancel" runat="server" AlternateText="Cancel" ImageUrl="~/Images/blank.gif" OnClick="ibtnCancel_Click" />
  <asp:ImageButton ID="ImgBack" runat="server" AlternateText="Back" ImageUrl="~/Images/blank.gif" OnClick="ImgBack_Click" />
  <asp:GridView ID="grvSubCategory" runat="server" AutoGenerateColumns="false" DataKeyNames="SubCatId" ShowFooter="true"
    AllowPaging="true" PageSize="20" OnDataBound="grvSubCategory_DataBound" OnRowDataBound="grvSubCategory_RowDataBound"
    OnRowEditing="grvSubCategory_RowEditing" OnRowUpdating="grvSubCategory_RowUpdating"
    OnRowCancelingEdit="grvSubCategory_RowCancelingEdit" OnRowDeleting="grvSubCategory_RowDeleting"
    OnPageIndexChanging="grvSubCategory_PageIndexChanging" OnPageIndexChanged="grvSubCategory_PageIndexChanged"
    OnSelectedIndexChanging="grvSubCategory_SelectedIndexChanging">
    <Columns>
      <asp:TemplateField HeaderText="Main category">
        <ItemTemplate><asp:Label ID="lblMainCat" runat="server" Text='<%# Eval("MainCatDesc") %>' /></ItemTemplate>
        <EditItemTemplate>
          <asp:DropDownList ID="ddlgridmaincategory" runat="server" DataSource='<%# MainCatList() %>' DataTextField="MainCatDesc" DataValueField="MainCatId" />
          <asp:Label ID="lblgridmaincat" runat="server" Text='<%# Eval("MainCatDesc") %>' Visible="false" />
        </EditItemTemplate>
        <FooterTemplate><asp:DropDownList ID="ddlMainCat" runat="server" DataSource='<%# GetMainCat() %>' DataTextField="MainCatDesc" DataValueField="MainCatId" /></FooterTemplate>
      </asp:TemplateField>
      <asp:TemplateField HeaderText="Sub category">
        <ItemTemplate><asp:Label ID="lblSubCat" runat="server" Text='<%# Eval("SubCatDesc") %>' /></ItemTemplate>
        <EditItemTemplate><asp:TextBox ID="tbSubCat" runat="server" Text='<%# Eval("SubCatDesc") %>' /></EditItemTemplate>
        <FooterTemplate><asp:TextBox ID="tbSubCat" runat="server" /></FooterTemplate>
      </asp:TemplateField>
      <asp:CommandField ShowEditButton="true" />
      <asp:CommandField ShowDeleteButton="true" />
    </Columns>
  </asp:GridView>
</asp:Content>
