/*
 * Runs the admin screen for one live Dutch auction, identified by the Rfqid in the query string.
 * On first load it shows a notice page and ends the response if the auction has not started or is
 * already over. Otherwise PageSetupValue binds, in order, the prices, the bidder ranks, the bid
 * times, the canned messages and the sent messages. Opening price, reserve price and bid decrement
 * can be changed, but only when the new value differs from the copy in ViewState. Timer1 counts
 * down to the end time kept in ViewState, and Timer2 counts down the best-bid time kept in the
 * session. Broadcasts, bid history popups and best-bid time extensions are handled by their own
 * event handlers.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Collections;
using System.Data;
using System.Linq;
using System.Management;
using System.Text;
using System.Web;
using System.Web.Caching;
using System.Web.Profile;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using ASP;
using BusinessLayer;
using DataLayer;
using Color = System.Drawing.Color;


public class Forward_Admin_AuctionDutchbidscreen2 : Page, IRequiresSessionState
{
	/// <summary>
	/// Shared by all lookups and updates. Most methods reset rfqid or AuctionId on it before
	/// calling.
	/// </summary>
	private AuctionViewOnlinePreview auctionViewOnlinePreview = new AuctionViewOnlinePreview();

	private Dataaccess dataaccess = new Dataaccess();

	/// <summary>
	/// Filled by both AdminMessages and Message. Each fills it from the same stored procedure, so
	/// the rows line up with the dropdown items.
	/// </summary>
	private DataTable dtAdminMessages;

	/// <summary>
	/// Used only by the time extension, with RFQID and Dist (minutes) set before
	/// UpdateTimeDifference.
	/// </summary>
	private BLAuctionAddBidders bAddBidders = new BLAuctionAddBidders();

	private ArrayList arSeller;

	protected HtmlHead Head1;

	protected AjaxControlToolkit.ToolkitScriptManager ScriptManager1;

	protected Label lblrfqid;

	protected Label lblrfqdesc;

	protected TextBox TxtOpening;

	protected Label lblStartTime;

	protected TextBox txtBidIncrement;

	protected Label lblEndtime;

	protected Label lblauctionid;

	protected TextBox txtReservePrice;

	protected Timer Timer1;

	protected TextBox txtTimeRemaining;

	protected UpdatePanel UpdatePanel1;

	protected DropDownList ddTime;

	protected RadioButton rbtnForAllLot;

	protected ImageButton imgBtnExtend;

	protected Label Label1;

	protected Timer Timer2;

	protected TextBox Bestbidleftime;

	protected UpdatePanel UpdatePanel2;

	protected HtmlTableRow trBestBidTime;

	protected LinkButton lnlNORB;

	protected LinkButton lnlNOOB;

	protected GridView grvAuctionBiddersRankPreview;

	protected HtmlTableRow auctionbidtb;

	protected GridView grvbestbid;

	protected HtmlTableRow bestbidtr;

	protected DropDownList DDLMessage;

	protected TextBox txtMessage;

	protected Label lblcharrem;

	protected RadioButton rbtnBuyers;

	protected RadioButton rbtnSeller;

	protected RadioButton rbtnBoth;

	protected Button btnBrodcast;

	protected GridView grvMessages;

	protected Image imgClose;

	protected GridView DLNORB;

	protected Panel pnlExport;

	protected Image imgClose1;

	protected GridView DLNOOFONLINEBUYERS;

	protected Panel pnlExport1;

	protected Image imgClose2;

	protected GridView GridView1;

	protected Panel Panel1;

	protected LinkButton lnkFake;

	protected AjaxControlToolkit.ModalPopupExtender ModalPopupExtender3;

	protected AjaxControlToolkit.ModalPopupExtender ModalPopupExtender1;

	protected AjaxControlToolkit.ModalPopupExtender ModalPopupExtender2;

	protected HtmlForm form1;

	[DebuggerNonUserCode]
	protected DefaultProfile Profile => (DefaultProfile)base.Context.Profile;

	[DebuggerNonUserCode]
	protected global_asax ApplicationInstance => (global_asax)base.Context.ApplicationInstance;

	/// <summary>
	/// Postbacks only re-check the admin session. Everything else runs on the first load, when the
	/// auction's start and end checks decide what is shown.
	/// </summary>
	protected void Page_Load(object sender, EventArgs e)
	{
		ViewRegisterAuctions viewRegisterAuctions = new ViewRegisterAuctions();
		if (base.IsPostBack)
		{
			if (Session["adminid"] == null || Session["adminid"].ToString().Trim() == "")
			{
				Response.Redirect("adminlogout.aspx");
			}
			return;
		}
		if (Session["adminid"] != null && Session["adminid"].ToString().Trim() != "")
		{
			if (base.Request.QueryString.Count > 0)
			{
				grvbestbid.Visible = false;
				viewRegisterAuctions.rfqid = base.Request.QueryString["Rfqid"].ToString();
				// Each check returns "1" when its condition holds. The end check is tested first,
				// so an ended auction shows "Lot Over" whatever the start check returns.
				string text = viewRegisterAuctions.ValidateDutchstarttime();
				string text2 = viewRegisterAuctions.validateDutchendtime();
				if (text2.ToString() != "1")
				{
					if (text.ToString() != "1")
					{
						PageSetupValue();
						return;
					}
					// Clears and ends the response so that only this notice is sent and no
					// controls render.
					Response.Clear();
					Response.Write("<table align='center'><tr style='height: 180px'><td></td></tr><tr width='90%'><td style='font-family: Verdana; font-size: small; font-weight: bold'><div style='color:Green'><b>Auction not yet started</div></td></tr></table></b>");
					Response.End();
					return;
				}
				Response.Clear();
				Response.Write("<table align='center'><tr style='height: 180px'><td></td></tr><tr width='90%'><td style='font-family: Verdana; font-size: small; font-weight: bold'><b>Lot Over</td></tr></table></b>");
				Response.End();
				return;
			}
			// Reached when there is no query string at all.
			Response.Clear();
			Response.Write("<table align='center'><tr style='height: 180px'><td></td></tr><tr width='90%'><td style='font-family:Verdana; font-size:X-small;font-weight: normal'><b>CLICK ON AUCTION ID TO SEE AUCTION DETAILS</td></tr></table></b>");
			Response.End();
		}
		else if (Session["adminid"] == null)
		{
			// Both branches send a missing or blank admin ID to the logout page.
			Response.Redirect("adminlogout.aspx");
		}
		else if (Session["adminid"].ToString().Trim() == "")
		{
			Response.Redirect("adminlogout.aspx");
		}
	}

	/// <summary>
	/// Order matters: BindLinks fills the ViewState prices used by the change handlers, and
	/// AdminMessages must bind the dropdown before Message reads its SelectedIndex.
	/// </summary>
	public void PageSetupValue()
	{
		if (Session["adminid"] == null)
		{
			Response.Redirect("~/admin.aspx");
			return;
		}
		BindLinks();
		AuctionBiddersRankPreview();
		AuctionBidTimePreview();
		AdminMessages();
		Message();
		AuctionMessages();
	}

	public void AdminMessages()
	{
		dtAdminMessages = dataaccess.GetDatatableExecuteStoreProcedure("GetAdminMessages");
		DDLMessage.DataSource = dtAdminMessages;
		DDLMessage.DataTextField = "Name";
		DDLMessage.DataBind();
	}

	public void Message()
	{
		dtAdminMessages = dataaccess.GetDatatableExecuteStoreProcedure("GetAdminMessages");
		// Uses the dropdown position as a row index into a fresh copy of the same table. An empty
		// table leaves SelectedIndex at -1, and this line then throws.
		int selectedIndex = Convert.ToInt32(DDLMessage.SelectedIndex);
		txtMessage.Text = dtAdminMessages.Rows[selectedIndex]["Message"].ToString();
	}

	/// <summary>
	/// Fills the price fields and their ViewState copies from the Dutch auction details. If there
	/// are none, it shows "-" placeholders and checks for a best-bid table instead.
	/// </summary>
	public void BindLinks()
	{
		DataTable detailsDutch = new DataTable();
		auctionViewOnlinePreview.rfqid = base.Request.QueryString["Rfqid"].ToString();
		detailsDutch = auctionViewOnlinePreview.GetDutchAuctionPreviewDetails();
		if (detailsDutch != null && detailsDutch.Rows.Count > 0)
		{
			char[] separator = new char[1] { ':' };
			detailsDutch.Rows[0]["ItemName"].ToString().Split(separator);
			lblrfqid.Text = detailsDutch.Rows[0]["RfqID"].ToString();
			lblrfqdesc.Text = detailsDutch.Rows[0]["rfqdescription"].ToString();
			lblauctionid.Text = detailsDutch.Rows[0]["AuctionId"].ToString();
			TxtOpening.Text = detailsDutch.Rows[0]["openingprice"].ToString();
			// The ViewState copies hold the values as loaded, so the change handlers can tell
			// whether the admin edited a field.
			ViewState["OPENINGPRICE"] = detailsDutch.Rows[0]["openingprice"].ToString();
			txtBidIncrement.Text = detailsDutch.Rows[0]["bidincrement"].ToString();
			ViewState["BIDINCREMENT"] = detailsDutch.Rows[0]["bidincrement"].ToString();
			txtReservePrice.Text = detailsDutch.Rows[0]["reserveprice"].ToString();
			ViewState["RESERVEPRICE"] = detailsDutch.Rows[0]["reserveprice"].ToString();
			ViewState["VALUETYPE"] = detailsDutch.Rows[0]["ValueType"].ToString();
			return;
		}
		// Without details, ViewState prices are not set. The change handlers then fail when they
		// read them.
		lblrfqid.Text = base.Request.QueryString["Rfqid"].ToString();
		lblrfqdesc.Text = "-";
		lblauctionid.Text = "-";
		TxtOpening.Text = "-";
		txtBidIncrement.Text = "-";
		DataTable bestBidTable = new DataTable();
		auctionViewOnlinePreview.rfqid = base.Request.QueryString["Rfqid"].ToString();
		bestBidTable = auctionViewOnlinePreview.GetBestBidTable();
		if (bestBidTable != null && bestBidTable.Rows.Count > 0)
		{
			bestbidtr.Visible = true;
			auctionbidtb.Visible = false;
			grvbestbid.Visible = true;
			grvbestbid.DataSource = bestBidTable;
			grvbestbid.DataBind();
			trBestBidTime.Visible = true;
			// Timer2 runs only while a best-bid table exists, and LoadBestBidTimeDiff sets the
			// session values it reads.
			Timer2.Enabled = true;
			auctionViewOnlinePreview.rfqid = base.Request.QueryString["Rfqid"].ToString();
			LoadBestBidTimeDiff();
		}
		else
		{
			trBestBidTime.Visible = false;
			Timer2.Enabled = false;
		}
	}

	/// <summary>
	/// Stores the best-bid time left together with the moment it was read. Timer2 can then count
	/// down locally without querying again on each tick.
	/// </summary>
	public void LoadBestBidTimeDiff()
	{
		DataTable bestBidTimediff = auctionViewOnlinePreview.GetBestBidTimediff();
		if (bestBidTimediff != null && bestBidTimediff.Rows.Count > 0)
		{
			// TimeDifference must be text that TimeSpan.Parse accepts, such as "00:10:00".
			TimeSpan value = TimeSpan.Parse(bestBidTimediff.Rows[0]["TimeDifference"].ToString());
			Session["BestBidTimeDiff"] = value;
			Session["BestBidTimeDiffSetAt"] = DateTime.Now;
		}
	}

	public void AuctionBidTimePreview()
	{
		FillExtendTime();
		BindOnlineBidDateTimeDetails();
	}

	/// <summary>
	/// Keeps the parsed end time in ViewState["EndDate"] for Timer1, and shows start and end as
	/// long time strings.
	/// </summary>
	public void BindOnlineBidDateTimeDetails()
	{
		DataTable onlineBidDateTimeDetailsDutch = new DataTable();
		auctionViewOnlinePreview.rfqid = base.Request.QueryString["Rfqid"].ToString();
		onlineBidDateTimeDetailsDutch = auctionViewOnlinePreview.GetOnlineBidDateTimeDetailsDutch();
		if (onlineBidDateTimeDetailsDutch.Rows.Count > 0)
		{
			DateTime dateTime = default(DateTime);
			DateTime dateTime2 = default(DateTime);
			dateTime = DateTime.Parse(onlineBidDateTimeDetailsDutch.Rows[0]["StartTime"].ToString());
			dateTime2 = DateTime.Parse(onlineBidDateTimeDetailsDutch.Rows[0]["EndTime"].ToString());
			ViewState["EndDate"] = dateTime2;
			lblStartTime.Text = dateTime.ToLongTimeString();
			lblEndtime.Text = dateTime2.ToLongTimeString();
		}
	}

	/// <summary>
	/// Rebuilt from scratch on each setup so items are not added twice: "Select" with value 0, then
	/// 1 to 60. The selected value is passed as the extension minutes.
	/// </summary>
	public void FillExtendTime()
	{
		ddTime.Items.Clear();
		System.Web.UI.WebControls.ListItem listItem = new System.Web.UI.WebControls.ListItem();
		listItem.Text = "Select";
		listItem.Value = "0";
		ddTime.Items.Add(listItem);
		for (int i = 1; i <= 60; i++)
		{
			System.Web.UI.WebControls.ListItem listItem2 = new System.Web.UI.WebControls.ListItem();
			listItem2.Text = i.ToString();
			listItem2.Value = i.ToString();
			ddTime.Items.Add(listItem2);
		}
	}

	/// <summary>
	/// Sends either the edited text or the selected canned message to buyers (B), seller (S) or
	/// both (C), marked as coming from the admin (A).
	/// </summary>
	protected void btnBrodcast_Click(object sender, EventArgs e)
	{
		if (base.Request.QueryString.Count <= 0)
		{
			return;
		}
		auctionViewOnlinePreview.rfqid = base.Request.QueryString["Rfqid"].ToString();
		// The dropdown sets only DataTextField, so each item's value equals its text. The edited
		// text box is therefore used whenever the selected item has text.
		if (DDLMessage.SelectedValue != "")
		{
			// Single quotes are doubled, as for a SQL string literal.
			auctionViewOnlinePreview.Message = txtMessage.Text.Replace("'", "''");
		}
		else
		{
			auctionViewOnlinePreview.Message = DDLMessage.SelectedItem.Text.Replace("'", "''");
		}
		// If no radio button is checked, MessageTo keeps whatever value the shared object already
		// had.
		if (rbtnBuyers.Checked)
		{
			auctionViewOnlinePreview.MessageTo = "B";
		}
		else if (rbtnSeller.Checked)
		{
			auctionViewOnlinePreview.MessageTo = "S";
		}
		else if (rbtnBoth.Checked)
		{
			auctionViewOnlinePreview.MessageTo = "C";
		}
		// The blank check looks at the text box even when the dropdown text was chosen.
		if (txtMessage.Text == "")
		{
			System.Web.UI.ScriptManager.RegisterStartupScript(Page, GetType(), "temp", "<script type='text/javascript'> alert('Message Should not be blank');</script>", addScriptTags: false);
			txtMessage.Text = "";
			return;
		}
		auctionViewOnlinePreview.MessageFrom = "A";
		// Only a successful insert reloads the message grid and clears the box.
		if (auctionViewOnlinePreview.InsertOnlineDutchAuctionMessage())
		{
			AuctionMessages();
			System.Web.UI.ScriptManager.RegisterStartupScript(Page, GetType(), "temp", "<script type='text/javascript'> alert('Message Has been sent');</script>", addScriptTags: false);
			txtMessage.Text = "";
		}
	}

	public void AuctionMessages()
	{
		DataTable auctionDutchMessages = new DataTable();
		auctionViewOnlinePreview.rfqid = base.Request.QueryString["Rfqid"].ToString();
		auctionDutchMessages = auctionViewOnlinePreview.GetAuctionDutchMessages();
		// Adds a display label per message. With 3 rows, rows 0, 1 and 2 get "Msg3", "Msg2" and
		// "Msg1", so numbering counts down from the row count.
		DataColumn dataColumn = new DataColumn("MsgCnt");
		auctionDutchMessages.Columns.Add(dataColumn);
		if (auctionDutchMessages.Rows.Count > 0)
		{
			for (int i = 0; i < auctionDutchMessages.Rows.Count; i++)
			{
				auctionDutchMessages.Rows[i]["MsgCnt"] = "<b>Msg" + (auctionDutchMessages.Rows.Count - i) + " :</b>";
			}
		}
		grvMessages.DataSource = auctionDutchMessages;
		grvMessages.DataBind();
	}

	protected void grvAuctionBiddersRankPreview_RowCreated(object sender, GridViewRowEventArgs e)
	{
	}

	/// <summary>
	/// Opens a popup with one bidder's bid history. The command argument is the row index, and that
	/// row's data key is the buyer auction ID.
	/// </summary>
	protected void grvAuctionBiddersRankPreview_RowCommand(object sender, GridViewCommandEventArgs e)
	{
		if (e.CommandName == "ieloginname")
		{
			int rowIndex = Convert.ToInt32(e.CommandArgument);
			_ = grvAuctionBiddersRankPreview.Rows[rowIndex];
			string text = grvAuctionBiddersRankPreview.DataKeys[rowIndex].Value.ToString().Trim();
			DataTable bidhistory = new DataTable();
			auctionViewOnlinePreview.buyerauctionid = text.ToString();
			bidhistory = auctionViewOnlinePreview.GetBidhistory();
			GridView1.DataSource = bidhistory;
			GridView1.DataBind();
			ModalPopupExtender3.Show();
		}
	}

	/// <summary>
	/// Gives each cell a tooltip with its own text and shades the first data row light green. Rows
	/// whose second cell reads "L1" get that cell shaded orange-red.
	/// </summary>
	protected void grvAuctionBiddersRankPreview_RowDataBound(object sender, GridViewRowEventArgs e)
	{
		if (e.Row.RowType == DataControlRowType.DataRow)
		{
			for (int i = 0; i < e.Row.Cells.Count; i++)
			{
				e.Row.Cells[i].ToolTip = e.Row.Cells[i].Text;
			}
			if (e.Row.RowIndex == 0)
			{
				e.Row.BackColor = Color.LightGreen;
			}
		}
		if (grvAuctionBiddersRankPreview.Rows.Count > 0 && e.Row.RowType == DataControlRowType.DataRow && e.Row.Cells[1].Text.ToString().Trim() == "L1")
		{
			e.Row.Cells[1].BackColor = Color.OrangeRed;
		}
	}

	protected void DDLMessage_SelectedIndexChanged(object sender, EventArgs e)
	{
		Message();
	}

	/// <summary>
	/// Fills the registered and online buyer counts from the first rank row, then binds the rank
	/// grid and the two buyer lists shown in popups.
	/// </summary>
	public void AuctionBiddersRankPreview()
	{
		DataTable registeredbidders = new DataTable();
		DataTable nOOFAONLINEBuyers = new DataTable();
		auctionViewOnlinePreview.rfqid = base.Request.QueryString["Rfqid"].ToString();
		registeredbidders = auctionViewOnlinePreview.GetAuctionBiddersRankDetailsDutch();
		if (registeredbidders.Rows.Count > 0)
		{
			lnlNORB.Text = "";
			lnlNORB.Text = "Registered Buyers: " + registeredbidders.Rows[0]["RegBidders"].ToString();
			lnlNOOB.Text = "";
			lnlNOOB.Text = "Online Buyers: " + registeredbidders.Rows[0]["OnlineBidders"].ToString();
		}
		grvAuctionBiddersRankPreview.DataSource = auctionViewOnlinePreview.GetHighestBidauctionDetailsforadminDutch();
		grvAuctionBiddersRankPreview.DataBind();
		// The same local is reused: first for the registered-buyer list, then for the online-buyer
		// list.
		nOOFAONLINEBuyers = auctionViewOnlinePreview.GetNOOFARBuyersDutch();
		DLNORB.DataSource = nOOFAONLINEBuyers;
		DLNORB.DataBind();
		nOOFAONLINEBuyers = auctionViewOnlinePreview.GetNOOFAONLINEBuyersDutch();
		DLNOOFONLINEBUYERS.DataSource = nOOFAONLINEBuyers;
		DLNOOFONLINEBUYERS.DataBind();
	}

	/// <summary>
	/// Changes the opening price. It needs a number that differs from ViewState["OPENINGPRICE"] and
	/// is greater than the current bid decrement. Example: decrement 50 allows 1000 but rejects 40.
	/// </summary>
	protected void ImgChangeOpening_Click(object sender, ImageClickEventArgs e)
	{
		if (base.Request.QueryString.Count <= 0)
		{
			return;
		}
		auctionViewOnlinePreview.AuctionId = lblauctionid.Text;
		// The notice text is built before validation, using the raw input and the stored value
		// type.
		auctionViewOnlinePreview.Description = "Opening Amount has been changed to " + TxtOpening.Text.Trim() + " " + ViewState["VALUETYPE"].ToString() + ".Kindly refresh your bidding screen";
		if (TxtOpening.Text == "")
		{
			System.Web.UI.ScriptManager.RegisterStartupScript(Page, GetType(), "temp", "<script type='text/javascript'> alert('Opening Amount Should not be blank');</script>", addScriptTags: false);
			return;
		}
		if (!decimal.TryParse(TxtOpening.Text.Trim(), out decimal openingPrice))
		{
			System.Web.UI.ScriptManager.RegisterStartupScript(Page, GetType(), "temp", "<script type='text/javascript'> alert('Opening Amount should be a valid number');</script>", addScriptTags: false);
			return;
		}
		auctionViewOnlinePreview.OpeningPrice = openingPrice;
		auctionViewOnlinePreview.UpdateType = 'O';
		if (TxtOpening.Text == "")
		{
			System.Web.UI.ScriptManager.RegisterStartupScript(Page, GetType(), "temp", "<script type='text/javascript'> alert('Opening Amount Should not be blank');</script>", addScriptTags: false);
			return;
		}
		decimal result = decimal.Parse(ViewState["OPENINGPRICE"].ToString());
		if (decimal.Parse(TxtOpening.Text) != result)
		{
			// The decrement is read from its text box. A "-" placeholder there makes decimal.Parse
			// throw.
			if (decimal.Parse(TxtOpening.Text) > decimal.Parse(txtBidIncrement.Text))
			{
				if (auctionViewOnlinePreview.UpdateOpeningBalance())
				{
					System.Web.UI.ScriptManager.RegisterStartupScript(Page, GetType(), "temp", "<script type='text/javascript'> alert('Opening price is changed to " + TxtOpening.Text + " ');</script>", addScriptTags: false);
					TxtOpening.ForeColor = Color.Green;
					BindLinks();
				}
			}
			else
			{
				System.Web.UI.ScriptManager.RegisterStartupScript(Page, GetType(), "temp", "<script type='text/javascript'> alert('Opening price must be greater than decrement value');</script>", addScriptTags: false);
			}
		}
		// Setting the box to "0" is temporary: PageSetupValue runs BindLinks, which puts back the
		// stored price or "-".
		TxtOpening.Text = "0";
		PageSetupValue();
	}

	/// <summary>
	/// Changes the reserve price with the same steps as the opening price, but with no range rule.
	/// A non-numeric entry throws at decimal.Parse.
	/// </summary>
	protected void imgbtnChangeReserve_Click(object sender, ImageClickEventArgs e)
	{
		if (base.Request.QueryString.Count <= 0)
		{
			return;
		}
		auctionViewOnlinePreview.AuctionId = lblauctionid.Text;
		auctionViewOnlinePreview.Description = "Reserved Amount has been changed to " + txtReservePrice.Text.Trim() + " " + ViewState["VALUETYPE"].ToString() + ".Kindly refresh your bidding screen";
		if (txtReservePrice.Text == "")
		{
			System.Web.UI.ScriptManager.RegisterStartupScript(Page, GetType(), "temp", "<script type='text/javascript'> alert('Reserver Amount Should not be blank');</script>", addScriptTags: false);
			return;
		}
		auctionViewOnlinePreview.ReservePrice = decimal.Parse(txtReservePrice.Text.Trim());
		auctionViewOnlinePreview.UpdateType = 'R';
		if (txtReservePrice.Text == "")
		{
			System.Web.UI.ScriptManager.RegisterStartupScript(Page, GetType(), "temp", "<script type='text/javascript'> alert('Reserver price Should not be blank');</script>", addScriptTags: false);
			return;
		}
		decimal result = decimal.Parse(ViewState["RESERVEPRICE"].ToString());
		// The && short-circuits, so UpdateReservePrice is called only when the value differs from
		// ViewState["RESERVEPRICE"].
		if (decimal.Parse(txtReservePrice.Text) != result && auctionViewOnlinePreview.UpdateReservePrice())
		{
			System.Web.UI.ScriptManager.RegisterStartupScript(Page, GetType(), "temp", "<script type='text/javascript'> alert('Reserve price is changed to " + txtReservePrice.Text + "');</script>", addScriptTags: false);
			BindLinks();
			txtReservePrice.ForeColor = Color.Green;
		}
		txtReservePrice.Text = "0";
		PageSetupValue();
	}

	/// <summary>
	/// Shows the time left to ViewState["EndDate"]. Once the end is reached, it replaces the whole
	/// response with an "Auction Over" notice.
	/// </summary>
	protected void Timer1_Tick(object sender, EventArgs e)
	{
		if (ViewState["EndDate"] != null)
		{
			DateTime now = DateTime.Now;
			DateTime dateTime = default(DateTime);
			dateTime = DateTime.Parse(ViewState["EndDate"].ToString());
			TimeSpan timeSpan = dateTime.Subtract(now);
			// True once the span is zero or negative, and also when less than one whole second
			// remains, since all parts are then 0.
			if (timeSpan.Days <= 0 && timeSpan.Hours <= 0 && timeSpan.Minutes <= 0 && timeSpan.Seconds <= 0)
			{
				Response.Clear();
				Response.Write("<table align='center'><tr style='height: 180px'><td></td></tr><tr width='90%'><td><b>Auction Over</td></tr></table></b>");
				Response.End();
			}
			// For example, 1 h 2 m 3 s gives "1 Hrs : 2 Mins : 3 Secs ". Response.End above stops
			// the request before this line once the auction is over.
			string text = (int)timeSpan.TotalHours + " Hrs : " + timeSpan.Minutes + " Mins : " + timeSpan.Seconds + " Secs ";
			txtTimeRemaining.Text = text;
		}
	}

	/// <summary>
	/// Changes the bid decrement. The new value must differ from ViewState["BIDINCREMENT"] and be
	/// below the opening price. Example: opening 1000 allows 20 but rejects 1200.
	/// </summary>
	protected void ImgbtnChangeInc_Click(object sender, ImageClickEventArgs e)
	{
		if (base.Request.QueryString.Count <= 0)
		{
			return;
		}
		auctionViewOnlinePreview.AuctionId = lblauctionid.Text;
		auctionViewOnlinePreview.Description = "Bid decrement  has been changed to " + txtBidIncrement.Text.Trim() + " " + ViewState["VALUETYPE"].ToString() + ".Kindly refresh your bidding screen";
		if (txtBidIncrement.Text == "")
		{
			System.Web.UI.ScriptManager.RegisterStartupScript(Page, GetType(), "temp", "<script type='text/javascript'> alert('Bid decrement Should not be blank');</script>", addScriptTags: false);
			return;
		}
		auctionViewOnlinePreview.BidIncrement = decimal.Parse(txtBidIncrement.Text.Trim());
		auctionViewOnlinePreview.UpdateType = 'B';
		if (txtBidIncrement.Text == "")
		{
			System.Web.UI.ScriptManager.RegisterStartupScript(Page, GetType(), "temp", "<script type='text/javascript'> alert('Bid decrement should not be blank');</script>", addScriptTags: false);
			return;
		}
		decimal result = decimal.Parse(ViewState["BIDINCREMENT"].ToString());
		if (decimal.Parse(txtBidIncrement.Text) != result)
		{
			if (decimal.Parse(txtBidIncrement.Text) < decimal.Parse(TxtOpening.Text))
			{
				// The decrement is saved through UpdateOpeningBalance, with UpdateType 'B' telling
				// which value to change.
				if (auctionViewOnlinePreview.UpdateOpeningBalance())
				{
					System.Web.UI.ScriptManager.RegisterStartupScript(Page, GetType(), "temp", "<script type='text/javascript'> alert('Bid decrement is changed to " + txtBidIncrement.Text + "');</script>", addScriptTags: false);
					BindLinks();
					txtBidIncrement.ForeColor = Color.Green;
				}
			}
			else
			{
				System.Web.UI.ScriptManager.RegisterStartupScript(Page, GetType(), "temp", "<script type='text/javascript'> alert('Bid decrement must be less than Opening price');</script>", addScriptTags: false);
			}
		}
		txtBidIncrement.Text = "0";
		PageSetupValue();
	}

	/// <summary>
	/// Returns the MAC address of the first IP-enabled adapter on the machine running this code,
	/// with colons removed, for example "001A2B3C4D5E". Returns "" if no adapter is IP-enabled.
	/// </summary>
	public string GetMACAddress()
	{
		ManagementClass managementClass = new ManagementClass("Win32_NetworkAdapterConfiguration");
		ManagementObjectCollection instances = managementClass.GetInstances();
		string text = string.Empty;
		foreach (ManagementObject item in instances)
		{
			// Only the first IP-enabled adapter is taken, but every adapter object is still
			// disposed.
			if (text == string.Empty && (bool)item["IPEnabled"])
			{
				text = item["MacAddress"].ToString();
			}
			item.Dispose();
		}
		return text.Replace(":", "");
	}

	/// <summary>
	/// Extends the best-bid time for all lots by the selected minutes. Nothing happens unless
	/// rbtnForAllLot is checked.
	/// </summary>
	protected void imgBtnExtend_Click(object sender, ImageClickEventArgs e)
	{
		if (rbtnForAllLot.Checked)
		{
			DataTable dataTable = new DataTable();
			// Query string lookups ignore key case, so "RFqid" reads the same value as "Rfqid".
			bAddBidders.RFQID = base.Request.QueryString["RFqid"].ToString().Trim();
			bAddBidders.Dist = ddTime.SelectedValue.ToString();
			// Logs the extension with the admin ID, client IP and server MAC before the update
			// runs, so the log entry is written even when the update fails.
			UserLoginn userLoginn = new UserLoginn();
			userLoginn.Pageflag = "Best Bid Time extended";
			userLoginn.Flag = "Dutch Auction Time Extend ";
			userLoginn.Pagefrom = "Time Extended For Best Bid Dutch Auction " + base.Request.QueryString["RFqid"].ToString().Trim() + " By " + ddTime.SelectedValue.ToString() + " min";
			userLoginn.AuctionidFrom = base.Request.QueryString["RFqid"].ToString().Trim();
			userLoginn.AuctionidTo = "-";
			userLoginn.AdminId = Session["adminid"].ToString();
			userLoginn.AdminIpaddress = Request.ServerVariables["REMOTE_ADDR"];
			userLoginn.MacAddress = GetMACAddress();
			userLoginn.insertadmintrackbestbidtimeext();
			dataTable = bAddBidders.UpdateTimeDifference();
			if (dataTable.Rows.Count > 0)
			{
				// The first cell of the first row must read "Success". Any other value, or no
				// rows, shows "Failed".
				if (dataTable.Rows[0][0].ToString() == "Success")
				{
					ClientScript.RegisterStartupScript(GetType(), "Message", "<SCRIPT LANGUAGE='javascript'>window.alert('Best bid time extend');</script>");
				}
				else
				{
					ClientScript.RegisterStartupScript(GetType(), "Message", "<SCRIPT LANGUAGE='javascript'>window.alert('Failed');</script>");
				}
			}
			else
			{
				ClientScript.RegisterStartupScript(GetType(), "Message", "<SCRIPT LANGUAGE='javascript'>window.alert('Failed');</script>");
			}
			PageSetupValue();
		}
	}

	/// <summary>
	/// Opens the details page in a new window only when the query string has an AuctionId. The ID
	/// is URL-encoded.
	/// </summary>
	protected void lnkAuctioniD_Click(object sender, EventArgs e)
	{
		if (base.Request.QueryString["AuctionId"] != null)
		{
			StringBuilder script = new StringBuilder();
			script.Append("<script type=\"text/javascript\">");
			script.Append("window.open(\"AuctionDetails.aspx?AuctionId=" + HttpUtility.UrlEncode(base.Request.QueryString["AuctionId"].ToString()) + "\");");
			script.Append("</script>");
			System.Web.UI.ScriptManager.RegisterStartupScript(Page, GetType(), "temp", script.ToString(), addScriptTags: false);
		}
	}

	protected void lnlNORB_Click(object sender, EventArgs e)
	{
	}

	/// <summary>
	/// Both paging handlers set the new page and rebind the whole rank section, which re-queries
	/// all of its grids.
	/// </summary>
	protected void DLNORB_PageIndexChanging(object sender, GridViewPageEventArgs e)
	{
		DLNORB.PageIndex = e.NewPageIndex;
		AuctionBiddersRankPreview();
	}

	protected void DLNOOFONLINEBUYERS_PageIndexChanging(object sender, GridViewPageEventArgs e)
	{
		DLNOOFONLINEBUYERS.PageIndex = e.NewPageIndex;
		AuctionBiddersRankPreview();
	}

	/// <summary>
	/// Gives header cells and then every data cell sequential tab indexes from 221. Example: 4
	/// columns and 2 rows give 221–224, 225–228 and 229–232. The indexes must stay within short
	/// range, or short.Parse throws.
	/// </summary>
	protected void grvAuctionBiddersRankPreview_DataBound(object sender, EventArgs e)
	{
		int num = 221;
		GridViewRow headerRow = grvAuctionBiddersRankPreview.HeaderRow;
		if (grvAuctionBiddersRankPreview.Rows.Count > 0)
		{
			for (int i = 0; i < headerRow.Cells.Count; i++)
			{
				TableCell tableCell = headerRow.Cells[i];
				int num2 = num++;
				tableCell.TabIndex = short.Parse(num2.ToString());
			}
			for (int j = 0; j < grvAuctionBiddersRankPreview.Rows.Count; j++)
			{
				for (int k = 0; k < headerRow.Cells.Count; k++)
				{
					TableCell tableCell2 = grvAuctionBiddersRankPreview.Rows[j].Cells[k];
					int num2 = num++;
					tableCell2.TabIndex = short.Parse(num2.ToString());
				}
			}
		}
	}

	/// <summary>
	/// Shows the best-bid time left as the stored difference minus the time since it was stored.
	/// Example: 00:10:00 stored at 10:00:00 and a tick at 10:03:20 shows "00:06:40".
	/// </summary>
	protected void Timer2_Tick(object sender, EventArgs e)
	{
		if (Session["BestBidTimeDiff"] != null && Session["BestBidTimeDiffSetAt"] != null)
		{
			TimeSpan timeSpan = (TimeSpan)Session["BestBidTimeDiff"];
			DateTime dateTime = (DateTime)Session["BestBidTimeDiffSetAt"];
			TimeSpan timeSpan2 = default(TimeSpan);
			TimeSpan timeSpan3 = default(TimeSpan);
			DateTime now = DateTime.Now;
			timeSpan2 = now.Subtract(dateTime);
			timeSpan3 = timeSpan.Subtract(timeSpan2);
			// At or past zero, shows 00:00:00 and stops Timer2 until BindLinks enables it again.
			if (timeSpan3.TotalSeconds <= 0.0)
			{
				Bestbidleftime.Text = "00:00:00";
				Timer2.Enabled = false;
			}
			else
			{
				// Only the Hours part is shown, so whole days in the span do not appear.
				Bestbidleftime.Text = timeSpan3.Hours.ToString("00") + ":" + timeSpan3.Minutes.ToString("00") + ":" + timeSpan3.Seconds.ToString("00");
			}
		}
	}
}
