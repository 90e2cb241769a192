<%@ Page Language="C#" MasterPageFile="~/MasterPage/AdminMaster.master" Inherits="Forward_Admin_offlineItemsPreview" Title="Offline Items Preview" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
  <h2>Offline Items Preview</h2>
  <asp:GridView ID="gvAuctionDetails" runat="server" AutoGenerateColumns="false" DataKeyNames="AuctionId" AllowPaging="true" PageSize="10"
      OnRowCommand="gvAuctionDetails_RowCommand1" OnPageIndexChanging="gvAuctionDetails_PageIndexChanging"
      OnSelectedIndexChanging="gvAuctionDetails_SelectedIndexChanging" OnSelectedIndexChanged="gvAuctionDetails_SelectedIndexChanged">
    <Columns>
      <asp:TemplateField HeaderText="Auction Id">
        <ItemTemplate><asp:LinkButton ID="lnkAuctionId" runat="server" Text='<%# Eval("AuctionId") %>' CommandName="AuctionID" CommandArgument='<%# Container.DisplayIndex %>' /></ItemTemplate>
      </asp:TemplateField>
      <asp:BoundField DataField="ItemName" HeaderText="Item" />
      <asp:TemplateField HeaderText="Seller">
        <ItemTemplate><asp:Label ID="lblSellerLoginName" runat="server" Text='<%# Eval("IELoginName") %>' /></ItemTemplate>
      </asp:TemplateField>
      <asp:BoundField DataField="StartTime" HeaderText="Start" />
      <asp:BoundField DataField="EndTime" HeaderText="End" />
      <asp:TemplateField HeaderText="Upload">
        <ItemTemplate>
          Additional info <asp:FileUpload ID="fuAdditionalInfo" runat="server" /><br />
          Technical report <asp:FileUpload ID="fuTechnicalReport" runat="server" /><br />
          Photo 1 <asp:FileUpload ID="fuPhoto1" runat="server" /> <asp:TextBox ID="txtDescription1" runat="server" /><br />
          Photo 2 <asp:FileUpload ID="fuPhoto2" runat="server" /> <asp:TextBox ID="txtDescription2" runat="server" /><br />
          Photo 3 <asp:FileUpload ID="fuPhoto3" runat="server" /> <asp:TextBox ID="txtDescription3" runat="server" /><br />
          Photo 4 <asp:FileUpload ID="fuPhoto4" runat="server" /> <asp:TextBox ID="txtDescription4" runat="server" /><br />
          Photo 5 <asp:FileUpload ID="fuPhoto5" runat="server" /> <asp:TextBox ID="txtDescription5" runat="server" /><br />
          <asp:ImageButton ID="ibtnUpload" runat="server" AlternateText="Upload" ImageUrl="~/Images/blank.gif" ToolTip='<%# Container.DisplayIndex %>' OnClick="ibtnUpload_Click" />
        </ItemTemplate>
      </asp:TemplateField>
    </Columns>
  </asp:GridView>
</asp:Content>
