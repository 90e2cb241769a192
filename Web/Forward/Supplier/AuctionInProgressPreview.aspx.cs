/*
 * Lists the auctions tied to the account in Session["Buyerid"] in a grid and opens a bid preview
 * popup for a chosen row. Page_Load registers a client timer that reloads the page every 120000 ms
 * (two minutes). It binds the grid only on the first request and sends visitors without that
 * session value to Index.aspx. BindRegisteredAuctions sizes the scrolling container by row count,
 * and the row command reads the auction id from the grid's DataKeys.
 */
using System;
using System.Data.SqlClient;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using BusinessLayer;

public partial class Forward_Supplier_AuctionInProgressPreview : System.Web.UI.Page
{
    protected GridView grvRegisteredAuctions;
    protected HtmlGenericControl DVRegAuctions;

    AuctionInProgressPreview auctionInProgressPreview=new AuctionInProgressPreview();
    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            // Reloading by assignment issues a fresh GET, so each refresh takes the first-request
            // path and rebinds the grid.
            System.Web.UI.ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "refresh", "setTimeout(' document.location=document.location' ,120000);", true);        
            if (!IsPostBack)
            {  
                if (Session["Buyerid"] != null)
                {
                    BindRegisteredAuctions();
                }
                else
                {
                    Response.Redirect("~/Index.aspx");
                }  
            }
           
        }
        catch (Exception)
        {            
            
        }
    }
   
    
    public void BindRegisteredAuctions()
    {
        auctionInProgressPreview.AccountCd = Convert.ToInt32(Session["Buyerid"].ToString());
        grvRegisteredAuctions.DataSource = auctionInProgressPreview.GetRegisteredAuctionDetails();
        grvRegisteredAuctions.DataBind();      
       
        // Fewer than 5 rows get 200px, 5 to 10 get 300px and more than 10 get 400px; for example,
        // 7 rows fall in the second branch.
        if (grvRegisteredAuctions.Rows.Count < 5)
        {
            DVRegAuctions.Attributes["style"] = "height:200px;width:900px;overflow:auto;text-align:center";
        }
        else if (grvRegisteredAuctions.Rows.Count <= 10)
        {
            DVRegAuctions.Attributes["style"] = "height:300px;width:900px;overflow:auto;text-align:center";
        }
        else if (grvRegisteredAuctions.Rows.Count > 10)
        {
            DVRegAuctions.Attributes["style"] = "height:400px;width:900px;overflow:auto;text-align:center";
        }
    }
    
    protected void grvRegisteredAuctions_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        if (e.CommandName == "AuctionID")
        {
            int RowIndex = Convert.ToInt32(e.CommandArgument);
            GridViewRow row = grvRegisteredAuctions.Rows[RowIndex];
            // CommandArgument carries the row index, which indexes both Rows and DataKeys; the key
            // value is the auction id put into the popup URL.
            string AuctionId = grvRegisteredAuctions.DataKeys[RowIndex].Value.ToString().Trim();
            string popup = "AuctionBidPreview.aspx?AuctionID=" + AuctionId;
            System.Web.UI.ScriptManager.RegisterClientScriptBlock(grvRegisteredAuctions, typeof(GridView), "Auction", "window.open('" + popup + "','','height=600px, width=720px,status= no, resizable= no, scrollbars=yes, toolbar=no,location=no,menubar=no,left=50,top=20');", true);
        }
    }
}
