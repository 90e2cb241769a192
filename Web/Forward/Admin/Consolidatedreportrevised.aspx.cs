/// <summary>
/// Builds a read-only consolidated report for one auction, whose id comes from the AuctionId query
/// string. On the first request from a signed-in admin, Page_Load fills summary labels from the
/// post-auction status row, binds the pre-bid, participant, message, lot-summary, bid-sequence and
/// bidder grids, and draws a line chart with one line per bidder. The grid binders share one
/// AuctionBidTimeStamps instance and set its id properties just before each fetch, so its state at
/// any moment belongs to the most recent bind. Data-bound handlers then reshape the rendered grids:
/// they add extra header rows, merge repeated lot cells, and load a nested bid grid for each bidder
/// row. Link handlers save an analysis record or redirect to other reports, and the export button
/// streams the chart as an embedded image in a Word-typed HTML download.
/// </summary>
public class Forward_Admin_Consolidatedreportrevised : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState {
    private System.Data.DataTable dt1 = new System.Data.DataTable();
    private string email;
    private string po;
    private string ack;
    private string tfee;
    private string repost;
    private string selacpt;
    /// <summary>
    /// Set from the query string on every request, postbacks included, so the click handlers can
    /// build redirect URLs and report records without reloading the page data.
    /// </summary>
    private string Auctionid;
    private decimal winbid;
    /// <summary>
    /// One instance serves every grid binder and the nested bidder handler. Each caller overwrites
    /// FromAuctionId, and sometimes ToAuctionId or BuyerAuctionid, right before fetching, so a
    /// fetch relies on those values being set first.
    /// </summary>
    private BusinessLayer.AuctionBidTimeStamps auctionBidTimeStamps = new BusinessLayer.AuctionBidTimeStamps();
    private BusinessLayer.BLPostAuctionStatus objblpostauctionstatus = new BusinessLayer.BLPostAuctionStatus();
    private BusinessLayer.ViewRegisterAuctions viewRegisterAuctions = new BusinessLayer.ViewRegisterAuctions();
    protected global::System.Web.UI.WebControls.Label lblSellerName;
    protected global::System.Web.UI.WebControls.Label lbleventid;
    protected global::System.Web.UI.WebControls.Label lbleventdesc;
    protected global::System.Web.UI.WebControls.Label lblAuctionId;
    protected global::System.Web.UI.WebControls.Label lblDescription;
    protected global::System.Web.UI.WebControls.Label lblAuctionStartDate;
    protected global::System.Web.UI.WebControls.Label lblAuctionCloseDate;
    protected global::System.Web.UI.WebControls.Label lblwinner;
    protected global::System.Web.UI.WebControls.Label lbladdress;
    protected global::System.Web.UI.WebControls.Label lblphn;
    protected global::System.Web.UI.WebControls.Label lblfax;
    protected global::System.Web.UI.WebControls.Label lblemail;
    protected global::System.Web.UI.WebControls.Label lblcontactperson;
    protected global::System.Web.UI.WebControls.Label lblMobile;
    protected global::System.Web.UI.WebControls.Label lblNoofBuyersRegistered;
    protected global::System.Web.UI.WebControls.Label lblNoofBuyersParticipated;
    protected global::System.Web.UI.WebControls.GridView grdparticipant;
    protected global::System.Web.UI.WebControls.Label lbllotdesc;
    protected global::System.Web.UI.WebControls.GridView grvAuctionBidTimeStamp;
    protected global::System.Web.UI.WebControls.GridView gvBidlotSummary;
    protected global::System.Web.UI.WebControls.GridView gridbidder;
    protected global::System.Web.UI.WebControls.GridView Gridbidsequence;
    protected global::System.Web.UI.DataVisualization.Charting.Chart Chart1;
    protected global::System.Web.UI.WebControls.GridView Gridmessage;

