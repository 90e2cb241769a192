<%@ Page Language="C#" MasterPageFile="~/MasterPage/AdminMaster.master" Inherits="Forward_Admin_L1Report" Title="L1 Report" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
  <h2>L1 Report</h2>
  <asp:LinkButton ID="cmdExporttoword" runat="server" Text="Export to Word" OnClick="cmdExporttoword_Click" />
  <h3>Lot-wise L1 Summary</h3>
  <asp:GridView ID="gvBidlotSummary" runat="server" AutoGenerateColumns="true" OnRowDataBound="gvBidlotSummary_RowDataBound" />
  <asp:GridView ID="gridbidder" runat="server" AutoGenerateColumns="false" DataKeyNames="AuctionId" ShowHeader="false" OnRowDataBound="gridbidder_OnRowDataBound">
    <Columns>
      <asp:TemplateField>
        <ItemTemplate>
          <asp:GridView ID="gridbidderbid" runat="server" AutoGenerateColumns="true" OnRowDataBound="gridbidderbid_RowDataBound" />
        </ItemTemplate>
      </asp:TemplateField>
    </Columns>
  </asp:GridView>
</asp:Content>
