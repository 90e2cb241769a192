/*
 * Shows the company records from the business layer in a grid, plus total and active buyer counts,
 * on the first request only. BindData fills the grid and PageSetup fills the counters, both
 * through the same CompanyDetails instance.
 */
using System;
using System.Data;

using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using BusinessLayer;

public partial class Forward_Marketmaker_AllCompanyDetails : System.Web.UI.Page
{
    CompanyDetails companydetails = new CompanyDetails();
    DataSet dscompanydetails = new DataSet();
    protected void Page_Load(object sender, EventArgs e)
    {

        if (!IsPostBack)
        {

            BindData();
            PageSetup();
        }
    }


    public void BindData()
    {
        // Only the first table of the returned set is read; when it has no rows the grid stays
        // unbound and a message shows instead.
        dscompanydetails = companydetails.GetAllCompanyDetails();

        if (dscompanydetails.Tables[0].Rows.Count > 0)
        {
            lblMessage.Visible = false;
            gvCompanyDetails.DataSource = dscompanydetails;
            gvCompanyDetails.DataBind();
        }
        else
        {
            lblMessage.Visible = true;
            lblMessage.Text = "No records available.";
        }
    }

    private void PageSetup()
    {
        // setBuyerValues runs before TotalBuyers and ActiveBuyers are read, so both labels show
        // values set by that call.
        companydetails.setBuyerValues();
        lblTotalBuyers.Text = "[ " + companydetails.TotalBuyers + " ]";
        lblActiveBuyers.Text = "[ " + companydetails.ActiveBuyers + " ]";

    }
}