    protected void Page_Load(object sender, System.EventArgs e) {
        try {
            // Read before the postback check so it is available to button and link handlers. If
            // the query string has no AuctionId, ToString on null throws and the empty catch below
            // ends the load silently.
            this.Auctionid = this.Request.QueryString["AuctionId"].ToString();
            if (!(this.IsPostBack)) {
                // The session check runs only on the first request; postbacks reach the event
                // handlers without it.
                if ((this.Session["adminid"] == null)) {
                    this.Response.Redirect("adminlogout.aspx");
                }
                else {
                    // Labels are filled first, then each grid and the chart. An exception in any
                    // step skips every later step, because all of them share the one try block.
                    this.GetPostAuctionStatus();
                    this.Bindgridprebid();
                    this.Bindgridparticipant();
                    this.Compare();
                    this.BindgridMessage();
                    this.bindLotsummary();
                    this.Bindbidsequence();
                    this.BindBidder();
                }
            }
        }
        catch (System.Exception) {
        }
    }

    /// <summary>
    /// Fills the header labels from the first row of the status table, so the query must return at
    /// least one row; with none, Rows[0] throws and Page_Load's catch stops all later binding.
    /// ItemName feeds both the description label and the lot description label.
    /// </summary>
    private void GetPostAuctionStatus() {
        this.objblpostauctionstatus.AuctionId = this.Auctionid.ToString();
        System.Data.DataTable x = new System.Data.DataTable();
        x = this.objblpostauctionstatus.GetPostAuctionStatus();
        this.lblAuctionId.Text = x.Rows[0]["AuctionId"].ToString();
        this.lblDescription.Text = x.Rows[0]["ItemName"].ToString();
        this.lblSellerName.Text = x.Rows[0]["IcName"].ToString();
        this.lblAuctionStartDate.Text = x.Rows[0]["StartTime"].ToString();
        this.lblAuctionCloseDate.Text = x.Rows[0]["EndTime"].ToString();
        this.lblNoofBuyersRegistered.Text = x.Rows[0]["byrreg"].ToString();
        this.lblNoofBuyersParticipated.Text = x.Rows[0]["byrprt"].ToString();
        this.lbladdress.Text = x.Rows[0]["address"].ToString();
        this.lblphn.Text = x.Rows[0]["phone"].ToString();
        this.lblMobile.Text = x.Rows[0]["mobile"].ToString();
        this.lblcontactperson.Text = x.Rows[0]["contactperson"].ToString();
        this.lbleventid.Text = x.Rows[0]["eventid"].ToString();
        this.lbleventdesc.Text = x.Rows[0]["eventdesc"].ToString();
        this.lblemail.Text = x.Rows[0]["email"].ToString();
        this.lblwinner.Text = x.Rows[0]["winner"].ToString();
        this.lbllotdesc.Text = x.Rows[0]["ItemName"].ToString();
    }

    protected void Bindgridprebid() {
        // From and To are set to the same trimmed id so the range query covers exactly this
        // auction.
        this.auctionBidTimeStamps.FromAuctionId = this.Request.QueryString["AuctionId"].ToString().Trim();
        this.auctionBidTimeStamps.ToAuctionId = this.Request.QueryString["AuctionId"].ToString().Trim();
        this.grvAuctionBidTimeStamp.DataSource = this.auctionBidTimeStamps.BindAuctionPreBidTimeStamps();
        this.grvAuctionBidTimeStamp.DataBind();
    }

    protected void Bindgridparticipant() {
        this.auctionBidTimeStamps.FromAuctionId = this.Request.QueryString["AuctionId"].ToString().Trim();
        this.auctionBidTimeStamps.ToAuctionId = this.Request.QueryString["AuctionId"].ToString().Trim();
        this.grdparticipant.DataSource = this.auctionBidTimeStamps.BindAuctionParticipant();
        this.grdparticipant.DataBind();
    }

    protected void BindgridMessage() {
        // Only FromAuctionId is set here; ToAuctionId keeps whatever the earlier binders left on
        // the shared instance.
        this.auctionBidTimeStamps.FromAuctionId = this.Request.QueryString["AuctionId"].ToString().Trim();
        this.Gridmessage.DataSource = this.auctionBidTimeStamps.BindAuctionmessage();
        this.Gridmessage.DataBind();
    }

    protected void Bindbidsequence() {
        this.auctionBidTimeStamps.FromAuctionId = this.Request.QueryString["AuctionId"].ToString().Trim();
        this.Gridbidsequence.DataSource = this.auctionBidTimeStamps.Bindbidsequence();
        this.Gridbidsequence.DataBind();
    }

