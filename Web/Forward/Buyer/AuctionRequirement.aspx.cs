/*
 * Page code whose only active step is a call to bindAuctionData when the page is first requested,
 * not on postbacks. It also declares the handlers for the submit button and grid paging,
 * ibtnSubmit_Click and gvPrivateAuctions_PageIndexChanging, and keeps a DataTable field for search
 * results.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Utilities;
using System.Data.SqlClient;
using BusinessLayer;
using System.Web.UI.WebControls.Expressions;
using System.Net.Mail;
public partial class Forward_Buyer_AuctionRequirement : System.Web.UI.Page
{
    DataTable dtSearchAuctionReq = new DataTable();
   
    #region Event Handlers

   
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            bindAuctionData();
        }
    }

    #endregion    

    #region Grid view Events
   
    #endregion

    #region ImageButton Events

    protected void ibtnSubmit_Click(object sender, ImageClickEventArgs e)
    {
         
    }

    #endregion
   
    #region Dropdown

  

    #endregion
 

    #region Methods

   

    protected void gvPrivateAuctions_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {

    }

    private void bindAuctionData()
    {

    }




 

    #endregion

   

   

   
}
