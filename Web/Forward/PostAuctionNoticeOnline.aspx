<%@ Page Language="C#" MasterPageFile="~/MasterPage/AdminMaster.master" Inherits="ASP.Forward_PostAuctionNoticeOnline" Title="Post Auction Notice Online" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
  <asp:ScriptManager ID="ScriptManager1" runat="server" />
  <script type="text/javascript">
    function ChildClick(box, headerId) { if (!box.checked) document.getElementById(headerId).checked = false; }
    function HeaderClick(header) {
      var boxes = document.querySelectorAll("input[id$='chkPostOnline']");
      for (var i = 0; i < boxes.length; i++) boxes[i].checked = header.checked;
    }
  </script>
  <h2>Post Auction Notice Online</h2>
  <table>
    <tr id="trheader2" runat="server" visible="false"><td>No auction is waiting to go online.</td></tr>
  </table>
  <asp:GridView ID="gvPostAuctionOnline" runat="server" AutoGenerateColumns="false" DataKeyNames="AuctionId"
      OnRowCreated="gvPostAuctionOnline_RowCreated" OnRowDataBound="gvPostAuctionOnline_RowDataBound" OnDataBound="gvPostAuctionOnline_DataBound"
      OnRowCommand="gvPostAuctionOnline_RowCommand" OnSelectedIndexChanged="gvPostAuctionOnline_SelectedIndexChanged">
    <Columns>
      <asp:BoundField DataField="AuctionId" HeaderText="Auction Id" />
      <asp:BoundField DataField="ItemName" HeaderText="Item" />
      <asp:BoundField DataField="IELoginName" HeaderText="Seller" />
      <asp:BoundField DataField="Location" HeaderText="Location" />
      <asp:BoundField DataField="StartTime" HeaderText="Start" />
      <asp:BoundField DataField="EndTime" HeaderText="End" />
      <asp:TemplateField HeaderText="Files">
        <ItemTemplate>
          <asp:LinkButton ID="lnkViewPhoto" runat="server" Text="View photo" Visible="false" OnClick="lnkViewPhoto_Click" />
          <asp:LinkButton ID="lnkAdditionalFiles" runat="server" Text="Additional files" Visible="false" OnClick="lnkAdditionalFiles_Click" />
          <asp:LinkButton ID="lnkTechnicalReport" runat="server" Text="Technical report" Visible="false" OnClick="lnkTechnicalReport_Click" />
          <asp:Label ID="lblnotAvailable" runat="server" Text="Not available" Visible="false" />
        </ItemTemplate>
      </asp:TemplateField>
      <asp:BoundField DataField="Expr1" HeaderText="Contract" />
      <asp:TemplateField HeaderText="Seller contact">
        <ItemTemplate><asp:LinkButton ID="lnkContactSeller" runat="server" Text="Contact Seller" CommandName="Contact Seller" CommandArgument='<%# Container.DisplayIndex %>' /></ItemTemplate>
      </asp:TemplateField>
      <asp:TemplateField>
        <HeaderTemplate><asp:CheckBox ID="chkBxHeader" runat="server" onclick="HeaderClick(this)" /> Post</HeaderTemplate>
        <ItemTemplate><asp:CheckBox ID="chkPostOnline" runat="server" /></ItemTemplate>
      </asp:TemplateField>
    </Columns>
  </asp:GridView>
  <asp:ImageButton ID="btnPostOnline" runat="server" AlternateText="Post Online" ImageUrl="~/Images/blank.gif" OnClick="btnPostOnline_Click" />
  <asp:ImageButton ID="ImgBack" runat="server" AlternateText="Back" ImageUrl="~/Images/blank.gif" OnClick="ImgBack_Click" />
  <asp:Panel ID="pnlsendMail" runat="server" Style="display:none" OnLoad="pnlsendMail_Load">
    <asp:Image ID="imgClose" runat="server" AlternateText="Close" ImageUrl="~/Images/blank.gif" />
    <asp:Label ID="lblemail" runat="server" />
    Subject <asp:TextBox ID="txtSubject" runat="server" />
    Message <asp:TextBox ID="txtMessage" runat="server" TextMode="MultiLine" />
    <asp:Button ID="btnEmail" runat="server" Text="Send" />
    <asp:Button ID="btnshow" runat="server" Text="Show" OnClick="btnshow_Click" />
  </asp:Panel>
</asp:Content>
