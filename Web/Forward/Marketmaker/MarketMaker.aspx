<%@ Page Language="C#" MasterPageFile="~/MasterPage/MarketMakerMaster.master" Inherits="Forward_Marketmaker_MarketMaker" Title="MIS Report" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <h2>MIS Report</h2>
    <table>
      <tr><td>Month</td><td><asp:CheckBoxList ID="chkMonths" runat="server" AutoPostBack="true" OnSelectedIndexChanged="chkMonths_SelectedIndexChanged" RepeatDirection="Horizontal" /></td></tr>
      <tr><td>Year</td><td><asp:CheckBoxList ID="lstYears" runat="server" RepeatDirection="Horizontal" /></td></tr>
      <tr><td>Buyer</td><td><asp:DropDownList ID="ddlBuyerName" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlBuyerName_SelectedIndexChanged" /></td></tr>
      <tr><td>Location</td><td><asp:CheckBoxList ID="lstLocations" runat="server" AutoPostBack="true" OnSelectedIndexChanged="lstLocations_SelectedIndexChanged" RepeatDirection="Horizontal" /></td></tr>
      <tr><td>Category</td><td><asp:CheckBoxList ID="lstCategories" runat="server" AutoPostBack="true" OnSelectedIndexChanged="lstCategories_SelectedIndexChanged" RepeatDirection="Horizontal" /></td></tr>
    </table>
    <asp:Button ID="btnSubmit" runat="server" Text="Submit" OnClick="btnSubmit_Click" />
    <asp:Button ID="btnclearfilter" runat="server" Text="Clear Filter" OnClick="btnclearfilter_Click" />
    <asp:Button ID="btnDownload" runat="server" Text="Download" OnClick="btnDownload_Click" />
    <table>
      <tr><td>Pre-RA Value</td><td><asp:Label ID="lblnuprera" runat="server" /></td></tr>
      <tr><td>Post-RA Value</td><td><asp:Label ID="lblnupostra" runat="server" /></td></tr>
      <tr><td>Total Saving</td><td><asp:Label ID="lbltotalsaving" runat="server" /></td></tr>
      <tr><td>Total Auctions</td><td><asp:Label ID="lbltotalauction" runat="server" /></td></tr>
      <tr><td>Successful</td><td><asp:Label ID="lbltotalsuccess" runat="server" /></td></tr>
      <tr><td>Unsuccessful</td><td><asp:Label ID="lbltotalunsuccess" runat="server" /></td></tr>
    </table>
    <asp:GridView ID="gvPOReport" runat="server" OnRowDataBound="gvPOReport_RowDataBound" OnRowCreated="gvPOReport_RowCreated" />
</asp:Content>