    protected void BindBidder() {
        this.auctionBidTimeStamps.FromAuctionId = this.Request.QueryString["AuctionId"].ToString().Trim();
        this.gridbidder.DataSource = this.auctionBidTimeStamps.BindBidder();
        this.gridbidder.DataBind();
    }

    protected void bindLotsummary() {
        this.auctionBidTimeStamps.FromAuctionId = this.Request.QueryString["AuctionId"].ToString().Trim();
        this.gvBidlotSummary.DataSource = this.auctionBidTimeStamps.bindLotsummary();
        this.gvBidlotSummary.DataBind();
    }

    /// <summary>
    /// Runs after gvBidlotSummary binds. It inserts an extra header row above the existing one and
    /// merges the first three cells of consecutive rows that share the same lot text in column 1.
    /// </summary>
    protected void OnDataBound(object sender, System.EventArgs e) {
        if ((this.gvBidlotSummary.Rows.Count > 0)) {
            System.Web.UI.WebControls.GridViewRow objGridViewRow1;
            objGridViewRow1 = new System.Web.UI.WebControls.GridViewRow(0, 0, System.Web.UI.WebControls.DataControlRowType.Header, System.Web.UI.WebControls.DataControlRowState.Normal);
            System.Web.UI.WebControls.TableHeaderCell hStxtrwno = new System.Web.UI.WebControls.TableHeaderCell();
            hStxtrwno.Text = "Sr.No";
            hStxtrwno.ColumnSpan = 1;
            objGridViewRow1.Controls.Add(hStxtrwno);
            hStxtrwno = new System.Web.UI.WebControls.TableHeaderCell();
            hStxtrwno.Text = "Lot ID & Lot Description";
            hStxtrwno.ColumnSpan = 1;
            objGridViewRow1.Controls.Add(hStxtrwno);
            hStxtrwno = new System.Web.UI.WebControls.TableHeaderCell();
            hStxtrwno.Text = "PAE Date";
            hStxtrwno.ColumnSpan = 1;
            objGridViewRow1.Controls.Add(hStxtrwno);
            hStxtrwno = new System.Web.UI.WebControls.TableHeaderCell();
            // The results heading spans four columns, so with the three single-column cells the
            // added row covers seven columns in all.
            hStxtrwno.ColumnSpan = 4;
            hStxtrwno.Text = "PAE Results";
            objGridViewRow1.Controls.Add(hStxtrwno);
            // Inserted at index 0 of the header row's parent table so it renders above the
            // generated header.
            this.gvBidlotSummary.HeaderRow.Parent.Controls.AddAt(0, objGridViewRow1);
            // i1 is the size of the current run of matching rows; it starts at 2 because a match
            // always joins at least two rows.
            int i1 = 2;
            // Walks upward from the second-last row, so the topmost row of a run is handled last
            // and receives the final, largest span. Example with column 1 texts A, A, A, B: at
            // i=2, A differs from B, so i1 resets to 2; at i=1, row 1 spans 2, row 2's cells hide
            // and i1 becomes 3; at i=0, row 0 spans 3 and row 1's cells hide.
            for (int i = (this.gvBidlotSummary.Rows.Count - 2); (i >= 0); i = (i - 1)) {
                System.Web.UI.WebControls.GridViewRow x1 = this.gvBidlotSummary.Rows[i];
                System.Web.UI.WebControls.GridViewRow x2 = this.gvBidlotSummary.Rows[(i + 1)];
                if ((x1.Cells[1].Text == x2.Cells[1].Text)) {
                    x1.Cells[0].RowSpan = i1;
                    x2.Cells[0].Visible = false;
                    x1.Cells[1].RowSpan = i1;
                    x2.Cells[1].Visible = false;
                    x1.Cells[2].RowSpan = i1;
                    x2.Cells[2].Visible = false;
                    i1 = (i1 + 1);
                }
                else {
                    // A break in the run resets the span count, so the next group starts again
                    // from two rows.
                    i1 = 2;
                }
            }
        }
    }

