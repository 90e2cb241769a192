<%@ Page Language="C#" MasterPageFile="~/MasterPage/Auction.master" Inherits="Forward_Admin_MarketTrends" Title="Market Trends" %>
<%@ Register Assembly="Auction" Namespace="AjaxControlToolkit" TagPrefix="ajax" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
  <h2>Market Trends</h2> <a href="MarketMaker.aspx">Back</a>
  <ajax:TabContainer ID="TabMarketTrends" runat="server" OnActiveTabChanged="TabMarketTrends_ActiveTabChanged">
    <ajax:TabPanel ID="MatCategory" runat="server" HeaderText="Categories">
      <ContentTemplate>
        Category <asp:TextBox ID="txtcatname" runat="server" />
        <asp:ImageButton ID="ibtnSubmitcatname" runat="server" AlternateText="Add Category" ImageUrl="~/Images/blank.gif" OnClick="ibtnSubmitcatname_Click3" />
        <asp:GridView ID="grvcategorylist" runat="server" AutoGenerateColumns="false" DataKeyNames="MaterialId" AllowPaging="true" PageSize="20"
          OnPageIndexChanging="grvcategorylist_PageIndexChanging" OnRowDeleting="grvcategorylist_RowDeleting" OnRowEditing="grvcategorylist_RowEditing"
          OnRowUpdating="grvcategorylist_RowUpdating" OnRowCancelingEdit="grvcategorylist_RowCancelingEdit">
          <Columns>
            <asp:TemplateField HeaderText="Category">
              <ItemTemplate><asp:Label ID="Label1" runat="server" Text='<%# Eval("MaterialDesc") %>' /></ItemTemplate>
              <EditItemTemplate><asp:TextBox ID="TextBox1" runat="server" /></EditItemTemplate>
            </asp:TemplateField>
            <asp:CommandField ShowEditButton="true" ShowDeleteButton="true" />
          </Columns>
        </asp:GridView>
      </ContentTemplate>
    </ajax:TabPanel>
    <ajax:TabPanel ID="TabMatsubcat" runat="server" HeaderText="Subcategories">
      <ContentTemplate>
        Category <asp:DropDownList ID="ddlCatelist" runat="server" />
        Subcategory <asp:TextBox ID="txtsubcatname" runat="server" />
        <asp:ImageButton ID="ibtnsSubmitsubcat" runat="server" AlternateText="Add Subcategory" ImageUrl="~/Images/blank.gif" OnClick="ibtnsSubmitsubcat_Click" />
        <asp:GridView ID="grvSubcategories" runat="server" AutoGenerateColumns="false" DataKeyNames="MatSubCatId" AllowPaging="true" PageSize="20"
          OnPageIndexChanging="grvSubcategories_PageIndexChanging" OnRowDeleting="grvSubcategories_RowDeleting" OnRowEditing="grvSubcategories_RowEditing"
          OnRowUpdating="grvSubcategories_RowUpdating" OnRowCancelingEdit="grvSubcategories_RowCancelingEdit">
          <Columns>
            <asp:TemplateField HeaderText="Category">
              <ItemTemplate><asp:Label ID="lblCat" runat="server" Text='<%# Eval("MaterialDesc") %>' /></ItemTemplate>
              <EditItemTemplate>
                <asp:DropDownList ID="ddlCat" runat="server" DataSource='<%# MainCatList() %>' DataTextField="MaterialDesc" DataValueField="MaterialId" />
                <asp:TextBox ID="tbMatId" runat="server" Text='<%# Eval("MaterialId") %>' Visible="false" />
              </EditItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField HeaderText="Subcategory">
              <ItemTemplate><asp:Label ID="lblSubCat" runat="server" Text='<%# Eval("SubCatDesc") %>' /></ItemTemplate>
              <EditItemTemplate>
                <asp:TextBox ID="tbSubCat" runat="server" />
                <asp:Label ID="lblSubCatOld" runat="server" Text='<%# Eval("SubCatDesc") %>' Visible="false" />
              </EditItemTemplate>
            </asp:TemplateField>
            <asp:CommandField ShowEditButton="true" ShowDeleteButton="true" />
          </Columns>
        </asp:GridView>
      </ContentTemplate>
    </ajax:TabPanel>
    <ajax:TabPanel ID="TabMatprice" runat="server" HeaderText="Rates">
      <ContentTemplate>
        Source <asp:DropDownList ID="ddlratesource" runat="server"><asp:ListItem Value="0">--Select Source--</asp:ListItem><asp:ListItem Value="1">ECO</asp:ListItem><asp:ListItem Value="2">LME</asp:ListItem><asp:ListItem Value="3">NCDEX</asp:ListItem></asp:DropDownList>
        Category <asp:DropDownList ID="ddlcatrate" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlcatrate_SelectedIndexChanged" />
        Subcategory <asp:DropDownList ID="ddlsubcatrate" runat="server" />
        Price <asp:TextBox ID="txtprice" runat="server" />
        City <asp:TextBox ID="txtcity" runat="server" />
        Company <asp:TextBox ID="txtcompanyname" runat="server" />
        Date (dd/mm/yyyy) <asp:TextBox ID="txtratedate" runat="server" /><asp:Image ID="Image2" runat="server" ImageUrl="~/Images/blank.gif" AlternateText="Calendar" /><ajax:CalendarExtender ID="CalendarExtender2" runat="server" TargetControlID="txtratedate" PopupButtonID="Image2" Format="dd/MM/yyyy" />
        <asp:ImageButton ID="ibtnmatrates" runat="server" AlternateText="Add Rate" ImageUrl="~/Images/blank.gif" OnClick="ibtnmatrates_Click" />
      </ContentTemplate>
    </ajax:TabPanel>
    <ajax:TabPanel ID="TabMatpriceReports" runat="server" HeaderText="Rate History">
      <ContentTemplate>
        Source <asp:DropDownList ID="ddlratesourcereport" runat="server"><asp:ListItem Value="1">ECO</asp:ListItem><asp:ListItem Value="2">LME</asp:ListItem><asp:ListItem Value="3">NCDEX</asp:ListItem></asp:DropDownList>
        Category <asp:DropDownList ID="ddlmaincatreport" runat="server" OnSelectedIndexChanged="ddlmaincatreport_SelectedIndexChanged" />
        From (dd/mm/yyyy) <asp:TextBox ID="txtfromdate" runat="server" /><asp:Image ID="Image4" runat="server" ImageUrl="~/Images/blank.gif" AlternateText="Calendar" /><ajax:CalendarExtender ID="CalendarExtender4" runat="server" TargetControlID="txtfromdate" PopupButtonID="Image4" Format="dd/MM/yyyy" />
        To (dd/mm/yyyy) <asp:TextBox ID="txttodate" runat="server" /><asp:Image ID="Image1" runat="server" ImageUrl="~/Images/blank.gif" AlternateText="Calendar" /><ajax:CalendarExtender ID="CalendarExtender1" runat="server" TargetControlID="txttodate" PopupButtonID="Image1" Format="dd/MM/yyyy" />
        <asp:ImageButton ID="ibtnsearch" runat="server" AlternateText="Search" ImageUrl="~/Images/blank.gif" OnClick="ibtnsearch_Click" />
        <div id="searchresult" runat="server">
        <asp:GridView ID="grvSubCategory" runat="server" AutoGenerateColumns="false" DataKeyNames="RateId" AllowPaging="true" PageSize="20"
          OnPageIndexChanging="grvSubCategory_PageIndexChanging" OnRowDeleting="grvSubCategory_RowDeleting" OnRowEditing="grvSubCategory_RowEditing"
          OnRowUpdating="grvSubCategory_RowUpdating" OnRowCancelingEdit="grvSubCategory_RowCancelingEdit">
          <Columns>
            <asp:BoundField DataField="MaterialDate" HeaderText="Date" ReadOnly="true" />
            <asp:TemplateField HeaderText="Category">
              <ItemTemplate><asp:Label ID="Label1" runat="server" Text='<%# Eval("MaterialDesc") %>' /></ItemTemplate>
              <EditItemTemplate><asp:DropDownList ID="ddlgridmaincategory" runat="server" DataSource='<%# MainCatList() %>' DataTextField="MaterialDesc" DataValueField="MaterialId"
                AutoPostBack="true" OnSelectedIndexChanged="ddlgridmaincategory_SelectedIndexChanged" /></EditItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField HeaderText="Subcategory">
              <ItemTemplate><asp:Label ID="lblSubCat" runat="server" Text='<%# Eval("SubCatDesc") %>' /></ItemTemplate>
              <EditItemTemplate><asp:DropDownList ID="ddlgridsubcategory" runat="server" DataSource='<%# MainSubCatList(Eval("MaterialId").ToString()) %>' DataTextField="SubCatDesc" DataValueField="MatSubCatId" /></EditItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField HeaderText="Company">
              <ItemTemplate><asp:Label ID="lblcompname" runat="server" Text='<%# Eval("CompanyName") %>' /></ItemTemplate>
              <EditItemTemplate><asp:TextBox ID="txtcompname" runat="server" /></EditItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField HeaderText="Price / City">
              <ItemTemplate><asp:Label ID="lblprice" runat="server" Text='<%# Eval("Price") %>' /> <asp:Label ID="lblcity" runat="server" Text='<%# Eval("City") %>' /></ItemTemplate>
              <EditItemTemplate><asp:TextBox ID="txtprice" runat="server" /> <asp:TextBox ID="txtcity" runat="server" /></EditItemTemplate>
            </asp:TemplateField>
            <asp:CommandField ShowEditButton="true" ShowDeleteButton="true" />
          </Columns>
        </asp:GridView>
        </div>
      </ContentTemplate>
    </ajax:TabPanel>
    <ajax:TabPanel ID="tbpnlRateReport" runat="server" HeaderText="Rate Report">
      <ContentTemplate>
        From <asp:TextBox ID="txtRptFrmDate" runat="server" /><asp:Image ID="Image3" runat="server" ImageUrl="~/Images/blank.gif" AlternateText="Calendar" /><ajax:CalendarExtender ID="CalendarExtender3" runat="server" TargetControlID="txtRptFrmDate" PopupButtonID="Image3" Format="dd MMM yyyy" />
        To <asp:TextBox ID="txtRptToDate" runat="server" /><asp:Image ID="Image5" runat="server" ImageUrl="~/Images/blank.gif" AlternateText="Calendar" /><ajax:CalendarExtender ID="CalendarExtender5" runat="server" TargetControlID="txtRptToDate" PopupButtonID="Image5" Format="dd MMM yyyy" />
        Material <asp:DropDownList ID="ddlMatCat" runat="server" />
        <asp:ImageButton ID="imbtnRateSearc" runat="server" AlternateText="Search" ImageUrl="~/Images/blank.gif" OnClick="imbtnRateSearc_Click" />
        <asp:LinkButton ID="lnkExport" runat="server" Text="Export" OnClick="lnkExport_Click" />
        <asp:Label ID="lblReportHeader" runat="server" />
        <div id="Div1" runat="server"><asp:GridView ID="grvRateReport" runat="server" AllowPaging="true" PageSize="20" OnPageIndexChanging="grvRateReport_PageIndexChanging" /></div>
      </ContentTemplate>
    </ajax:TabPanel>
    <ajax:TabPanel ID="TabPanel1" runat="server" HeaderText="All Rate Report">
      <ContentTemplate>
        From <asp:TextBox ID="txtRateFrom" runat="server" /><asp:Image ID="Image6" runat="server" ImageUrl="~/Images/blank.gif" AlternateText="Calendar" /><ajax:CalendarExtender ID="CalendarExtender6" runat="server" TargetControlID="txtRateFrom" PopupButtonID="Image6" Format="dd MMM yyyy" />
        To <asp:TextBox ID="txtRateTo" runat="server" /><asp:Image ID="Image7" runat="server" ImageUrl="~/Images/blank.gif" AlternateText="Calendar" /><ajax:CalendarExtender ID="CalendarExtender7" runat="server" TargetControlID="txtRateTo" PopupButtonID="Image7" Format="dd MMM yyyy" />
        <asp:ImageButton ID="imgBtnSearch2" runat="server" AlternateText="Search" ImageUrl="~/Images/blank.gif" OnClick="imgBtnSearch2_Click" />
        <asp:LinkButton ID="LinkButton1" runat="server" Text="Export" OnClick="LinkButton1_Click" />
        <asp:Label ID="lblAllRateHeader" runat="server" />
        <div id="Div2" runat="server"><asp:GridView ID="grvAllRate" runat="server" AllowPaging="true" PageSize="20" OnPageIndexChanging="grvAllRate_PageIndexChanging" /></div>
      </ContentTemplate>
    </ajax:TabPanel>
  </ajax:TabContainer>
</asp:Content>
