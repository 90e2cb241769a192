public partial class Forward_Admin_ConsolidatedReportSelvaro
{
    protected global::System.Web.UI.WebControls.GridView Gridmessage;
    protected global::System.Web.UI.WebControls.GridView grdl1summary;
    protected global::System.Web.UI.WebControls.GridView grdparticipant;
    protected global::System.Web.UI.WebControls.GridView gvBidlotSummary;
    protected global::System.Web.UI.WebControls.Label lblAuctionId;
    protected global::System.Web.UI.WebControls.Label lblAuctionStartDate;
    protected global::System.Web.UI.WebControls.Label lblAuctionendDate;
    protected global::System.Web.UI.WebControls.Label lblDescription;
    protected global::System.Web.UI.WebControls.Label lblbidderbidded;
    protected global::System.Web.UI.WebControls.Label lblbidderparticpated;
    protected global::System.Web.UI.WebControls.Label lbleventdesc;
    protected global::System.Web.UI.WebControls.Label lbleventid;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl wordExportServer;
}
