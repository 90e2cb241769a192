/*
 * Admin page that sets a Disable or Enable status for a chosen seller through spInsertSelleerDC,
 * and on demand lists the sellers returned by spSelectEnableDCSellers. All database work goes
 * through one AuctionUpdate per page instance. The seller list and the status options are bound on
 * the first load only and kept across postbacks by view state. A request without
 * Session["adminid"] is redirected to adminlogout.aspx.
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


public class Forward_Admin_ApplyDigitalcertificate : Page, IRequiresSessionState
{
	[DebuggerNonUserCode]
	protected DefaultProfile Profile => (DefaultProfile)base.Context.Profile;

	[DebuggerNonUserCode]
	protected global_asax ApplicationInstance => (global_asax)base.Context.ApplicationInstance;

	protected DropDownList ddlname;

	protected DropDownList ddlOption;

	protected Button btnSubmit;

	protected LinkButton LinkButton1;

	protected DropDownList ddlDCList;

	protected LinkButton LinkButton2;

	/// <summary>
	/// Created anew for each request, so the Seller and Status set in btnSubmit_click last only for
	/// that request.
	/// </summary>
	private AuctionUpdate admethod = new AuctionUpdate();

	protected void Page_Load(object sender, EventArgs e)
	{
		// Items are added only on the first load; on postbacks the lists come back from view
		// state, and adding them again would duplicate the placeholders.
		if (!base.IsPostBack)
		{
			DataTable sellers = admethod.getSellers("spGetSellers");
			ddlname.DataSource = sellers;
			ddlname.DataTextField = "icname";
			ddlname.DataValueField = "accountcd";
			ddlname.DataBind();
			// Index 0 is a placeholder, which btnSubmit_click rejects by checking SelectedIndex.
			ddlname.Items.Insert(0, "Select Seller");
			// Inserted as plain strings, so each option's value equals its text and Status
			// receives "Disable" or "Enable".
			ddlOption.Items.Insert(0, "Select");
			ddlOption.Items.Insert(1, "Disable");
			ddlOption.Items.Insert(2, "Enable");
		}
		if (Session["adminid"] == null)
		{
			Response.Redirect("adminlogout.aspx");
		}
	}

	protected void btnSubmit_click(object sender, EventArgs arg)
	{
		if (ddlname.SelectedIndex == 0)
		{
			System.Web.UI.ScriptManager.RegisterClientScriptBlock(ddlname, ddlname.GetType(), "Alert", "<script>alert('Select Seller Name')</script>", addScriptTags: false);
			return;
		}
		if (ddlOption.SelectedIndex == 0)
		{
			System.Web.UI.ScriptManager.RegisterClientScriptBlock(ddlOption, ddlOption.GetType(), "Alert", "<script>alert('Select Status')</script>", addScriptTags: false);
			return;
		}
		// Seller is the accountcd of the chosen row, not the icname shown in the list.
		admethod.Seller = ddlname.SelectedValue;
		admethod.Status = ddlOption.SelectedValue;
		admethod.InsertSellerDC("spInsertSelleerDC");
		// Both texts are JavaScript-encoded so that a quote in a seller's name stays inside the
		// alert's string.
		System.Web.UI.ScriptManager.RegisterClientScriptBlock(ddlOption, ddlOption.GetType(), "Alert", "<script>alert('" + HttpUtility.JavaScriptStringEncode(ddlname.SelectedItem.Text) + " is " + HttpUtility.JavaScriptStringEncode(ddlOption.SelectedItem.Text) + "')</script>", addScriptTags: false);
		// Resets both lists so the next submit must choose again.
		ddlname.SelectedIndex = 0;
		ddlOption.SelectedIndex = 0;
	}

	protected void LinkButton1_Click(object sender, EventArgs e)
	{
		GetList();
	}

	protected void LinkButton2_Click(object sender, EventArgs e)
	{
		ddlDCList.Visible = false;
		LinkButton2.Visible = false;
	}

	public void GetList()
	{
		try
		{
			// The list is bound again on each click, so it shows the current result of the
			// procedure. LinkButton2 hides it.
			ddlDCList.Visible = true;
			LinkButton2.Visible = true;
			DataTable dCSellersList = new DataTable();
			dCSellersList = admethod.getDCSellersList("spSelectEnableDCSellers");
			ddlDCList.DataSource = dCSellersList;
			ddlDCList.DataTextField = "IcName";
			ddlDCList.DataValueField = "MemberId";
			ddlDCList.DataBind();
			ddlDCList.Items.Insert(0, "View Seller");
		}
		catch (Exception)
		{
			throw;
		}
	}
}
