<%@ Page Language="C#" Inherits="Forward_Buyer_servertime" %>
<%@ Register Assembly="Auction" Namespace="AjaxControlToolkit" TagPrefix="ajax" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Server time</title></head>
<body>
  <form id="form1" runat="server">
    <ajax:ToolkitScriptManager ID="ScriptManager" runat="server" />
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
      <ContentTemplate>
        <asp:Timer ID="UpdateTimer" runat="server" Interval="1000" OnTick="UpdateTimer_Tick" />
        <asp:Label ID="Label1" runat="server" Text="Server time:" /> <asp:Label ID="LblUpdateServerTime" runat="server" />
      </ContentTemplate>
    </asp:UpdatePanel>
    <asp:UpdatePanel ID="UpdatePanel2" runat="server">
      <ContentTemplate>
        <asp:Timer ID="Timer1" runat="server" Interval="30000" OnTick="UpdateTimer1_Tick" />
        <asp:GridView ID="grdMessages" runat="server" AutoGenerateColumns="false" OnRowDataBound="grdMessages_RowDataBound">
          <Columns>
            <asp:BoundField HeaderText="Lot" DataField="AuctionId" />
            <asp:BoundField HeaderText="Auction message" DataField="Message" />
            <asp:BoundField HeaderText="Time" DataField="MsgTime" />
          </Columns>
        </asp:GridView>
      </ContentTemplate>
    </asp:UpdatePanel>
    <asp:UpdatePanel ID="UpdatePanel3" runat="server">
      <ContentTemplate>
        <asp:Timer ID="Timer2" runat="server" Interval="30000" OnTick="UpdateTimer2_Tick" />
        <asp:GridView ID="grvMessages" runat="server" AutoGenerateColumns="false">
          <Columns>
            <asp:BoundField DataField="MsgCnt" HtmlEncode="false" />
            <asp:BoundField HeaderText="Common message" DataField="Message" />
          </Columns>
        </asp:GridView>
      </ContentTemplate>
    </asp:UpdatePanel>
  </form>
</body>
</html>