    /// <summary>
    /// Draws one line series per bidder returned by getbidderlist, plotting that bidder's amounts
    /// against time labels from getSinglelinesuppliergraph. Series are added in loop order, so
    /// Series[j] is the series just created as long as the chart starts with no series.
    /// </summary>
    public void Compare() {
        this.Chart1.BorderSkin.SkinStyle = System.Web.UI.DataVisualization.Charting.BorderSkinStyle.Emboss;
        this.Chart1.BorderlineColor = System.Drawing.Color.FromArgb(26, 59, 105);
        this.Chart1.BorderlineWidth = 3;
        // This is the only chart area; later code reaches it as ChartAreas[0] and, inside the j ==
        // 0 branch, as ChartAreas[j].
        this.Chart1.ChartAreas.Add("chartarea");
        BusinessLayer.AuctionInProgressPreview bl = new BusinessLayer.AuctionInProgressPreview();
        System.Data.DataTable dt = new System.Data.DataTable();
        System.Data.DataTable dt1 = new System.Data.DataTable();
        string auctionid = this.Request.QueryString["AuctionId"].ToString().Trim();
        bl.AuctionforsinglegraphId = this.Request.QueryString["AuctionId"].ToString().Trim();
        dt1 = bl.getbidderlist();
        for (int j = 0; (j < dt1.Rows.Count); j = (j + 1)) {
            // Column 1 of each bidder row selects that bidder's graph data; column 3 of the same
            // row gives the series name.
            bl.BuyerRegforsinglegraphId = dt1.Rows[j][1].ToString();
            dt = bl.getSinglelinesuppliergraph();
            int k = System.Convert.ToInt32(dt1.Rows[0][2]);
            int z = 0;
            string[] x = new string[dt.Rows.Count];
            decimal[] y = new decimal[dt.Rows.Count];
            for (z = 0; (z < dt.Rows.Count); z = (z + 1)) {
                // The x label is the second space-separated token of column 3, so a value "A B"
                // plots as "B"; a value with no space makes abc[1] throw.
                string[] abc = dt.Rows[z][3].ToString().Split(' ');
                x[z] = abc[1].ToString();
                // Amounts pass through Convert.ToInt32 before being stored as decimals, so the
                // plotted values are whole numbers.
                y[z] = System.Convert.ToInt32(dt.Rows[z][2]);
            }
            string name = dt1.Rows[j][3].ToString();
            // The series name also serves as the lookup key for the Series[name] settings below.
            this.Chart1.Series.Add(new System.Web.UI.DataVisualization.Charting.Series(name));
            this.Chart1.Series[j].ChartType = System.Web.UI.DataVisualization.Charting.SeriesChartType.Line;
            // Axis titles, fonts, bounds and the legend are set up only once, with the first
            // bidder, and the bounds always come from row 0 of the bidder list.
            if ((j == 0)) {
                this.Chart1.Legends.Add(name);
                this.Chart1.ChartAreas[j].AxisX.Title = "Time ---->";
                this.Chart1.ChartAreas[j].AxisX.TitleFont = new System.Drawing.Font("Calibri", 11f, System.Drawing.FontStyle.Bold);
                this.Chart1.ChartAreas[j].AxisY.Title = "Amount --->";
                this.Chart1.ChartAreas[j].AxisY.TitleFont = new System.Drawing.Font("Calibri", 11f, System.Drawing.FontStyle.Bold);
                this.Chart1.ChartAreas[0].AxisX.LabelStyle.Font = new System.Drawing.Font("Calibri", 11f);
                this.Chart1.ChartAreas[0].AxisY.LabelStyle.Font = new System.Drawing.Font("Calibri", 11f);
                this.Chart1.ChartAreas[j].BorderDashStyle = System.Web.UI.DataVisualization.Charting.ChartDashStyle.Solid;
                this.Chart1.ChartAreas[j].BorderWidth = 2;
                string[] abc = dt1.Rows[0][6].ToString().Split(' ');
                string[] abcd = dt1.Rows[0][7].ToString().Split(' ');
                // Columns 4 and 5 are compared as text. When they are equal, the y axis runs from
                // 0 to that value, so 500 and 500 give 0 to 500 instead of a zero-width range;
                // otherwise it runs from column 4 to column 5.
                if ((dt1.Rows[0][4].ToString() == dt1.Rows[0][5].ToString())) {
                    this.Chart1.ChartAreas[0].AxisY.Minimum = 0.00f;
                    this.Chart1.ChartAreas[0].AxisY.Maximum = System.Convert.ToDouble(dt1.Rows[0][5].ToString());
                }
                else {
                    this.Chart1.ChartAreas[0].AxisY.Minimum = System.Convert.ToDouble(dt1.Rows[0][4].ToString());
                    this.Chart1.ChartAreas[0].AxisY.Maximum = System.Convert.ToDouble(dt1.Rows[0][5].ToString());
                }
                this.Chart1.ChartAreas[0].AxisX.MajorGrid.LineWidth = 0;
                this.Chart1.ChartAreas[0].AxisY.MajorGrid.LineWidth = 0;
            }
            this.Chart1.Series[j].IsVisibleInLegend = true;
            this.Chart1.Series[j].IsValueShownAsLabel = true;
            this.Chart1.Series[j].ToolTip = "Data Point Y Value: #VALY{G}";
            this.Chart1.Series[j].BorderWidth = 3;
            this.Chart1.Series[name].IsValueShownAsLabel = true;
            this.Chart1.Series[name].BorderWidth = 3;
            // x labels and y amounts are bound pairwise; both arrays have one entry per graph row.
            this.Chart1.Series[j].Points.DataBindXY(x, y);
            // Legends[0] exists only after the j == 0 branch has added it, so these settings
            // depend on that branch running first.
            this.Chart1.Legends[0].LegendStyle = System.Web.UI.DataVisualization.Charting.LegendStyle.Table;
            this.Chart1.Legends[0].TableStyle = System.Web.UI.DataVisualization.Charting.LegendTableStyle.Wide;
            this.Chart1.Legends[0].Docking = System.Web.UI.DataVisualization.Charting.Docking.Bottom;
            // A new Random is created for each bidder. The per-index branches below narrow each
            // channel's upper bound, and Next(n) returns 0 through n-1. Bidders past index 10 keep
            // the full-range color picked on the next line.
            System.Random r = new System.Random();
            System.Drawing.Color clr = System.Drawing.Color.FromArgb(r.Next(255), r.Next(255), r.Next(255));
            if ((j == 0)) {
                clr = System.Drawing.Color.FromArgb(r.Next(255), r.Next(200), r.Next(100));
            }
            else {
                if ((j == 1)) {
                    clr = System.Drawing.Color.FromArgb(r.Next(255), r.Next(255), r.Next(255));
                }
                else {
                    if ((j == 2)) {
                        clr = System.Drawing.Color.FromArgb(r.Next(100), r.Next(100), r.Next(100));
                    }
                    else {
                        if ((j == 3)) {
                            clr = System.Drawing.Color.FromArgb(r.Next(230), r.Next(222), r.Next(111));
                        }
                        else {
                            if ((j == 4)) {
                                clr = System.Drawing.Color.FromArgb(r.Next(221), r.Next(180), r.Next(102));
                            }
                            else {
                                if ((j == 5)) {
                                    clr = System.Drawing.Color.FromArgb(r.Next(171), r.Next(101), r.Next(203));
                                }
                                else {
                                    if ((j == 6)) {
                                        clr = System.Drawing.Color.FromArgb(r.Next(117), r.Next(249), r.Next(136));
                                    }
                                    else {
                                        if ((j == 7)) {
                                            clr = System.Drawing.Color.FromArgb(r.Next(146), r.Next(172), r.Next(227));
                                        }
                                        else {
                                            if ((j == 8)) {
                                                clr = System.Drawing.Color.FromArgb(r.Next(192), r.Next(230), r.Next(221));
                                            }
                                            else {
                                                if ((j == 9)) {
                                                    clr = System.Drawing.Color.FromArgb(r.Next(200), r.Next(192), r.Next(180));
                                                }
                                                else {
                                                    if ((j == 10)) {
                                                        clr = System.Drawing.Color.FromArgb(r.Next(100), r.Next(225), r.Next(143));
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            this.Chart1.Series[j].Color = clr;
        }
    }

    /// <summary>
    /// Returns the names of every member of the KnownColor enumeration as strings.
    /// </summary>
    private string[] GetNamedColors() {
        string[] namedColors = null;
        namedColors = System.Enum.GetNames(typeof(System.Drawing.KnownColor));
        return namedColors;
    }

    /// <summary>
    /// Loads the summary table and the bid table for this auction, copies their fields onto the
    /// business object and saves them with its AddPostAnaReport call. The summary values come from
    /// the first row of bestbid. Row 0 of bestbid1 supplies HighBidvsRP and BidderName1, and row 1,
    /// when present, supplies SecondHighBid and bidderName2. If both tables are empty, nothing is
    /// saved.
    /// </summary>
    public void AddPostAnaReport() {
        System.Data.DataTable bestbid = new System.Data.DataTable();
        System.Data.DataTable bestbid1 = new System.Data.DataTable();
        BusinessLayer.BLPostAucAnaReport blpostaucanareport = new BusinessLayer.BLPostAucAnaReport();
        blpostaucanareport.AuctionId = this.Auctionid.ToString();
        bestbid = blpostaucanareport.GetPostaucanaReport();
        bestbid1 = blpostaucanareport.GetPostaucanareport1();
        if (((bestbid.Rows.Count > 0)
                    || (bestbid1.Rows.Count > 0))) {
            blpostaucanareport.Description = bestbid.Rows[0]["Description"].ToString();
            blpostaucanareport.ReservePrice = bestbid.Rows[0]["ReservePrice"].ToString();
            blpostaucanareport.OpeningPrice = bestbid.Rows[0]["OpeningPrice"].ToString();
            blpostaucanareport.BidIncrement = bestbid.Rows[0]["BidIncrement"].ToString();
            blpostaucanareport.NoOfBids = bestbid.Rows[0]["NoOfBids"].ToString();
            blpostaucanareport.NoOfBidders = bestbid.Rows[0]["NoOfBidders"].ToString();
            blpostaucanareport.MaxBidAmount = bestbid.Rows[0]["MaxBidAmount"].ToString();
            if ((bestbid1.Rows.Count > 0)) {
                blpostaucanareport.HighBidvsRP = bestbid1.Rows[0]["BidAmount"].ToString();
                blpostaucanareport.BidderName1 = bestbid1.Rows[0]["ICName"].ToString();
                if ((bestbid1.Rows.Count > 1)) {
                    blpostaucanareport.SecondHighBid = bestbid1.Rows[1]["BidAmount"].ToString();
                    blpostaucanareport.bidderName2 = bestbid1.Rows[1]["ICName"].ToString();
                }
            }
            blpostaucanareport.AddPostAnaReport();
        }
    }

    /// <summary>
    /// Saves the analysis record first, because Response.Redirect ends the request and no code
    /// after it would run.
    /// </summary>
    protected void lnkAuctionAnalysisReport_Click(object sender, System.EventArgs e) {
        this.AddPostAnaReport();
        this.Response.Redirect(("PostaucanaReport.aspx?AuctionId=" + this.Auctionid));
    }

    protected void lnkBestbid_Click(object sender, System.EventArgs e) {
        this.Response.Redirect(("BestBidReport.aspx?AuctionId=" + this.Auctionid));
    }

    /// <summary>
    /// Binds two fixed points, (-23, 0) and (23.59, 111), to the first series, so Chart1 must
    /// already hold at least one series. The loop repeats the same binding on three passes, for
    /// points 0, 1 and 2.
    /// </summary>
    private void fillTempPulseEtc() {
        this.Chart1.Series[0].ChartType = System.Web.UI.DataVisualization.Charting.SeriesChartType.Line;
        double[] yValues = new double[] {
                0,
                111};
        double[] xValues = new double[] {
                -23,
                23.59};
        for (int points = 0; (points <= 2); points = (points + 1)) {
            this.Chart1.Series[0].Points.DataBindXY(xValues, yValues);
        }
    }

    /// <summary>
    /// For each data row of the bidder grid, takes that row's data key as the buyer-auction id and
    /// binds the nested gridbidderbid to that bidder's bids. It then adds a header row naming the
    /// bidder above the nested grid's own header.
    /// </summary>
    protected void gridbidder_OnRowDataBound(object sender, System.Web.UI.WebControls.GridViewRowEventArgs e) {
        if ((e.Row.RowType == System.Web.UI.WebControls.DataControlRowType.DataRow)) {
            this.auctionBidTimeStamps.BuyerAuctionid = System.Convert.ToInt32(this.gridbidder.DataKeys[e.Row.RowIndex].Value.ToString());
            System.Data.DataTable status = new System.Data.DataTable();
            System.Web.UI.WebControls.GridView gridbidderbid = e.Row.FindControl("gridbidderbid") as System.Web.UI.WebControls.GridView;
            // bindbidderwisebid is called twice with the same id, once for the grid and once for
            // the table read below. The header text takes the bidder name from the first row, so
            // it needs at least one row.
            gridbidderbid.DataSource = this.auctionBidTimeStamps.bindbidderwisebid();
            status = this.auctionBidTimeStamps.bindbidderwisebid();
            gridbidderbid.DataBind();
            System.Web.UI.WebControls.GridViewRow objGridViewRow = new System.Web.UI.WebControls.GridViewRow(0, 0, System.Web.UI.WebControls.DataControlRowType.Header, System.Web.UI.WebControls.DataControlRowState.Normal);
            System.Web.UI.WebControls.TableHeaderCell hStxtrwno = new System.Web.UI.WebControls.TableHeaderCell();
            hStxtrwno.Text = ("Bidder:-" + status.Rows[0]["icname"].ToString().Trim());
            // The header cell spans six columns, the width this header assumes for the nested
            // grid.
            hStxtrwno.ColumnSpan = 6;
            objGridViewRow.Controls.Add(hStxtrwno);
            gridbidderbid.HeaderRow.Parent.Controls.AddAt(0, objGridViewRow);
        }
    }

    /// <summary>
    /// Only forwards to the base implementation.
    /// </summary>
    protected override void OnPreRender(System.EventArgs e) {
        base.OnPreRender(e);
    }

    /// <summary>
    /// Renders Chart1 to PNG in memory and sends it as a base64 data-URI image inside a small HTML
    /// document. The response is labelled as a Word attachment, so the browser downloads it as a
    /// .doc file.
    /// </summary>
    protected void cmdExporttoword_Click(object sender, System.EventArgs e) {
        // ScriptTimeout is in seconds, so this allows the export up to 6000 seconds.
        this.Server.ScriptTimeout = 6000;
        // These headers tell the browser and any proxies not to cache the download.
        this.Response.CacheControl = "no-cache";
        this.Response.Expires = -1;
        this.Response.AddHeader("Pragma", "no-cache");
        using (System.IO.MemoryStream sr = new System.IO.MemoryStream()) {
            this.Chart1.SaveImage(sr, System.Web.UI.DataVisualization.Charting.ChartImageFormat.Png);
            string imageBase64String = System.Convert.ToBase64String(sr.ToArray());
            string imageHtmlTag = string.Format("<img src=\'data:image/png;base64,{0}\' />", imageBase64String);
            // Clearing discards anything already buffered, so the file contains only the HTML
            // written below.
            this.Response.Clear();
            this.Response.Buffer = true;
            this.Response.AddHeader("content-disposition", "attachment; filename=CustomerReport.doc");
            this.Response.ContentType = "application/vnd.ms-word";
            this.Response.Charset = "";
            this.Response.ContentEncoding = System.Text.Encoding.UTF8;
            this.Response.Write("<style> TABLE { font: 17px Calibri; border:dotted 1px #999; } td { border:dotted " +
                    "1px #3d3d3d; text-align:center; padding: 2px 5px; } </style>");
            this.Response.Write("<html><body>");
            this.Response.Write("<h3>Customer Report</h3>");
            this.Response.Write(imageHtmlTag);
            this.Response.Write("</body></html>");
            // Ends the response here so the page's normal markup is not appended to the download.
            this.Response.End();
        }
    }

    /// <summary>
    /// Left empty so the base check, which throws when a server control renders outside a form with
    /// runat=server, never runs.
    /// </summary>
    public override void VerifyRenderingInServerForm(System.Web.UI.Control control) {
    }

    /// <summary>
    /// Gives typed access to the request's profile by casting it to DefaultProfile.
    /// </summary>
    protected new System.Web.Profile.DefaultProfile Profile {
        get {
            return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }

    /// <summary>
    /// Gives typed access to the running application object by casting it to the site's global_asax
    /// class.
    /// </summary>
    protected new ASP.global_asax ApplicationInstance {
        get {
            return ((ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }
}
