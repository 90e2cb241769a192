<%@ Control Language="C#" Inherits="UserControls_InlineError" %>
<%@ Register Assembly="Auction" Namespace="Zenleno.Library.Control" TagPrefix="zl" %>
<asp:Panel ID="divInlineError" runat="server">
  <zl:CustomValidationSummary ID="customValSummary" runat="server" />
</asp:Panel>
