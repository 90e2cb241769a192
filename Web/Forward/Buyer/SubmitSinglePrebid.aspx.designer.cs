public partial class Forward_Buyer_SubmitSinglePrebid
{
    protected global::System.Web.UI.WebControls.Button btnsubmit;
    protected global::System.Web.UI.WebControls.Button btnclear;
    protected global::System.Web.UI.WebControls.TextBox txtprebid;
    protected global::System.Web.UI.WebControls.Label lbleventID;
    protected global::System.Web.UI.WebControls.Label lbleventDesc;
    protected global::System.Web.UI.WebControls.Label lbllotid;
    protected global::System.Web.UI.WebControls.Label lblLotdesc;
    protected global::System.Web.UI.WebControls.Label lblauctiontype;
    protected global::System.Web.UI.WebControls.Label lblBidDecrement;
    protected global::System.Web.UI.WebControls.Label lblauctiondate;
    protected global::System.Web.UI.WebControls.Label lblStarttime;
    protected global::System.Web.UI.WebControls.Label lblauctionduration;
    protected global::System.Web.UI.WebControls.Label lblopeningprice;
}
