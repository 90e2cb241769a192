<%@ Page Language="C#" Inherits="Forward_Admin_BuyerAuctionkyc" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Buyer auction records</title></head>
<body>
  <form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <h2>RFQ invoice and saving records</h2>
    <table>
      <tr><td>Event</td><td><asp:DropDownList ID="ddleventid" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddleventid_SelectedIndexChanged" />
        <asp:Button ID="btneventsubmit" runat="server" Text="Get RFQs" OnClick="btneventsubmit_Click" /></td></tr>
      <tr><td>RFQ</td><td><asp:DropDownList ID="ddlrfq" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlrfq_SelectedIndexChanged" />
        or RFQ ID <asp:TextBox ID="txtrfq" runat="server" AutoPostBack="true" OnTextChanged="txtrfq_TextChanged" />
        <asp:Button ID="btn_getdetails" runat="server" Text="Get Details" OnClick="btn_getdetails_Click" /></td></tr>
      <tr><td>Buyer</td><td><asp:DropDownList ID="ddlbuyername" runat="server" /></td></tr>
      <tr><td>GST No</td><td><asp:TextBox ID="txtgst" runat="server" /></td></tr>
      <tr><td>Location</td><td><asp:DropDownList ID="ddllocation" runat="server" /></td></tr>
      <tr><td>Central/Local</td><td><asp:DropDownList ID="ddllocalcentral" runat="server" /></td></tr>
      <tr><td>Category</td><td><asp:DropDownList ID="ddlCategory" runat="server" /></td></tr>
      <tr><td>PR No</td><td><asp:TextBox ID="txtprnnu" runat="server" /></td></tr>
      <tr><td>Price Status</td><td><asp:DropDownList ID="ddlpricestatus" runat="server" /></td></tr>
      <tr><td>RA Decision</td><td><asp:DropDownList ID="ddlradecision" runat="server" /></td></tr>
      <tr><td>PO Approval</td><td><asp:TextBox ID="txtpoapproval" runat="server" /></td></tr>
      <tr><td>Status</td><td><asp:DropDownList ID="ddlstatus" runat="server" /></td></tr>
      <tr><td>Quantity</td><td><asp:TextBox ID="txtqty" runat="server" />
        <asp:ImageButton ID="Calculateimg" runat="server" AlternateText="Calculate" ImageUrl="~/Images/blank.gif" OnClick="Calculateimg_Click" /></td></tr>
      <tr><td>Vendor Count</td><td><asp:TextBox ID="txtvender" runat="server" /></td></tr>
      <tr><td>Pre-RA Negotiated Price</td><td><asp:TextBox ID="txtranegoprice" runat="server" /></td></tr>
      <tr><td>Post RA</td><td><asp:TextBox ID="txtpostra" runat="server" /></td></tr>
      <tr><td>Saving %</td><td><asp:TextBox ID="txtpercentage" runat="server" /></td></tr>
      <tr><td>Zenleno Charges</td><td><asp:TextBox ID="txtsynisecharges" runat="server" /></td></tr>
      <tr><td>Zenleno Invoice</td><td><asp:TextBox ID="txtinvoice" runat="server" /></td></tr>
      <tr><td>LPP</td><td><asp:TextBox ID="txtllp" runat="server" /></td></tr>
      <tr><td>SBP</td><td><asp:TextBox ID="txtsbp" runat="server" /></td></tr>
      <tr><td>Tenure</td><td><asp:TextBox ID="txttenure" runat="server" /></td></tr>
      <tr><td>Month</td><td><asp:DropDownList ID="ddlmonth" runat="server"><asp:ListItem Value="0">--Select--</asp:ListItem><asp:ListItem Value="1">January</asp:ListItem><asp:ListItem Value="2">February</asp:ListItem><asp:ListItem Value="3">March</asp:ListItem><asp:ListItem Value="4">April</asp:ListItem><asp:ListItem Value="5">May</asp:ListItem><asp:ListItem Value="6">June</asp:ListItem><asp:ListItem Value="7">July</asp:ListItem><asp:ListItem Value="8">August</asp:ListItem><asp:ListItem Value="9">September</asp:ListItem><asp:ListItem Value="10">October</asp:ListItem><asp:ListItem Value="11">November</asp:ListItem><asp:ListItem Value="12">December</asp:ListItem></asp:DropDownList></td></tr>
      <tr><td>Year</td><td><asp:DropDownList ID="ddlyear" runat="server"><asp:ListItem Value="0">--Select--</asp:ListItem><asp:ListItem>2025</asp:ListItem><asp:ListItem>2026</asp:ListItem><asp:ListItem>2027</asp:ListItem><asp:ListItem>2028</asp:ListItem><asp:ListItem>2029</asp:ListItem><asp:ListItem>2030</asp:ListItem><asp:ListItem>2031</asp:ListItem></asp:DropDownList></td></tr>
      <tr><td>Remark</td><td><asp:TextBox ID="txtrmk" runat="server" TextMode="MultiLine" /></td></tr>
    </table>
    <asp:Button ID="btnSubmit" runat="server" Text="Save" OnClick="btnSubmit_Click" />
    <asp:Button ID="btnDelete" runat="server" Text="Clear" OnClick="btnDelete_Click" />
    <p>Excel (Sheet1): <asp:FileUpload ID="fileUploadExcel" runat="server" /> <asp:Button ID="upload" runat="server" Text="Upload" OnClick="upload_Click" /></p>
    <p>RFQ ID <asp:TextBox ID="txtsearchrfqid" runat="server" /> <asp:Button ID="btnserachrfqid" runat="server" Text="Search" OnClick="btnserachrfqid_Click" />
      <asp:Button ID="btnExport" runat="server" Text="Export" OnClick="btnExport_Click" />
      <asp:Button ID="btnallexport" runat="server" Text="Export All" OnClick="btnallexport_Click" /></p>
    <asp:GridView ID="grvrfqdata" runat="server" AutoGenerateColumns="false" DataKeyNames="srno" AllowPaging="true" PageSize="10"
      OnRowEditing="grvrfqdata_RowEditing" OnRowUpdating="grvrfqdata_RowUpdating" OnRowCancelingEdit="grvrfqdata_RowCancelingEdit"
      OnRowDeleting="grvrfqdata_RowDeleting" OnPageIndexChanging="grvrfqdata_PageIndexChanging" OnRowDataBound="grvrfqdata_RowDataBound">
      <Columns>
        <asp:CommandField ButtonType="Button" ShowEditButton="true" ShowDeleteButton="true" />
        <asp:BoundField DataField="rfqid" HeaderText="RFQ ID" ReadOnly="true" />
        <asp:TemplateField HeaderText="Buyer"><ItemTemplate><%# GetBuyerName(Eval("buyerid")) %></ItemTemplate><EditItemTemplate><asp:DropDownList ID="ddlBuyerId" runat="server" /></EditItemTemplate></asp:TemplateField>
        <asp:TemplateField HeaderText="GST No"><ItemTemplate><%# Eval("gstno") %></ItemTemplate><EditItemTemplate><asp:TextBox ID="txtGstNo" runat="server" Text='<%# Bind("gstno") %>' /></EditItemTemplate></asp:TemplateField>
        <asp:TemplateField HeaderText="Location"><ItemTemplate><%# Eval("location") %></ItemTemplate><EditItemTemplate><asp:DropDownList ID="ddllocations" runat="server" /></EditItemTemplate></asp:TemplateField>
        <asp:TemplateField HeaderText="Central/Local"><ItemTemplate><%# Eval("centrallocal") %></ItemTemplate><EditItemTemplate><asp:DropDownList ID="ddlcentrallocal" runat="server" /></EditItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="Category"><ItemTemplate><asp:Label ID="lblCategoryName" runat="server" /></ItemTemplate><EditItemTemplate><asp:DropDownList ID="ddlcatgory" runat="server" /></EditItemTemplate></asp:TemplateField>
        <asp:TemplateField HeaderText="PR No"><ItemTemplate><%# Eval("prno") %></ItemTemplate><EditItemTemplate><asp:TextBox ID="txtPrNo" runat="server" Text='<%# Bind("prno") %>' /></EditItemTemplate></asp:TemplateField>
        <asp:TemplateField HeaderText="Price Status"><ItemTemplate><%# Eval("pricestatus") %></ItemTemplate><EditItemTemplate><asp:DropDownList ID="ddlPriceStatus" runat="server" /></EditItemTemplate></asp:TemplateField>
        <asp:TemplateField HeaderText="Pre-RA Negotiated"><ItemTemplate><%# Eval("preranegoprice") %></ItemTemplate><EditItemTemplate><asp:TextBox ID="txtPreRenego" runat="server" Text='<%# Bind("preranegoprice") %>' /></EditItemTemplate></asp:TemplateField>
        <asp:TemplateField HeaderText="Post RA"><ItemTemplate><%# Eval("postra") %></ItemTemplate><EditItemTemplate><asp:TextBox ID="txtpostra12" runat="server" Text='<%# Bind("postra") %>' /></EditItemTemplate></asp:TemplateField>
        <asp:TemplateField HeaderText="Saving %"><ItemTemplate><%# Eval("percentage") %></ItemTemplate><EditItemTemplate><asp:TextBox ID="txtpercentage1" runat="server" Text='<%# Bind("percentage") %>' /></EditItemTemplate></asp:TemplateField>
        <asp:TemplateField HeaderText="RA Decision"><ItemTemplate><%# Eval("radecision") %></ItemTemplate><EditItemTemplate><asp:DropDownList ID="ddlRaDecision" runat="server" /></EditItemTemplate></asp:TemplateField>
        <asp:TemplateField HeaderText="Zenleno Charges"><ItemTemplate><%# Eval("synisecharges") %></ItemTemplate><EditItemTemplate><asp:TextBox ID="txtZenleno" runat="server" Text='<%# Bind("synisecharges") %>' /></EditItemTemplate></asp:TemplateField>
        <asp:TemplateField HeaderText="Zenleno Invoice"><ItemTemplate><%# Eval("invoicenno") %></ItemTemplate><EditItemTemplate><asp:TextBox ID="txtinvoices1" runat="server" Text='<%# Bind("invoicenno") %>' /></EditItemTemplate></asp:TemplateField>
        <asp:TemplateField HeaderText="PO Approval"><ItemTemplate><%# Eval("poapproval") %></ItemTemplate><EditItemTemplate><asp:TextBox ID="txtPOApproval" runat="server" Text='<%# Bind("poapproval") %>' /></EditItemTemplate></asp:TemplateField>
        <asp:TemplateField HeaderText="Status"><ItemTemplate><%# Eval("status") %></ItemTemplate><EditItemTemplate><asp:DropDownList ID="ddlGridStatus" runat="server"><asp:ListItem Value="">--Select--</asp:ListItem><asp:ListItem>WIP</asp:ListItem><asp:ListItem>DONE</asp:ListItem></asp:DropDownList></EditItemTemplate></asp:TemplateField>
        <asp:TemplateField HeaderText="Quantity"><ItemTemplate><%# Eval("qty") %></ItemTemplate><EditItemTemplate><asp:TextBox ID="txtGridQty" runat="server" Text='<%# Bind("qty") %>' /></EditItemTemplate></asp:TemplateField>
        <asp:TemplateField HeaderText="Vendors"><ItemTemplate><%# Eval("vendorcnt") %></ItemTemplate><EditItemTemplate><asp:TextBox ID="txtvendorCount" runat="server" Text='<%# Bind("vendorcnt") %>' /></EditItemTemplate></asp:TemplateField>
        <asp:TemplateField HeaderText="LPP"><ItemTemplate><%# Eval("lpp") %></ItemTemplate><EditItemTemplate><asp:TextBox ID="txtllp1" runat="server" Text='<%# Bind("lpp") %>' /></EditItemTemplate></asp:TemplateField>
        <asp:TemplateField HeaderText="SBP"><ItemTemplate><%# Eval("sbp") %></ItemTemplate><EditItemTemplate><asp:TextBox ID="txtsbp1" runat="server" Text='<%# Bind("sbp") %>' /></EditItemTemplate></asp:TemplateField>
        <asp:TemplateField HeaderText="Tenure"><ItemTemplate><%# Eval("tenure") %></ItemTemplate><EditItemTemplate><asp:TextBox ID="txttenure1" runat="server" Text='<%# Bind("tenure") %>' /></EditItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="Month"><ItemTemplate><%# GetMonthName(Eval("monthid")) %></ItemTemplate><EditItemTemplate><asp:DropDownList ID="ddlmonth" runat="server" /></EditItemTemplate></asp:TemplateField>
        <asp:TemplateField HeaderText="Year"><ItemTemplate><%# Eval("yearid") %></ItemTemplate><EditItemTemplate><asp:DropDownList ID="ddlYear" runat="server" /></EditItemTemplate></asp:TemplateField>
        <asp:TemplateField HeaderText="Remark"><ItemTemplate><%# Eval("remarks") %></ItemTemplate><EditItemTemplate><asp:TextBox ID="txtremark1" runat="server" Text='<%# Bind("remarks") %>' /></EditItemTemplate></asp:TemplateField>
      </Columns>
    </asp:GridView>
  </form>
</body>
</html>
