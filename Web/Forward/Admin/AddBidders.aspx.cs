/*
 * Admin page that lets an operator pick bidders from a searchable grid and register them against
 * one auction or a range of auctions, giving each a small, rising pre-bid amount. Page_Load checks
 * for an admin session and takes the auction ids from the query string into view state. SetupPage
 * then fills the category list and stores the auction range in session. Searches by company name,
 * category or letter link bind gvAddBidders through BindBidders or BindBiddersbycategory. On
 * submit, the range is fetched again and SetPageValues runs once per auction in
 * Session["AuctionList"] to insert every checked bidder, after which the grid is rebound and the
 * session lists are cleared.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using BusinessLayer;
using System.Net.Mail;
using BussinessLayer;

public partial class Forward_Admin_AddBidders : System.Web.UI.Page
{
    #region [VariableDeclaration]
    /// <summary>
    /// Reused by SetPageValues to hold the checkbox of the grid row being examined.
    /// </summary>
    private CheckBox check;
    int rowCount;
    /// <summary>
    /// Referrer URL captured on the first load and kept in view state, so ibtnBack_Click can still
    /// read it after postbacks.
    /// </summary>
    string previousPage
    {
        get { return ViewState["previousPage"] as string; }
        set { ViewState["previousPage"] = value; }
    }
    /// <summary>
    /// Holds the bidder search results after binding; SetPageValues also reuses it for the selected
    /// bidders read back from session.
    /// </summary>
    DataTable dtBidders = new DataTable();
    DataTable dtAllBidders = new DataTable();
    /// <summary>
    /// Built by SetPageValues with one row per checked bidder (grid row index and buyer
    /// registration id) and shared through Session["dtSelectbidders"].
    /// </summary>
    DataTable dtSelectedbidders = new DataTable();
    public string lnk;
    /// <summary>
    /// Auction the bidders are added to and the start of the range lookup; kept in view state so it
    /// survives postbacks, and also used as the auction filter in both bidder searches.
    /// </summary>
    string Auctionid
    {
        get { return ViewState["Auctionid"] as string; }
        set { ViewState["Auctionid"] = value; }
    }
    /// <summary>
    /// End of the auction range; only when it is present on the first load does the page fill
    /// categories and the range list.
    /// </summary>
    string ToauctionId
    {
        get { return ViewState["ToauctionId"] as string; }
        set { ViewState["ToauctionId"] = value; }
    }
    string FromauctionId
    {
        get { return ViewState["FromauctionId"] as string; }
        set { ViewState["FromauctionId"] = value; }
    }
    string strResult = string.Empty;
    BLBidderList bBidders=new BLBidderList();
    /// <summary>
    /// One business object serves the range lookup, the count queries and the inserts; its
    /// properties are set before each call, so it carries whatever values were assigned last.
    /// </summary>
    BLAuctionAddBidders bAddBidders = new BLAuctionAddBidders();
    SendMail sMail = new SendMail();
    public string ICname;
    #endregion

    #region Properties
    /// <summary>
    /// Typed access to the master page so its members can be used without casts at each call site.
    /// </summary>
    public MasterPage_Auction Master
    {
        get { return (MasterPage_Auction)base.Master; }
    }
    #endregion

    #region [METHOD]
            /// <summary>
            /// Runs only on the first request; without a ToauctionId query value neither the
            /// category list nor the auction range is loaded.
            /// </summary>
            private void SetupPage()
            {
                if (!IsPostBack)
                {
                    if (ToauctionId != null)
                    {
                          GetCategory();
                          GetAuctionRange();   
                    }

                }
            }
            /// <summary>
            /// Asks for the auctions from Auctionid to ToauctionId and stores the table in
            /// Session["AuctionList"], which ibtnSubmit_Click iterates and then clears.
            /// </summary>
            private void GetAuctionRange()
            {
                DataTable dtRange = new DataTable();
               bAddBidders.ToAuctionId = ToauctionId;
               bAddBidders.FromAuctionId = Auctionid;
               dtRange = bAddBidders.getAuctionRange();
                Session["AuctionList"] = dtRange;
              
            }


            /// <summary>
            /// Finds bidders whose name starts with Icname and binds them; the submit and back
            /// buttons are shown only when rows come back, so an empty search hides them. The
            /// auction filter is taken from the Auctionid view-state value.
            /// </summary>
            public void BindBidders(string Icname, string AuctionId)
            {
                BLBidderList bidderList = new BLBidderList();
                // Appending '%', the SQL LIKE wildcard, turns a prefix such as "A" into "A%".
                bidderList.ICname = Icname.ToString() + '%';
                bidderList.AuctionId = Auctionid;
                dtBidders = bidderList.getBidderList();
                if (dtBidders.Rows.Count != 0)
                {

                    ibtnSubmit.Visible = true;
                    ibtnBack.Visible = true;
                   
                    gvAddBidders.DataSource = dtBidders;
                    Session["dtBidders"] = dtBidders;
                    gvAddBidders.DataBind();

                }
                else
                {
                    // Binding a null source clears any rows left over from an earlier search.
                    gvAddBidders.DataSource = null;
                    gvAddBidders.DataBind();
                    ibtnSubmit.Visible = false;
                    ibtnBack.Visible = false;
                }
            }


            /// <summary>
            /// Same flow as BindBidders, but filtered by the main category id chosen in
            /// ddlCategory.
            /// </summary>
            public void BindBiddersbycategory(string Category, string AuctionId)
            {
                BLBidderList bidderList = new BLBidderList();
                bidderList.Category = Category.ToString();
                bidderList.AuctionId = Auctionid;
                dtBidders = bidderList.getBidderListbycategory();
                if (dtBidders.Rows.Count != 0)
                {
                    ibtnSubmit.Visible = true;
                    ibtnBack.Visible = true;

                    gvAddBidders.DataSource = dtBidders;
                    Session["dtBidders"] = dtBidders;
                    gvAddBidders.DataBind();

                }
                else
                {
                    gvAddBidders.DataSource = null;
                    gvAddBidders.DataBind();
                    ibtnSubmit.Visible = false;
                    ibtnBack.Visible = false;
                }
            }
            /// <summary>
            /// Registers the checked bidders for one auction. It gathers the checked grid rows into
            /// a table. When the auction has a category code, it inserts each bidder with a pre-bid
            /// amount one thousandth above the previous one, starting above the value from
            /// getAuctionCnt if the auction already has entries. With an empty grid it redirects to
            /// EnableDisableBidder.aspx. It is called once per auction in the range and re-reads
            /// the same checkboxes each time.
            /// </summary>
            private void SetPageValues(string auctionId)
            {
                dtSelectedbidders = new DataTable();
                dtSelectedbidders.Columns.Add("chkbidders");
                dtSelectedbidders.Columns.Add("BuyerRegId");
                // Cleared so each call starts a fresh selection and no earlier auction's picks
                // carry over.
                Session["dtSelectbidders"] = null;
                
                long cntBidder;
                long y;
                cntBidder = 0;
                rowCount = gvAddBidders.Rows.Count;
                if(rowCount>0)
                {

                    for (y = 0; y < rowCount; y++)
                    {
                        // Only ticked rows are collected; rows whose checkbox RowDataBound hid are
                        // never checked.
                        check = (CheckBox)gvAddBidders.Rows[Convert.ToInt32(y)].Cells[0].FindControl("chkbidders");

                        if (check.Checked == true)
                        {
                            if (Session["dtSelectbidders"] != null)
                            {
                                dtSelectedbidders = (DataTable)Session["dtSelectbidders"];
                            }
                            DataRow dtRow = dtSelectedbidders.NewRow();
                            // DataRow column lookup ignores case, so "buyerregid" addresses the
                            // "BuyerRegId" column added above.
                            dtRow["chkbidders"] = gvAddBidders.Rows[Convert.ToInt32(y)].RowIndex;
                            // Cell 2 of each grid row holds the buyer registration id as text.
                            dtRow["buyerregid"] = gvAddBidders.Rows[Convert.ToInt32(y)].Cells[2].Text;
                            dtSelectedbidders.Rows.Add(dtRow);
                            cntBidder=cntBidder+1;
                        }
                    }

                    Session["dtSelectbidders"] = dtSelectedbidders;
                    
                    
                    bBidders.AuctionId = auctionId;
                    DataTable dtCatCode = new DataTable();
                    // When no category code rows come back, nothing is inserted for this auction.
                    dtCatCode = bAddBidders.getBidderCatCode(auctionId);
                    if (dtCatCode.Rows.Count != 0)
                    {
                        DataTable dtAuction = new DataTable();
                        dtAuction = bAddBidders.getAuctionCount(auctionId);
                        // The first cell is read as a count; zero or less selects the fresh
                        // numbering below, anything above zero continues existing numbering.
                        int count = Convert.ToInt32(dtAuction.Rows[0][0].ToString());

                        // Fresh numbering: three selected bidders get 0.001, 0.002 and 0.003.
                        if (count <= 0)
                        {
                            decimal iIncVal = 0;
                            dtBidders = (DataTable)Session["dtSelectbidders"];
                            for (int c = 0; c < dtBidders.Rows.Count; c++)
                            {
                                // Convert.ToDecimal(.001) yields exactly 0.001m, so the amounts
                                // step without rounding drift.
                                iIncVal = iIncVal + Convert.ToDecimal(.001);

                                decimal dprebid = Convert.ToDecimal(0);
                                dprebid = iIncVal;
                                bAddBidders.AuctionId = auctionId;
                                bAddBidders.Buyerregid = dtBidders.Rows[c]["buyerregid"].ToString();
                                bAddBidders.PreBidAmount = dprebid;
                                // strResult is overwritten on each pass, so only the last insert's
                                // result remains.
                                strResult = bAddBidders.InsertBidders();
                            }
                            // Cleared after the inserts; the next call rebuilds the selection from
                            // the grid.
                            Session["dtSelectbidders"] = null;
                       
                        }
                        else if (count > 0)
                        {
                            DataTable dtAucRecords = new DataTable();
                            dtAucRecords = bAddBidders.getAuctionCnt(auctionId);
                            decimal iRecords = Convert.ToDecimal(0);
                            // Continuing numbering: if column1 is 0.005, two new bidders get 0.006
                            // and 0.007.
                            iRecords = Convert.ToDecimal(dtAucRecords.Rows[0]["column1"]);

                            DataTable dtBidders1 = new DataTable();
                            dtBidders1 = (DataTable)Session["dtSelectbidders"];
                            for (int v = 0; v < dtBidders1.Rows.Count; v++)
                            {
                                iRecords = Convert.ToDecimal(0) + iRecords + Convert.ToDecimal(.001);

                                decimal dprebid = Convert.ToDecimal(0);
                                dprebid = iRecords;
                                bAddBidders.AuctionId = auctionId;
                                bAddBidders.Buyerregid = dtBidders1.Rows[v]["buyerregid"].ToString();
                                bAddBidders.PreBidAmount = dprebid;
                                strResult = bAddBidders.InsertBidders();
                            }

                            DataTable dtAucDetails = new DataTable();
                            dtAucDetails = bAddBidders.getAuctionDetails(auctionId);
                        
                            Session["dtSelectbidders"] = null;
                        }
                    }

                }
                else
                {
                   // An empty grid means nothing to add, so the admin is sent to the
                   // enable/disable bidders page; Response.Redirect ends the current response
                   // here.
                   Response.Redirect("EnableDisableBidder.aspx");
                }
                
            }
            /// <summary>
            /// Emails each bidder listed in Session["dtSelectbidders"], so that table must be set
            /// before the call. For each bidder it looks up the address and name with
            /// getBuyerMailId, builds an HTML body from getEnableBiddersBody with the given auction
            /// details, and sends it at high priority. The parameterless SmtpClient takes its host
            /// and credentials from the application's mail configuration.
            /// </summary>
            private void Sendmail(DataTable dtAucDetails)
            {
               
                DataTable dtBuyer = new DataTable();
                string regid1 = string.Empty;
                string strbuyerName = string.Empty;
                string strpassword = string.Empty;
                string emailAddress = string.Empty;
                SmtpClient smtpMail = new SmtpClient();
                MailMessage mailMessgeXip = new MailMessage();

                dtBuyer = (DataTable)Session["dtSelectbidders"];
                for (int j = 0; j < dtBuyer.Rows.Count; j++)
                {
                    regid1 = dtBuyer.Rows[j]["buyerregid"].ToString();
                DataTable dtBidderInfo = new DataTable();
                dtBidderInfo = bAddBidders.getBuyerMailId(regid1);
                // Only the first row of the lookup supplies the address and the name.
                emailAddress = dtBidderInfo.Rows[0]["emailaddress"].ToString();
                strbuyerName = dtBidderInfo.Rows[0]["icname"].ToString();

                var strtempMailBody = sMail.getEnableBiddersBody(strbuyerName, dtAucDetails).ToString();
                mailMessgeXip = new MailMessage("noreply@auction.example", emailAddress, "Buyer Confirmation Mail", strtempMailBody);
                mailMessgeXip.IsBodyHtml = true;
                mailMessgeXip.Priority = MailPriority.High;
                smtpMail.Send(mailMessgeXip);
                }
               
            }

    #endregion

    #region "Events"
            /// <summary>
            /// First load only: remember the referrer, require an admin session, then choose the
            /// auction ids and set up the page.
            /// </summary>
            protected void Page_Load(object sender, EventArgs e)
            {
                if (!IsPostBack)
                {
                    if (Request.UrlReferrer != null)
                    {
                        previousPage = Request.UrlReferrer.ToString();
                    }
                    if (Session["adminid"] == null)
                    {
                        // Redirect ends the response, so nothing below runs for a visitor without
                        // an admin session.
                        Response.Redirect("adminlogout.aspx");
                        
                    }
                    Random random = new Random();
                    // Default id used when no query value is supplied: the fixed prefix plus a
                    // number from 1000 to 9998, since Random.Next excludes its upper bound.
                    Auctionid = "A0905" + random.Next(1000, 9999).ToString();

                    if (Request.QueryString["Auctionid"] != null)
                    {
                        Auctionid = Request.QueryString["Auctionid"];

                    }
                    if (Request.QueryString["ToauctionId"] != null)
                    {
                        ToauctionId = Request.QueryString["ToauctionId"];

                    }
                    
                    SetupPage();
                }
               

            }
            /// <summary>
            /// Adds the checked bidders to every auction in the range, then rebinds the grid so
            /// newly added bidders show as added. Any exception is caught and reported with a
            /// generic alert. The finally block always clears the session auction lists, so the
            /// next submit fetches them again.
            /// </summary>
            protected void ibtnSubmit_Click(object sender, ImageClickEventArgs e)
            {
                try
                {
                    // Refreshed from the query string on each click, overriding the view-state
                    // copies.
                    if (Request.QueryString["Auctionid"] != null)
                    {
                        Auctionid = Request.QueryString["Auctionid"];

                    }
                    if (Request.QueryString["ToauctionId"] != null)
                    {
                        ToauctionId = Request.QueryString["ToauctionId"];

                    }
                      // Fetched again on each submit because the finally block below clears it.
                      GetAuctionRange();
        
                         if (Session["AuctionList"] != null)
                         {
                             DataTable dtAuctionId = (DataTable)Session["AuctionList"];

                             for (int i = 0; i < dtAuctionId.Rows.Count; i++)
                             {
                                 // One SetPageValues pass per auction id in the range; an empty
                                 // range table inserts nothing.
                                 SetPageValues(dtAuctionId.Rows[i]["AuctionId"].ToString());
                             }
                         }
                         else
                         {
                             // Reached only when the range lookup stored null; then the page's own
                             // auction is used.
                             SetPageValues(Auctionid);
                         }
                    bBidders.AuctionId = string.Empty;
                    
                    // Repeats the last letter-link search if one is remembered, otherwise the text
                    // or category search, so the grid reflects the inserts.
                    if (Session["ICname"] != null)
                    {
                        bBidders.ICname = Session["ICname"].ToString();
                        ICname = Session["ICname"].ToString();
                        BindBidders(ICname, Auctionid);
                    }
                    else
                    {
                        ibtnsearch_Click(sender, e);
                    }
                    // The success alert is registered whenever no exception reached the catch,
                    // whether or not any bidder was checked.
                    ClientScript.RegisterStartupScript(this.GetType(), "Message", "<SCRIPT LANGUAGE='javascript'>window.alert('Bidders added successfully');</script>");
                }
                catch (Exception ex)
                {
                    ClientScript.RegisterStartupScript(this.GetType(), "Message", "<SCRIPT LANGUAGE='javascript'>window.alert('An error occurred while adding bidders');</script>");
                }
                finally
                {
                    Session["ConfirmAuctionList"] = null;
                    Session["AuctionList"] = null;
                }
            }
            /// <summary>
            /// Letter-link handler: the link's text becomes the name prefix and is remembered in
            /// Session["ICname"] so the submit handler can repeat this search.
            /// </summary>
            protected void lbtnA_Click(object sender, EventArgs e)
            {
                LinkButton lb = (LinkButton)sender;
                lnk = lb.Text.ToString();
                ICname = lnk;
                Session["ICname"] = lnk;
                BindBidders(lnk, Auctionid);

            }
            /// <summary>
            /// Wires each normal or alternate data row's checkbox to the client-side ChildClick
            /// function, passing the header checkbox's client id.
            /// </summary>
            protected void gvAddBidders_RowCreated(object sender, GridViewRowEventArgs e)
            {
                if (e.Row.RowType == DataControlRowType.DataRow)
                {
                    if (e.Row.RowState == DataControlRowState.Normal || e.Row.RowState == DataControlRowState.Alternate)
                    {
                        CheckBox chkBxItem = (CheckBox)e.Row.Cells[1].FindControl("chkbidders");
                        CheckBox chkBxHeader = (CheckBox)this.gvAddBidders.HeaderRow.FindControl("chkBxHeader");
                        chkBxItem.Attributes["onclick"] = string.Format("javascript:ChildClick(this,'{0}');", chkBxHeader.ClientID);
                    }
                }
            }
            /// <summary>
            /// A non-blank company name takes priority; only an empty box falls back to the
            /// selected category.
            /// </summary>
            protected void ibtnsearch_Click(object sender, ImageClickEventArgs e)
            {
                string strtxt = string.Empty;
                strtxt = txtcompanyname.Text.Trim();
                if (strtxt != "")
                {
                    BindBidders(strtxt, Auctionid);
                }
                else
                {
                    string category = string.Empty;
                    category = ddlCategory.SelectedValue.ToString();

                    BindBiddersbycategory(category, Auctionid);
                }


            }
            /// <summary>
            /// Returns to AuctionSellerPostOnlineConfirm.aspx when the first-load referrer
            /// contained that page name; otherwise, including when no referrer was recorded, goes
            /// to Adminpage.aspx.
            /// </summary>
            protected void ibtnBack_Click(object sender, ImageClickEventArgs e)
            {
                if (previousPage != null)
                {
                    if (previousPage.Contains("AuctionSellerPostOnlineConfirm.aspx"))
                    {
                        Response.Redirect("AuctionSellerPostOnlineConfirm.aspx");
                    }
                    else
                    {
                        Response.Redirect("Adminpage.aspx");
                    }
                }
                else
                {
                    Response.Redirect("Adminpage.aspx");
                }
            }
            /// <summary>
            /// Rows whose lblAdded label reads "Y" lose their checkbox, so a bidder already added
            /// cannot be picked again.
            /// </summary>
            protected void gvAddBidders_RowDataBound(object sender, GridViewRowEventArgs e)
            {
                if (e.Row.RowType == DataControlRowType.DataRow)
                {

                    CheckBox chkBidder = (CheckBox)e.Row.Cells[1].FindControl("chkbidders");
                    Label lblBidder = (Label)e.Row.Cells[1].FindControl("lblAdded");
                    if (lblBidder.Text == "Y")
                    {
                        chkBidder.Visible = false;
                    }
                    else
                    {
                        chkBidder.Visible = true;
                    }

                }
            }
    #endregion

    /// <summary>
    /// Fills ddlCategory with MainCatDesc as the text and MainCatId as the value that
    /// BindBiddersbycategory receives.
    /// </summary>
    private void GetCategory()
    {
        ddlCategory.DataSource = BLAuctionAddBidders.GetCategory();
        ddlCategory.DataTextField = "MainCatDesc";
        ddlCategory.DataValueField = "MainCatId";
        ddlCategory.DataBind();
    }
}
