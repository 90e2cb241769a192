<%@ Page Language="C#" Inherits="Forward_Supplier_AuctionItemUpload" %>
<%@ Register Assembly="Auction" Namespace="AjaxControlToolkit" TagPrefix="cc1" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Upload Auction Lots</title></head>
<body>
  <form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <h2>Upload Auction Lots</h2>
    <table>
      <tr><td>RFQ Description</td><td><asp:TextBox ID="txtrfqdescription" runat="server" TextMode="MultiLine" Rows="2" Columns="50" /></td></tr>
      <tr><td>Category</td><td><asp:DropDownList ID="ddlMainCategory" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlMainCategory_SelectedIndexChanged" /></td></tr>
      <tr><td>Auction Type</td><td><asp:RadioButtonList ID="rblAuctionType" runat="server" AutoPostBack="true" OnSelectedIndexChanged="rblAuctionType_SelectedIndexChanged" /></td></tr>
      <tr><td>Currency</td><td><asp:DropDownList ID="DdlCurrency" runat="server" /></td></tr>
      <tr><td>Item Name</td><td><asp:TextBox ID="txtItemName" runat="server" /></td></tr>
      <tr><td>Use of Item</td><td><asp:TextBox ID="txtItemUse" runat="server" /></td></tr>
      <tr><td>Item Description</td><td><asp:TextBox ID="txtItemDesc" runat="server" TextMode="MultiLine" Rows="3" Columns="50" /></td></tr>
      <tr><td>Additional Information</td><td><asp:RadioButtonList ID="rdbRequiredNotRequired" runat="server" RepeatDirection="Horizontal"><asp:ListItem>Yes</asp:ListItem><asp:ListItem Selected="True">No</asp:ListItem></asp:RadioButtonList></td></tr>
      <tr id="trdoc" runat="server"><td>Documents required from bidders</td><td><asp:CheckBox ID="chkInstruction" runat="server" Text="Instruction Manual" /></td></tr>
      <tr id="trdoc1" runat="server"><td></td><td><asp:CheckBox ID="chkMaintenanceManual" runat="server" Text="Maintenance Manual" /></td></tr>
      <tr id="trdoc2" runat="server"><td></td><td><asp:CheckBox ID="chkServiceMaintenanceHistory" runat="server" Text="Service / Maintenance History" /></td></tr>
      <tr id="trdoc3" runat="server"><td>Other documents</td><td><asp:CheckBox ID="chkDocument1" runat="server" /> <asp:TextBox ID="txtDocument1" runat="server" /> <asp:CheckBox ID="chkDocument2" runat="server" /> <asp:TextBox ID="txtDocument2" runat="server" /> <asp:CheckBox ID="chkDocument3" runat="server" /> <asp:TextBox ID="txtDocument3" runat="server" /></td></tr>
      <tr><td>Manufacturer</td><td><asp:TextBox ID="txtManufacture" runat="server" /></td></tr>
      <tr><td>Model Number</td><td><asp:TextBox ID="txtModalNumber" runat="server" /></td></tr>
      <tr><td>Year of Manufacture</td><td><asp:TextBox ID="txtYearofManufacture" runat="server" /></td></tr>
      <tr><td>HS Code</td><td><asp:TextBox ID="txtHS1" runat="server" Columns="4" /><asp:TextBox ID="txtHS2" runat="server" Columns="4" /><asp:TextBox ID="txtHS3" runat="server" Columns="4" /></td></tr>
      <tr><td>UNSPSC Code</td><td><asp:TextBox ID="txtUNSPSC1" runat="server" Columns="2" /><asp:TextBox ID="txtUNSPSC2" runat="server" Columns="2" /><asp:TextBox ID="txtUNSPSC3" runat="server" Columns="2" /><asp:TextBox ID="txtUNSPSC4" runat="server" Columns="2" /></td></tr>
      <tr><td>Photographs</td><td><asp:RadioButtonList ID="rdPhotograph" runat="server" RepeatDirection="Horizontal"><asp:ListItem>Yes</asp:ListItem><asp:ListItem Selected="True">No</asp:ListItem></asp:RadioButtonList></td></tr>
      <tr><td>Warranty / Guarantee</td><td><asp:TextBox ID="txtWarrantyGuarantee" runat="server" /></td></tr>
      <tr><td>Location</td><td><asp:TextBox ID="txtLocation" runat="server" /></td></tr>
      <tr><td>Quantity</td><td><asp:TextBox ID="txtQuantity" runat="server" /></td></tr>
      <tr><td>Unit of Measurement</td><td><asp:TextBox ID="txtUnitOfMeasurement" runat="server" /></td></tr>
      <tr><td>Brand</td><td><asp:TextBox ID="Txtbrand" runat="server" /></td></tr>
      <tr><td>Present Condition</td><td><asp:DropDownList ID="ddlPresentCondition" runat="server" /></td></tr>
      <tr><td>Samples (buyers chargeable basis)</td><td><asp:RadioButtonList ID="rbBuyersChargeableBasis" runat="server" RepeatDirection="Horizontal"><asp:ListItem>Yes</asp:ListItem><asp:ListItem Selected="True">No</asp:ListItem></asp:RadioButtonList></td></tr>
      <tr><td>Onsite Inspection</td><td><asp:RadioButtonList ID="rbOnsiteInspection" runat="server" RepeatDirection="Horizontal"><asp:ListItem>Yes</asp:ListItem><asp:ListItem Selected="True">No</asp:ListItem></asp:RadioButtonList> Preferred date/time <asp:TextBox ID="txtPreferredDateTime" runat="server" /></td></tr>
      <tr><td>Clear Title</td><td><asp:RadioButtonList ID="rbClearTitle" runat="server" RepeatDirection="Horizontal"><asp:ListItem>Yes</asp:ListItem><asp:ListItem Selected="True">No</asp:ListItem></asp:RadioButtonList> <asp:TextBox ID="txtClearTitleDetails" runat="server" /></td></tr>
      <tr><td>Valuation</td><td><asp:RadioButtonList ID="rbValuation" runat="server" RepeatDirection="Horizontal"><asp:ListItem>Yes</asp:ListItem><asp:ListItem Selected="True">No</asp:ListItem></asp:RadioButtonList> Date <asp:TextBox ID="txtDateOfValuation" runat="server" /><asp:Image ID="Image4" runat="server" ImageUrl="~/Images/blank.gif" AlternateText="Calendar" /> Agency <asp:TextBox ID="txtValuationAgency" runat="server" /> <asp:CheckBox ID="chkValuation" runat="server" Text="Valuation through partners" /><asp:Image ID="Image5" runat="server" ImageUrl="~/Images/blank.gif" AlternateText="Calendar" /></td></tr>
      <tr><td>Tentative Date of Auction (dd/mm/yyyy)</td><td><asp:TextBox ID="txtTentativeDate" runat="server" /><asp:Image ID="Image6" runat="server" ImageUrl="~/Images/blank.gif" AlternateText="Calendar" /><cc1:CalendarExtender ID="CalendarExtender6" runat="server" TargetControlID="txtTentativeDate" Format="dd/MM/yyyy" PopupButtonID="Image6" /></td></tr>
      <tr><td>Tentative Time of Auction</td><td><asp:DropDownList ID="ddlHours" runat="server"><asp:ListItem>Hours</asp:ListItem><asp:ListItem>01</asp:ListItem><asp:ListItem>02</asp:ListItem><asp:ListItem>03</asp:ListItem><asp:ListItem>04</asp:ListItem><asp:ListItem>05</asp:ListItem><asp:ListItem>06</asp:ListItem><asp:ListItem>07</asp:ListItem><asp:ListItem>08</asp:ListItem><asp:ListItem>09</asp:ListItem><asp:ListItem>10</asp:ListItem><asp:ListItem>11</asp:ListItem><asp:ListItem>12</asp:ListItem></asp:DropDownList><asp:DropDownList ID="ddlMin" runat="server"><asp:ListItem>Min</asp:ListItem><asp:ListItem>00</asp:ListItem><asp:ListItem>05</asp:ListItem><asp:ListItem>10</asp:ListItem><asp:ListItem>15</asp:ListItem><asp:ListItem>20</asp:ListItem><asp:ListItem>25</asp:ListItem><asp:ListItem>30</asp:ListItem><asp:ListItem>35</asp:ListItem><asp:ListItem>40</asp:ListItem><asp:ListItem>45</asp:ListItem><asp:ListItem>50</asp:ListItem><asp:ListItem>55</asp:ListItem></asp:DropDownList><asp:DropDownList ID="ddlAmPm" runat="server"><asp:ListItem>AM</asp:ListItem><asp:ListItem>PM</asp:ListItem></asp:DropDownList></td></tr>
      <tr><td>Auction Duration</td><td><asp:DropDownList ID="DropDownList1" runat="server"><asp:ListItem>Hours</asp:ListItem><asp:ListItem>00</asp:ListItem><asp:ListItem>01</asp:ListItem><asp:ListItem>02</asp:ListItem><asp:ListItem>03</asp:ListItem><asp:ListItem>04</asp:ListItem><asp:ListItem>05</asp:ListItem><asp:ListItem>06</asp:ListItem><asp:ListItem>07</asp:ListItem><asp:ListItem>08</asp:ListItem><asp:ListItem>09</asp:ListItem><asp:ListItem>10</asp:ListItem><asp:ListItem>11</asp:ListItem><asp:ListItem>12</asp:ListItem><asp:ListItem>13</asp:ListItem><asp:ListItem>14</asp:ListItem><asp:ListItem>15</asp:ListItem><asp:ListItem>16</asp:ListItem><asp:ListItem>17</asp:ListItem><asp:ListItem>18</asp:ListItem><asp:ListItem>19</asp:ListItem><asp:ListItem>20</asp:ListItem><asp:ListItem>21</asp:ListItem><asp:ListItem>22</asp:ListItem><asp:ListItem>23</asp:ListItem></asp:DropDownList><asp:DropDownList ID="DropDownList2" runat="server"><asp:ListItem>Min</asp:ListItem><asp:ListItem>00</asp:ListItem><asp:ListItem>05</asp:ListItem><asp:ListItem>10</asp:ListItem><asp:ListItem>15</asp:ListItem><asp:ListItem>20</asp:ListItem><asp:ListItem>25</asp:ListItem><asp:ListItem>30</asp:ListItem><asp:ListItem>35</asp:ListItem><asp:ListItem>40</asp:ListItem><asp:ListItem>45</asp:ListItem><asp:ListItem>50</asp:ListItem><asp:ListItem>55</asp:ListItem></asp:DropDownList></td></tr>
      <tr><td>Time between lots (minutes)</td><td><asp:TextBox ID="TxtTimeDist" runat="server" Text="0" /></td></tr>
      <tr id="R4" runat="server"><td>Reserve Price</td><td><asp:TextBox ID="txtReservePrice" runat="server" /><asp:DropDownList ID="ddlReservePrice" runat="server"><asp:ListItem>Amount</asp:ListItem><asp:ListItem>%</asp:ListItem></asp:DropDownList></td></tr>
      <tr id="R5" runat="server"><td>Opening Price</td><td><asp:TextBox ID="txtOpeningPrice" runat="server" /><asp:DropDownList ID="ddlOpeningPrice" runat="server"><asp:ListItem>Amount</asp:ListItem><asp:ListItem>%</asp:ListItem></asp:DropDownList></td></tr>
      <tr id="R6" runat="server"><td>Minimum Bid Increment</td><td><asp:TextBox ID="txtMinimumBidIncrement" runat="server" /><asp:DropDownList ID="ddlMinimumBidIncrement" runat="server"><asp:ListItem>Amount</asp:ListItem><asp:ListItem>%</asp:ListItem></asp:DropDownList></td></tr>
      <tr id="R1" runat="server" visible="false"><td>Opening Price (Dutch / Japanese)</td><td><asp:TextBox ID="txtOpeningPriceForDutch" runat="server" Text="0" /><asp:DropDownList ID="ddlOpeningPricefordutch" runat="server"><asp:ListItem>Amount</asp:ListItem><asp:ListItem>%</asp:ListItem></asp:DropDownList></td></tr>
      <tr id="R2" runat="server" visible="false"><td>Reserve Price (Dutch / Japanese)</td><td><asp:TextBox ID="txtReservePriceforDutch" runat="server" Text="0" /><asp:DropDownList ID="ddlReservePriceForDutch" runat="server"><asp:ListItem>Amount</asp:ListItem><asp:ListItem>%</asp:ListItem></asp:DropDownList></td></tr>
      <tr id="R3" runat="server" visible="false"><td>Minimum Bid Decrement (Dutch / Japanese)</td><td><asp:TextBox ID="txtMinimumBidDecrementForDutch" runat="server" Text="0" /><asp:DropDownList ID="ddlMinimumBidDecrementforDutch" runat="server"><asp:ListItem>Amount</asp:ListItem><asp:ListItem>%</asp:ListItem></asp:DropDownList></td></tr>
      <tr id="R7" runat="server" visible="false"><td>Best On</td><td><asp:TextBox ID="TxtBestOn" runat="server" /></td></tr>
      <tr><td>Payment Terms</td><td><asp:TextBox ID="txtPaymentTerms" runat="server" TextMode="MultiLine" Rows="2" Columns="50" /></td></tr>
      <tr><td>Any Other</td><td><asp:TextBox ID="txtAnyOther1" runat="server" /> % <asp:TextBox ID="txtAnyOther2" runat="server" /></td></tr>
      <tr><td>Transportation / Shipping</td><td><asp:TextBox ID="txtTransportation" runat="server" /></td></tr>
      <tr><td>Insurance Required</td><td><asp:TextBox ID="txtInsuranceRequired" runat="server" /></td></tr>
      <tr><td>Additional Comments</td><td><asp:TextBox ID="txtAdditionalComments" runat="server" /></td></tr>
      <tr><td>Approx. Standard Packing</td><td><asp:TextBox ID="txtStandardPackingAmount" runat="server" /></td></tr>
      <tr><td>Approx. Export Packing</td><td><asp:TextBox ID="txtExportWorthy" runat="server" /></td></tr>
      <tr><td>Search Keywords</td><td><asp:TextBox ID="txtSearchKeywords" runat="server" /></td></tr>
      <tr><td>SD Payment Date</td><td><asp:TextBox ID="txtSDpayment" runat="server" /><asp:Image ID="Image1" runat="server" ImageUrl="~/Images/blank.gif" AlternateText="Calendar" /><cc1:CalendarExtender ID="CalendarExtender4" runat="server" TargetControlID="txtSDpayment" Format="dd/MM/yyyy" PopupButtonID="Image1" /></td></tr>
      <tr><td>Buyer Registration Cut-off</td><td><asp:TextBox ID="txtBuyerRegistration" runat="server" /><asp:Image ID="Image2" runat="server" ImageUrl="~/Images/blank.gif" AlternateText="Calendar" /><cc1:CalendarExtender ID="CalendarExtender5" runat="server" TargetControlID="txtBuyerRegistration" Format="dd/MM/yyyy" PopupButtonID="Image2" /></td></tr>
      <tr><td>Auction Forum Cut-off</td><td><asp:TextBox ID="txtAuctionForum" runat="server" /><asp:Image ID="Image3" runat="server" ImageUrl="~/Images/blank.gif" AlternateText="Calendar" /></td></tr>
    </table>
    <h3>Taxes</h3>
    <table id="myNewTable" runat="server">
      <tr><td>GST</td><td><asp:DropDownList ID="ddlGST" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlGST_SelectedIndexChanged"><asp:ListItem>Not Applicable</asp:ListItem><asp:ListItem>Applicable</asp:ListItem><asp:ListItem>Specific</asp:ListItem></asp:DropDownList> <asp:TextBox ID="TxtGST" runat="server" Visible="false" /></td></tr>
      <tr><td>CGST</td><td><asp:DropDownList ID="ddlCGST" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlCGST_SelectedIndexChanged"><asp:ListItem>Not Applicable</asp:ListItem><asp:ListItem>Applicable</asp:ListItem><asp:ListItem>Specific</asp:ListItem></asp:DropDownList> <asp:TextBox ID="txtCGST" runat="server" Visible="false" /></td></tr>
      <tr><td>SGST</td><td><asp:DropDownList ID="ddlSGST" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlSGST_SelectedIndexChanged"><asp:ListItem>Not Applicable</asp:ListItem><asp:ListItem>Applicable</asp:ListItem><asp:ListItem>Specific</asp:ListItem></asp:DropDownList> <asp:TextBox ID="txtSGST" runat="server" Visible="false" /></td></tr>
      <tr><td>IGST</td><td><asp:DropDownList ID="ddlIGST" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlIGST_SelectedIndexChanged"><asp:ListItem>Not Applicable</asp:ListItem><asp:ListItem>Applicable</asp:ListItem><asp:ListItem>Specific</asp:ListItem></asp:DropDownList> <asp:TextBox ID="txtIGST" runat="server" Visible="false" /></td></tr>
    </table>
    <table>
      <tr id="trLots" runat="server"><td>Additional lots with these details</td><td><asp:TextBox ID="txtLots" runat="server" /></td></tr>
    </table>
    <asp:Button ID="btnPreview" runat="server" Text="Preview" OnClick="btnPreview_Click" />
    <asp:Button ID="btnSubmit" runat="server" Text="Submit" OnClick="btnSubmit_Click" />
    <asp:Button ID="btnBack" runat="server" Text="Back" OnClick="btnBack_Click" />
  </form>
</body>
</html>
