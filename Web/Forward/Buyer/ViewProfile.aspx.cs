/*
 * Shows the logged-in supplier's profile as read-only labels. Page_PreInit picks the supplier
 * master page by user type. The first Page_Load fills the labels through SetUpdatedvalues, using
 * retriveBidderProfile keyed by Session["Supplierid"]. That method also caches the profile table
 * in Session["buyerprofile"], which the save handler clears. The remaining handlers redirect to
 * the home, index or edit pages.
 */
using System;
using System.Data;
using System.Web.UI;
using BusinessLayer;
using DataLayer;


public partial class Forward_Buyer_ViewProfile : System.Web.UI.Page
{
    /// <summary>
    /// Holds the last profile read; each call to SetupPage or SetUpdatedvalues refills it.
    /// </summary>
    private DataTable dtBuyerDetails;
    BuyerProfile buyerprofileview = new BuyerProfile();
    /// <summary>
    /// Fills the labels only when the profile has a row. It puts "-" in place of a blank email,
    /// copies the other fields as they are, and leaves PAN and GST unfilled.
    /// </summary>
    public void SetupPage()
    {
        dtBuyerDetails = new DataTable();
        dtBuyerDetails = buyerprofileview.retriveBidderProfile(Session["Supplierid"].ToString());
        if (dtBuyerDetails.Rows.Count > 0)
        {
            lblCompanyname.Text = dtBuyerDetails.Rows[0]["ICname"].ToString();
            lblCompanyOf.Text = dtBuyerDetails.Rows[0]["GCSname"].ToString();
            if (dtBuyerDetails.Rows[0]["EmailAddress"].ToString() == "")
            {
                lblEmailAddress.Text = "-";
            }
            else
            {
                lblEmailAddress.Text = dtBuyerDetails.Rows[0]["EmailAddress"].ToString();
            }
            lblAddressLine1.Text = dtBuyerDetails.Rows[0]["Address1"].ToString();
            lblAddressLine2.Text = dtBuyerDetails.Rows[0]["Address2"].ToString();
            lblCity.Text = dtBuyerDetails.Rows[0]["City"].ToString();
            lblPincode.Text = dtBuyerDetails.Rows[0]["PinZipcode"].ToString();
            lblCountry.Text = dtBuyerDetails.Rows[0]["countryname"].ToString();
            lblState.Text = dtBuyerDetails.Rows[0]["statename"].ToString();
            lblPhoneNo.Text = dtBuyerDetails.Rows[0]["phone"].ToString();
            lblFax.Text = dtBuyerDetails.Rows[0]["Fax"].ToString();
            lblMobileNo.Text = dtBuyerDetails.Rows[0]["Mobile"].ToString();
            lblDesignation.Text = dtBuyerDetails.Rows[0]["DesigDesc"].ToString();
            lblDepartment.Text = dtBuyerDetails.Rows[0]["UserDepartment"].ToString();
        }

    }
    /// <summary>
    /// Reads Rows[0] without a count check, so a supplier with no profile row throws
    /// IndexOutOfRangeException. Company-of, email, fax, mobile, designation, department, PAN and
    /// GST show "-" when blank. Address, city, pin, country, state and phone are copied as they
    /// are.
    /// </summary>
    void SetUpdatedvalues()
    {
        ibtnBack.Visible = true;

        dtBuyerDetails = new DataTable();
        dtBuyerDetails = buyerprofileview.retriveBidderProfile(Session["Supplierid"].ToString());
        // ibtnSave_Click clears this cached table again after an update.
        Session["buyerprofile"] = dtBuyerDetails;
        lblCompanyname.Text = dtBuyerDetails.Rows[0]["ICName"].ToString();
        if (dtBuyerDetails.Rows[0]["GcsName"].ToString() != "")
        {
            lblCompanyOf.Text = dtBuyerDetails.Rows[0]["GcsName"].ToString();
        }
        else
        {
            lblCompanyOf.Text = "-";
        }
        if (dtBuyerDetails.Rows[0]["EmailAddress"].ToString() != "")
        {
            lblEmailAddress.Text = dtBuyerDetails.Rows[0]["EmailAddress"].ToString();
        }
        else
        {
            lblEmailAddress.Text = "-";
        }
        lblAddressLine1.Text = dtBuyerDetails.Rows[0]["Address1"].ToString();
        lblAddressLine2.Text = dtBuyerDetails.Rows[0]["Address2"].ToString();
        lblCity.Text = dtBuyerDetails.Rows[0]["City"].ToString();
        lblPincode.Text = dtBuyerDetails.Rows[0]["Pinzipcode"].ToString();
        lblCountry.Text = dtBuyerDetails.Rows[0]["Countryname"].ToString();
        lblState.Text = dtBuyerDetails.Rows[0]["Statename"].ToString();
        lblPhoneNo.Text = dtBuyerDetails.Rows[0]["Phone"].ToString();
        if (dtBuyerDetails.Rows[0]["Fax"].ToString() != "")
        {
            lblFax.Text = dtBuyerDetails.Rows[0]["Fax"].ToString();
        }
        else
        {
            lblFax.Text = "-";
        }
        if (dtBuyerDetails.Rows[0]["Mobile"].ToString() != "")
        {
            lblMobileNo.Text = dtBuyerDetails.Rows[0]["Mobile"].ToString();
        }
        else
        {
            lblMobileNo.Text = "-";
        }

        if (dtBuyerDetails.Rows[0]["Desigdesc"].ToString() != "")
        {
            lblDesignation.Text = dtBuyerDetails.Rows[0]["Desigdesc"].ToString();
        }
        else
        {
            lblDesignation.Text = "-";
        }
        if (dtBuyerDetails.Rows[0]["UserDepartment"].ToString() != "")
        {
            lblDepartment.Text = dtBuyerDetails.Rows[0]["UserDepartment"].ToString();
        }
        else
        {
            lblDepartment.Text = "-";
        }

        if (dtBuyerDetails.Rows[0]["PanNo"].ToString() != "")
        {
            lblPAN.Text = dtBuyerDetails.Rows[0]["PanNo"].ToString();
        }
        else
        {
            lblPAN.Text = "-";
        }

        if (dtBuyerDetails.Rows[0]["GSTNo"].ToString() != "")
        {
            lblGst.Text = dtBuyerDetails.Rows[0]["GSTNo"].ToString();
        }
        else
        {
            lblGst.Text = "-";
        }
    }


