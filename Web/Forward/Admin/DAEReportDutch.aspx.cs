/*
 * Lets a signed-in admin pick a seller and an auction id range for a Dutch auction report. It
 * checks through AuctionDetailsView that the range belongs to that seller and, on a match, sends
 * the browser to DutchDAEReport.aspx. The first load binds the seller list from a stored
 * procedure, with a placeholder at the top. On submit, CheckSellerName and then
 * CheckSelectedSeller check the seller. Only a "True" result clears fifteen session keys, refills
 * them from the checked report columns, and redirects with the range and the yes/no choice in the
 * query string.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;

using BusinessLayer;

public class Forward_Admin_DAEReportDutch : System.Web.UI.Page
{
    protected Label lblSellerName;
    protected DropDownList DdlSeller;
    protected Label lblAuctionIdFrom;
    protected TextBox txtAuctionIdFrom;
    protected Label lblAuctionIdTo;
    protected TextBox txtAuctionIdTo;
    protected DropDownList ddlYesNo;
    protected CheckBoxList chkAuctionList;
    protected ImageButton imgbtnSubmit;

    /// <summary>
    /// These are per-request instances: dt holds the seller table on first load, and Dts carries
    /// the seller and range into the match check.
    /// </summary>
    DataTable dt = new DataTable();
    AuctionDetailsView Dts = new AuctionDetailsView();
    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            //Retreiving value(s) from Session
            if (Session["adminid"] == null)
            {
                // With no admin id the page goes to the logout page, and Response.Redirect(string)
                // ends the request here.
                Response.Redirect("adminlogout.aspx");
            }
            else if (!IsPostBack)
            {
                // This runs only on the first load, so on postbacks the seller list and its
                // selection come back from ViewState.
                dt = getsellername();
                if (dt.Rows.Count > 0)
                {
                    DdlSeller.DataSource = dt;
                    DdlSeller.DataTextField = "icname";
                    DdlSeller.DataValueField = "accountcd";
                    DdlSeller.DataBind();
                    // The placeholder's value defaults to its text, which is why
                    // CheckSelectedSeller can compare SelectedValue against the same string. When
                    // the procedure returns no rows, the list is left unbound and gets no
                    // placeholder.
                    DdlSeller.Items.Insert(0, new ListItem("Select Seller Name"));
                }
            }
        }
        catch (Exception exc)
        {
        }
    }

    /// <summary>
    /// Runs the "adminsellername" stored procedure and returns its table, whose icname and
    /// accountcd columns Page_Load binds as the seller text and value.
    /// </summary>
    private DataTable getsellername()
    {
        DataLayer.Dataaccess objdata = new DataLayer.Dataaccess();
        DataTable eventlist = new DataTable();
        eventlist = objdata.GetDatatableExecuteStoreProcedure("adminsellername");
        return eventlist;
    }
    #region Control Events
    protected void imgbtnSubmit_Click(object sender, ImageClickEventArgs e)
    {
        // Validation happens in two steps: CheckSellerName rejects the placeholder, then
        // CheckSelectedSeller asks the business layer whether the range matches the seller.
        CheckSellerName();
    }
    #endregion
    #region UserDefind Functions
    private void CheckSelectedSeller()
    {
        if (DdlSeller.SelectedValue.ToString() != "Select Seller Name")
        {
            Dts.FromAuction = txtAuctionIdFrom.Text;
            Dts.ToAuction = txtAuctionIdTo.Text;
            Dts.SellerID = DdlSeller.SelectedValue.ToString();
            // The result is a status string, and only the four values tested below are handled.
            // Any other value leaves the page as it is, with no message.
            string strcheck = Dts.CheckSelectedSeller();
            if (strcheck == "True")
            {
                // Clearing comes first so that keys for columns left unchecked in this run are
                // null rather than kept from an earlier run.
                ClearSessionvariable();
                ReduceChek();
                // The report reads the range and the yes flag from the query string and the chosen
                // columns from Session; yes is the dropdown's index, not its value. The redirect
                // ends the request, so the tests below don't run after a match.
                Response.Redirect("DutchDAEReport.aspx?AuctionIdFrom=" + txtAuctionIdFrom.Text.ToString() + "&AuctionIdTo=" + txtAuctionIdTo.Text.ToString() + "&yes=" + ddlYesNo.SelectedIndex.ToString());
            }
            if (strcheck == "False")
            {
                ScriptManager.RegisterClientScriptBlock(DdlSeller, DdlSeller.GetType(), "Alert", "<script>alert('Seller Name & Auction Not Match')</script>", false);
                return;
            }
            if (strcheck == "NO Record Found")
            {
                ScriptManager.RegisterClientScriptBlock(DdlSeller, DdlSeller.GetType(), "Alert", "<script>alert('Record Not Found')</script>", false);
                return;
            }
            if (strcheck == "MultiSellerID")
            {
                ScriptManager.RegisterClientScriptBlock(DdlSeller, DdlSeller.GetType(), "Alert", "<script>alert('AuctionID Does Not Match With Sellected Seller Please Enter Proper AuctionID')</script>", false);
                return;
            }
        }
        else
        {
            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Please Select Seller Invalid UserName or Password.');</script>", false);
        }
    }
    private void CheckSellerName()
    {
        if (DdlSeller.SelectedItem.Text == "Select Seller Name")
        {
            ScriptManager.RegisterClientScriptBlock(DdlSeller, DdlSeller.GetType(), "Alert", "<script>alert('Select Seller Name')</script>", false);
            return;
        }
        CheckSelectedSeller();
    }
    #endregion

    #region ExtraQuery

    #endregion

    protected void ddlYesNo_SelectedIndexChanged(object sender, EventArgs e)
    {
    }
    /// <summary>
    /// Stores the trimmed text of each checked column item under a session key chosen by the item's
    /// integer value, 0 through 14. For example, a checked item with value 4 and text "Opening
    /// Price " gives Session["openingprice"] = "Opening Price". Unchecked items keep the null left
    /// by ClearSessionvariable. A value that isn't an integer makes Convert.ToInt32 throw, and the
    /// empty catch then ends the loop, so later items store nothing.
    /// </summary>
    private void ReduceChek()
    {
        try
        {
            for (int i = 0; i < chkAuctionList.Items.Count; i++)
            {
                if (Convert.ToInt32(chkAuctionList.Items[i].Value) == 0 && chkAuctionList.Items[i].Selected)
                {
                    Session["auctionId"] = chkAuctionList.Items[i].Text.Trim();
                }

                if (Convert.ToInt32(chkAuctionList.Items[i].Value) == 1 && chkAuctionList.Items[i].Selected)
                {
                    Session["description"] = chkAuctionList.Items[i].Text.Trim();
                }

                if (Convert.ToInt32(chkAuctionList.Items[i].Value) == 2 && chkAuctionList.Items[i].Selected)
                {
                    Session["qty"] = chkAuctionList.Items[i].Text.Trim();
                }

                if (Convert.ToInt32(chkAuctionList.Items[i].Value) == 3 && chkAuctionList.Items[i].Selected)
                {
                    Session["uom"] =chkAuctionList.Items[i].Text.Trim();
                }

                if (Convert.ToInt32(chkAuctionList.Items[i].Value) == 4 && chkAuctionList.Items[i].Selected)
                {
                    Session["openingprice"] = chkAuctionList.Items[i].Text.Trim();
                }

                if (Convert.ToInt32(chkAuctionList.Items[i].Value) == 5 && chkAuctionList.Items[i].Selected)
                {
                    Session["reserveprice"] = chkAuctionList.Items[i].Text.Trim();
                }

                if (Convert.ToInt32(chkAuctionList.Items[i].Value) == 6 && chkAuctionList.Items[i].Selected)
                {
                    Session["totalrprice"] = chkAuctionList.Items[i].Text.Trim();
                }

                if (Convert.ToInt32(chkAuctionList.Items[i].Value) == 7 && chkAuctionList.Items[i].Selected)
                {
                    Session["maxbidamount"] = chkAuctionList.Items[i].Text.Trim();
                }

               if (Convert.ToInt32(chkAuctionList.Items[i].Value) == 8 && chkAuctionList.Items[i].Selected)
                {
                    Session["totalmaxbidamount"] = chkAuctionList.Items[i].Text.Trim();
                }

               if (Convert.ToInt32(chkAuctionList.Items[i].Value) == 9 && chkAuctionList.Items[i].Selected)
                {
                    Session["hbidvsrprice"] = chkAuctionList.Items[i].Text.Trim();
                }

               if (Convert.ToInt32(chkAuctionList.Items[i].Value) == 10 && chkAuctionList.Items[i].Selected)
                {
                    Session["biddername1"] = chkAuctionList.Items[i].Text.Trim();
                }

               if (Convert.ToInt32(chkAuctionList.Items[i].Value) == 11 && chkAuctionList.Items[i].Selected)
                {
                    Session["secondhbid"] = chkAuctionList.Items[i].Text.Trim();
                }

               if (Convert.ToInt32(chkAuctionList.Items[i].Value) == 12 && chkAuctionList.Items[i].Selected)
                {
                    Session["biddername2"] = chkAuctionList.Items[i].Text.Trim();
                }

               if (Convert.ToInt32(chkAuctionList.Items[i].Value) == 13 && chkAuctionList.Items[i].Selected)
                {
                    Session["emd"] = chkAuctionList.Items[i].Text.Trim();
                }

               if (Convert.ToInt32(chkAuctionList.Items[i].Value) == 14 && chkAuctionList.Items[i].Selected)
                {
                    Session["endtime"] = chkAuctionList.Items[i].Text.Trim();
                }

            }
        }
        catch (Exception exc)
        {
        }
    }
    /// <summary>
    /// Nulls the same fifteen keys that ReduceChek can set, so the report sees only this run's
    /// choices.
    /// </summary>
    private void ClearSessionvariable()
    {
        Session["auctionId"] =null;
        Session["description"]=null;
        Session["qty"]=null;
        Session["uom"]=null;
        Session["openingprice"]=null;
        Session["reserveprice"] =null;
        Session["totalrprice"] =null;
        Session["maxbidamount"]=null;
        Session["totalmaxbidamount"]=null;
        Session["hbidvsrprice"] =null;
        Session["biddername1"] = null;
        Session["secondhbid"]=null;
        Session["biddername2"]=null;
        Session["emd"]=null;
        Session["endtime"] =null;
    }
}
