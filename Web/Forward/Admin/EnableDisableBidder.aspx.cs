/*
 * Lets an admin load the bidders of one auction into a grid, delete a bidder, or switch bidders'
 * enabled flags. The auction id comes from the AuctionId query string on first load or from the
 * search box. It is kept in ViewState so that paging, editing and the update handlers all rebind
 * the same auction through BindBidderDetails. The update and reject handlers walk every grid row,
 * work out a Y/N flag from the row's label and checkboxes, and write each row through the shared
 * business object before rebinding.
 */
using System;
using System.Data;
using DataAccess;
using BusinessLayer;
using System.Web;
using System.Data.SqlClient;
using System.Web.UI;
using System.Web.UI.WebControls;
public partial class Forward_Admin_EnableDisableBidder : System.Web.UI.Page
{
    private BusinessLayer.BLEnabledisableBidder bgetbidderdetails = new BusinessLayer.BLEnabledisableBidder();

    private CheckBox check;
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["adminid"] == null)
        {
            Response.Redirect("adminlogout.aspx");
            // Returning here keeps the query-string binding below from running for a request
            // without an admin id.
            return;
        }
        if (!IsPostBack)
        {
            // Binding from the query string happens only on the first request; postbacks rely on
            // the id already stored in ViewState.
            if (Request.QueryString["AuctionId"] != null)
            {
                ViewState["AuctionId"] = Request.QueryString["AuctionId"].ToString();
                BindBidderDetails();
            }
        }
    }
    protected void gvBidderEdit_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        gvBidderEdit.PageIndex = e.NewPageIndex;
        BindBidderDetails();
    }
    protected void gvBidderEdit_RowCancelingEdit(object sender, GridViewCancelEditEventArgs e)
    {
        gvBidderEdit.EditIndex = -1;
        BindBidderDetails();
    }
    protected void gvBidderEdit_RowDeleting(object sender, GridViewDeleteEventArgs e)
    {
        try
        {
            // The row's data key is read as the bidder registration id; a non-numeric key throws
            // and ends in the generic delete error below.
            bgetbidderdetails.buyerregId = Convert.ToInt32(gvBidderEdit.DataKeys[e.RowIndex].Value);

            string strResult = bgetbidderdetails.DelBiddderDetails(bgetbidderdetails.buyerregId);
            gvBidderEdit.DataSource = bgetbidderdetails.getBidderDetails(ViewState["AuctionId"].ToString());
            gvBidderEdit.DataBind();
            // The delete call reports success with the text "true"; any other returned string is
            // shown as the error message.
            if (strResult == "true")
            {
                Master.InlineError.SetSuccessMessage("Bidder deleted successfully.!");
            }
            else
            {
                Master.InlineError.SetErrorMessage(strResult);
            }
        }
        catch (Exception)
        {
            Master.InlineError.SetErrorMessage("Bidder could not be deleted.");
        }
    }
    protected void gvBidderEdit_RowEditing(object sender, GridViewEditEventArgs e)
    {
        gvBidderEdit.EditIndex = e.NewEditIndex;
        BindBidderDetails();
    }
    protected void gvBidderEdit_RowUpdating(object sender, GridViewUpdateEventArgs e)
    {
    }
    private void SetupPage()
    {
        if (txtAuctionId.Text != "")
        {
            ViewState["AuctionId"] = txtAuctionId.Text.Trim();
            BindBidderDetails();
        }
        else
        {
            txtAuctionId.Text = "";
        }
    }
    private void BindBidderDetails()
    {
        gvBidderEdit.DataSource = bgetbidderdetails.getBidderDetails(ViewState["AuctionId"].ToString());

        DataTable dtBidders = new DataTable();
        dtBidders = bgetbidderdetails.getBidderDetails(ViewState["AuctionId"].ToString());
        // With no rows, the add-more and update buttons are hidden and a "No Record Present" alert
        // is queued; any row makes both visible again.
        if (dtBidders.Rows.Count == 0)
        {
            ibtnAddMore.Visible = false;
            ibtnUpdate.Visible = false;
            System.Web.UI.ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('No Record Present');</script>", false);
        }
        else
        {
            ibtnAddMore.Visible = true;
            ibtnUpdate.Visible = true;
        }

        gvBidderEdit.DataSource = dtBidders;
        Session["dtSelected"] = dtBidders;
        gvBidderEdit.DataBind();

    }

    protected void ibtnSubmit_Click(object sender, ImageClickEventArgs e)
    {

        // The check uses the untrimmed text, so a box holding only spaces passes and an empty id
        // is stored.
        if (txtAuctionId.Text != string.Empty)
        {
            ViewState["AuctionId"] = txtAuctionId.Text.Trim();
            BindBidderDetails();
        }
    }
    protected void ibtnAddMore_Click(object sender, ImageClickEventArgs e)
    {


        // These session entries are cleared before redirecting, so the add-bidders page finds none
        // of them set.
        Session["ConfirmAuctionList"] = null;
        Session["AuctionList"] = null;
        Session["dtBidders"] = null;
        Session["dtSelectbidders"] = null;

        Response.Redirect("AddBidders.aspx?auctionid=" + Convert.ToString(ViewState["AuctionId"]));

    }
    protected void gvBidderEdit_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {

            // A stored Y is shown as Enable and any other value as Disable; the update and reject
            // handlers read this text back to recover each row's current flag.
            Label lblEnabled = (Label)e.Row.Cells[5].FindControl("lblEnabled");
            if (lblEnabled.Text == "Y")
            {
                lblEnabled.Text = "Enable";
            }

            else
            {
                lblEnabled.Text = "Disable";
            }

        }

    }

    protected void ibtnUpdate_Click(object sender, ImageClickEventArgs e)
    {
        try
        {
            for (int i = 0; i < gvBidderEdit.Rows.Count; i++)
            {
                CheckBox chk = (CheckBox)gvBidderEdit.Rows[i].Cells[0].FindControl("chkitem");
                CheckBox chkheader;

                Label lblEnabled = (Label)gvBidderEdit.Rows[i].Cells[0].FindControl("lblEnabled");
                chkheader = (CheckBox)gvBidderEdit.HeaderRow.Cells[0].FindControl("chkAllBidder");

                // Cells 0 and 1 supply the registration id and auction id. A non-numeric id throws
                // into the catch, and rows written before it stay updated.
                bgetbidderdetails.buyerregId = Convert.ToInt32(gvBidderEdit.Rows[i].Cells[0].Text);

                bgetbidderdetails.AuctionId = gvBidderEdit.Rows[i].Cells[1].Text;

                if (lblEnabled.Text == "Enable")
                {
                    bgetbidderdetails.Enabled = "Y";
                }
                else
                {
                    bgetbidderdetails.Enabled = "N";
                }

                // If the header checkbox is checked, each row's own box decides: checked gives Y,
                // unchecked gives N. Otherwise a checked row becomes Y and an unchecked row keeps
                // its current flag. For example, a Disable row left unchecked with the header
                // unchecked stays N.
                if (chkheader.Checked == true)
                {
                    if (chk.Checked == true)
                    {
                        bgetbidderdetails.Enabled = "Y";
                    }
                    else
                    {
                        bgetbidderdetails.Enabled = "N";
                    }
                }
                else if (chk.Checked == true)
                {
                    bgetbidderdetails.Enabled = "Y";
                }

                bgetbidderdetails.updateMessageDetails();
            }
            // Rebinding reloads the flags from the business layer so the labels show this round of
            // writes.
            gvBidderEdit.EditIndex = -1;
            BindBidderDetails();
        }
        catch (Exception)
        {
            Master.InlineError.SetErrorMessage("Bidders could not be updated.");
        }
    }
    protected void gvBidderEdit_SelectedIndexChanged(object sender, EventArgs e)
    {
    }
    protected void ibtnReject_click(object sender, ImageClickEventArgs e)
    {
        try
        {
            for (int i = 0; i < gvBidderEdit.Rows.Count; i++)
            {
                CheckBox chk = (CheckBox)gvBidderEdit.Rows[i].Cells[0].FindControl("chkitem");
                CheckBox chkheader;

                Label lblEnabled = (Label)gvBidderEdit.Rows[i].Cells[0].FindControl("lblEnabled");
                chkheader = (CheckBox)gvBidderEdit.HeaderRow.Cells[0].FindControl("chkAllBidder");

                bgetbidderdetails.buyerregId = Convert.ToInt32(gvBidderEdit.Rows[i].Cells[0].Text);

                bgetbidderdetails.AuctionId = gvBidderEdit.Rows[i].Cells[1].Text;

                if (lblEnabled.Text == "Enable")
                {
                    bgetbidderdetails.Enabled = "Y";
                }
                else
                {
                    bgetbidderdetails.Enabled = "N";
                }

                // The same rules as the update handler apply with Y and N swapped. With the header
                // checked, a checked row becomes N and an unchecked one Y. Without it, a checked
                // row becomes N and an unchecked one keeps its flag.
                if (chkheader.Checked == true)
                {
                    if (chk.Checked == true)
                    {
                        bgetbidderdetails.Enabled = "N";
                    }
                    else
                    {
                        bgetbidderdetails.Enabled = "Y";
                    }
                }
                else if (chk.Checked == true)
                {
                    bgetbidderdetails.Enabled = "N";
                }

                bgetbidderdetails.updateMessageDetails();
            }
            gvBidderEdit.EditIndex = -1;
            BindBidderDetails();
        }
        catch (Exception )
        {
            Master.InlineError.SetErrorMessage("Bidders could not be updated.");
        }
    }

    protected void ImgBack_Click(object sender, ImageClickEventArgs e)
    {
        Response.Redirect("adminpage.aspx");
    }
}