    /// <summary>
    /// The master page can only be changed this early in the page life cycle. Users whose UserType
    /// is "fasupplier" get SupplierMaster; everyone else keeps the master named in the markup.
    /// </summary>
    protected void Page_PreInit(object sender, EventArgs e)
    {
        if (Session["UserType"] != null)
        {
            if (Session["UserType"].ToString() == "fasupplier")
            {
                MasterPageFile = "~/MasterPage/SupplierMaster.master";
            }
        }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            // With a non-empty session but no Supplierid, nothing is loaded and the labels keep
            // their markup text; only an empty session redirects to the logout page.
            if (Session.Count > 0)
            {
                if (Session["Supplierid"] != null)
                {
                    SetUpdatedvalues();
                }
            }
            else
            {
                Response.Redirect("~/IndexLogout.aspx");
                return;
            }
        }
    }
    protected void ibtnBack_Click(object sender, ImageClickEventArgs e)
    {
        Response.Redirect("../Homepage.aspx");
    }
    protected void ibtnSave_Click(object sender, ImageClickEventArgs e)
    {
        // After updateBuyerProfile, the cached profile in session is dropped so a later read does
        // not reuse it.
        buyerprofileview.updateBuyerProfile();
        Session["buyerprofile"] = null;
    }
    protected void btnOk_Click(object sender, EventArgs e)
    {
        Response.Redirect("~/Index.aspx");
    }
    /// <summary>
    /// Editing happens on a separate page; this page only displays the profile.
    /// </summary>
    protected void ibtnUpdate_Click(object sender, ImageClickEventArgs e)
    {
        Response.Redirect("../Buyer/EditProfile.aspx");
    }
}
