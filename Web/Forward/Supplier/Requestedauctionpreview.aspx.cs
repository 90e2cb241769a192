/*
 * Shows the buyer's requested auctions in a pageable, editable grid and lets the buyer change an
 * auction's reserve price or open its details. Loadrequestedauctionlist is the single loader.
 * First load, paging, edit, cancel and update each set the grid's page or edit index and then call
 * it to rebind. Without a Buyerid in session, the first request is sent to Index.aspx.
 */
using System;
using System.Configuration;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class Forward_Supplier_Requestedauctionpreview : System.Web.UI.Page
{
   
    protected void Page_Load(object sender, EventArgs e)
    {

        if (!Page.IsPostBack)
        {
            if (Session.Count > 0 && Session["Buyerid"] != null)
            {
                Loadrequestedauctionlist();
                
                // Loadrequestedauctionlist fills the label only when there are no records, so an
                // empty label means there is data and the message table is hidden.
                if (lblmessage.Text == "")
                {
                    lblmessage.Text = string.Empty;
                    tblmessage.Visible = false;

                }

            }

            else { Response.Redirect("~/Index.aspx"); }

        }
    }
    #region UserDefined
    protected void lnkAuction_Click(object sender, EventArgs e)
    {
        LinkButton link = (LinkButton)sender;
        string auctionID = link.CommandArgument;
        // The auction id reaches AuctionDetails.aspx only through these two session keys, not
        // through the URL.
        Session["graphauctionid"] = auctionID;
        Session["auctionbidhistory"] = auctionID;
        Response.Redirect("AuctionDetails.aspx");

    }

    public void Loadrequestedauctionlist()
    {
        BusinessLayer.AuctionDetailsView ad = new BusinessLayer.AuctionDetailsView();


        DataTable dt = new DataTable();

        BusinessLayer.GetRegisteredAuctions viewreg = new BusinessLayer.GetRegisteredAuctions();
        viewreg.MemberId = Session["Buyerid"].ToString();
        viewreg.PurchasingGroupId = Convert.ToString(Session["PurchasingGroupId"].ToString());
        string memid = Session["Buyerid"].ToString();

        ad.MemberId = Convert.ToInt32(memid);
        ad.PurchasingGroupId = Convert.ToString(Session["PurchasingGroupId"].ToString());

        // The grid is bound only when this list has rows; an empty result leaves the grid as it
        // was.
        dt = ad.GetRequestedAuctionList2();

        if (dt.Rows.Count > 0)
        {
            grvRequsted.DataSource = dt;
            grvRequsted.DataBind();
        }


        ad.MemberId = Convert.ToInt32(memid);
        DataSet dss = new DataSet();
        // A second query decides the empty state. When its first table has rows, the first cell of
        // its second table is kept in Session["tblname"]. When it has none, the data table is
        // hidden and the message is shown, whatever the first list returned.
        dss = ad.GetRequestedAuctionList12();

        if (dss.Tables[0].Rows.Count > 0)
        {
            Session["tblname"] = dss.Tables[1].Rows[0][0].ToString();
        }


        else
        {
            tbldata.Visible = false;
            tblmessage.Visible = true;
            lblmessage.Text = "No records exists.";
            lblmessage.ForeColor = System.Drawing.Color.Maroon;
            lblmessage.Font.Bold = true;


        }

    }
    #endregion

    /// <summary>
    /// This handler stores the new page index and rebinds the grid so the new page is shown.
    /// </summary>
    protected void grvRequstedAuction_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        grvRequsted.PageIndex = e.NewPageIndex;
        Loadrequestedauctionlist();
              
    }
    protected void grvRequstedAuction_RowEditing(object sender, GridViewEditEventArgs e)
    {
        try
        {
            // The price is read from Label1 before switching to edit mode, because after the
            // rebind the row is expected to hold TextBox1 instead; the value is then copied into
            // that box. Any exception, such as a missing control, is swallowed.
            string strprice = ((Label)grvRequsted.Rows[e.NewEditIndex].Cells[6].FindControl("Label1")).Text;
            grvRequsted.EditIndex = e.NewEditIndex;
            Loadrequestedauctionlist();
            ((TextBox)grvRequsted.Rows[e.NewEditIndex].Cells[6].FindControl("TextBox1")).Text = strprice;
        }
       
        catch (Exception){}

    }

    protected void grvRequstedAuction_RowCancelingEdit(object sender, GridViewCancelEditEventArgs e)
    {
        // An index of -1 leaves edit mode, and the rebind then redraws every row without an
        // editor.
        grvRequsted.EditIndex = -1;
        Loadrequestedauctionlist();
    }

    protected void grvRequstedAuction_RowUpdating(object sender, GridViewUpdateEventArgs e)
    {
        try
        {
            BusinessLayer.AuctionDetailsView ad = new BusinessLayer.AuctionDetailsView();
            ad.AuctionIDd = grvRequsted.DataKeys[e.RowIndex].Value.ToString();
            // float.Parse uses the current culture, so decimal separators follow the server's
            // culture. Non-numeric text throws and the catch skips the update and shows a message.
            ad.ReservePrice = float.Parse(((TextBox)grvRequsted.Rows[e.RowIndex].Cells[6].FindControl("TextBox1")).Text);
            ad.UpdateReservePrice();
            // Edit mode ends only after a successful update, so on failure the edit index stays
            // set and the row remains in edit mode.
            grvRequsted.EditIndex = -1;
            Loadrequestedauctionlist();
        }
        catch (Exception)
        {
            tblmessage.Visible = true;
            lblmessage.Text = "Reserve price could not be updated.";
            lblmessage.ForeColor = System.Drawing.Color.Maroon;
            lblmessage.Font.Bold = true;
        }
    }
   protected void grvRequsted_SelectedIndexChanged(object sender, EventArgs e)
    {
        
    }
   protected void grvRequsted_RowCommand(object sender, GridViewCommandEventArgs e)
   {

   }
   protected void grvRequsted_DataBound(object sender, EventArgs e)
   {
       // Numbering starts at 19, with header cells first and then each row left to right; with 4
       // columns and 1 row, the header gets 19 to 22 and the row gets 23 to 26.
       int tabIndex = 19;
       GridViewRow HeaderRow = grvRequsted.HeaderRow;

       if (grvRequsted.Rows.Count > 0)
       {
           // Setting Tabindex for Header Cells
           for (int i = 0; i < HeaderRow.Cells.Count; i++)
           {
               TableCell cell = HeaderRow.Cells[i];
               cell.TabIndex = short.Parse(tabIndex++.ToString());
           }

           // Setting Tabindex for Data Cells
           for (int j = 0; j < grvRequsted.Rows.Count; j++)
           {
               for (int i = 0; i < HeaderRow.Cells.Count; i++)
               {
                   TableCell cell = grvRequsted.Rows[j].Cells[i];
                   cell.TabIndex = short.Parse(tabIndex++.ToString());
               }
           }
       }
   }
}
