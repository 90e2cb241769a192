/*
 * Changes auction status through AuctionupdateStatus, either for a from/to range of ids or for one
 * id, and passes the selected dropdown value as Deleted. Each handler checks for empty ids first,
 * reports the outcome with a browser alert, and clears its inputs after a completed call. Requests
 * without an admin id in session are redirected to the logout page.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using BusinessLayer;


public partial class Forward_Admin_UpdateAuctionStaus : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["adminid"] == null)
        {
            Response.Redirect("adminlogout.aspx");
        }
    }
    protected void ibtnmultipleupdate_Click(object sender, ImageClickEventArgs e)
    {
        try
        {
            // Both ends of the range are required; if either is empty, the page only raises the
            // alert and makes no call.
            if ((txtauctionIdfrom.Text.Trim() == string.Empty) || (txtauctionidto.Text.Trim() == string.Empty))
            {
                ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Please provide auctionid.');</script>", false);
            }
            else
            {
                AuctionupdateStatus update = new AuctionupdateStatus();
                update.AuctionId = txtauctionIdfrom.Text.Trim();
                update.Deleted = ddlupdatestatus.SelectedValue.ToString().Trim();
                // Status carries the mode, MULTIPLE here and SINGLE in the single handler,
                // alongside the two ids.
                update.Status = "MULTIPLE";
                update.AuctionId1 = txtauctionidto.Text.Trim();

                string str = update.UpdateAuctionstatus();

                // The update call signals success with the string "true"; any other result shows
                // the generic Error alert.
                if (str == "true")
                {
                    ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Auction updated successfully.!');</script>", false);

                }
                else
                {
                    ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Error');</script>", false);
                }
                // The boxes are cleared whether or not the update succeeded, but not when an
                // exception jumps to the catch.
                txtauctionIdfrom.Text = string.Empty;
                txtauctionidto.Text = string.Empty;

            }
            
        }
        catch (Exception )
        {
            // Any exception, including one thrown inside the business call, gets the same alert as
            // a failed update, and the inputs keep their text.
            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Error');</script>", false);
        }

    }
    protected void ibtnupdatesingle_Click(object sender, ImageClickEventArgs e)
    {
        try
        {
            if (txtauctionid.Text.Trim() == string.Empty)
            {
                ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Please provide auctionid.');</script>", false);
            }
            else
            {
                AuctionupdateStatus update = new AuctionupdateStatus();
                update.AuctionId = txtauctionid.Text.Trim();
                update.Deleted = ddlstatus.SelectedValue.ToString().Trim();
                update.Status = "SINGLE";
                // A single update has no upper id, so AuctionId1 is given DBNull's text form.
                update.AuctionId1 = DBNull.Value.ToString();

                string str = update.UpdateAuctionstatus();

                if (str == "true")
                {
                    ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Auction updated successfully.!');</script>", false);
                }
                else
                {
                    ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Error');</script>", false);
                }
                txtauctionid.Text = string.Empty;
            }
        }
        catch (Exception)
        {
            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp", "<script type='text/javascript'> alert('Error');</script>", false);
        }

    }


    protected void ImgBack_Click(object sender, ImageClickEventArgs e)
    {
        Response.Redirect("Adminpage.aspx");
    }
}
