/*
 * Lets an admin add buyers through a form and edit them in a grid, both through UserLoginn. A
 * submit validates the five fields, inserts the buyer, clears the form and rebinds the grid. The
 * grid's edit cycle sets EditIndex and rebinds; row binding then preselects the flag dropdown in
 * the edited row, and the update validates again before calling updatebuyerdatainfo. Each bind
 * fetches the whole table anew from getbuyerdatainfo.
 */
using System;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;
using BusinessLayer;
using System.Linq;

public partial class Forward_Admin_Buyermaster : Page
{
    private UserLoginn ulogin = new UserLoginn();
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["adminid"] == null)
        {
            Response.Redirect("adminlogout.aspx");
            return;
        }
        if (!IsPostBack)
        {
            bindbuyerdata(); // Load data to populate the GridView
        }
    }

    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        // Retrieve user inputs
        string buyerName = txtBuyerName.Text.Trim();
        string mobileNo = txtMobileNo.Text.Trim();
        string emailId = txtMailId.Text.Trim();
        string department = txtdept.Text.Trim();
        string costCenter = txtcostcenter.Text.Trim();

        // Validate the inputs
        string errors = "";
        // All checks run and their messages are joined, so one alert lists every problem. Each
        // message ends in a backslash-n, which the JavaScript alert shows as a line break.
        if (string.IsNullOrEmpty(buyerName))
        {
            errors += "Buyer Name is required.\\n";
        }
        // The mobile number must be exactly ten characters, all digits: "9876543210" passes, while
        // "98765 4321" or "+919876543210" fails.
        if (string.IsNullOrEmpty(mobileNo) || mobileNo.Length != 10 || !mobileNo.All(char.IsDigit))
        {
            errors += "Mobile No must be a valid 10-digit number.\\n";
        }
        // The email check only looks for an @ sign, so "a@b" is accepted.
        if (string.IsNullOrEmpty(emailId) || !emailId.Contains("@"))
        {
            errors += "Valid Email ID is required.\\n";
        }
        if (string.IsNullOrEmpty(department))
        {
            errors += "Department is required.\\n";
        }
        if (string.IsNullOrEmpty(costCenter))
        {
            errors += "Cost Center is required.\\n";
        }

        // If there are validation errors, show an alert
        if (!string.IsNullOrEmpty(errors))
        {
            ClientScript.RegisterStartupScript(this.GetType(), "validationError", "alert('" + errors + "');", true);
            return;
        }

        // Proceed with inserting data
        ulogin.UserName = buyerName;
        ulogin.mobileno = mobileNo;
        ulogin.Email = emailId;
        ulogin.Dept = department;
        ulogin.Costcenter = costCenter;
        ulogin.insertbuyerdatainfo();

        ClientScript.RegisterStartupScript(this.GetType(), "Message", "alert('Buyer Details Saved Successfully');", true);
        ClearForm(); // Clear fields after successful insert
        bindbuyerdata(); // Refresh GridView
    }

    /// <summary>
    /// Only clears the entry fields; no stored buyer is touched.
    /// </summary>
    protected void btnDelete_Click(object sender, EventArgs e)
    {
        ClearForm();
    }

    private void ClearForm()
    {
        txtBuyerName.Text = "";
        txtMobileNo.Text = "";
        txtMailId.Text = "";
        txtcostcenter.Text = "";
        txtdept.Text = "";
    }

    // Method to bind the grid with data
    protected void bindbuyerdata()
    {
        DataTable dtbuyerdata = ulogin.getbuyerdatainfo();

        // With a null or empty result, the grid is not bound again and keeps what it showed
        // before.
        if (dtbuyerdata != null && dtbuyerdata.Rows.Count > 0)
        {
            // A flag column with empty values is added when the query returns none, so the
            // row-bound handler's Eval of "flag" finds a column.
            if (!dtbuyerdata.Columns.Contains("flag"))
            {
                dtbuyerdata.Columns.Add("flag", typeof(string));
                foreach (DataRow row in dtbuyerdata.Rows)
                {
                    row["flag"] = "";
                }
            }
            gvBuyerDetails.DataSource = dtbuyerdata;
            gvBuyerDetails.DataBind();
        }
    }

    // Handle DataBinding event for GridView rows
    protected void gvBuyerDetails_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            if (gvBuyerDetails.EditIndex == e.Row.RowIndex)
            {
                DropDownList ddlFlag = (DropDownList)e.Row.FindControl("ddlFlag");
                object flagValue = DataBinder.Eval(e.Row.DataItem, "flag");
                // A null or DBNull flag falls back to "0". If no dropdown item has the resulting
                // value, the dropdown keeps its own default selection.
                string flag = flagValue != DBNull.Value && flagValue != null ? flagValue.ToString() : "0"; // Default to 0 if null
                if (ddlFlag != null)
                {
                    ListItem item = ddlFlag.Items.FindByValue(flag);
                    if (item != null)
                    {
                        ddlFlag.ClearSelection();
                        item.Selected = true;
                    }
                }
            }
        }
    }
    protected void gvBuyerDetails_RowEditing(object sender, GridViewEditEventArgs e)
    {
        gvBuyerDetails.EditIndex = e.NewEditIndex;
        bindbuyerdata(); // Bind data to allow editing
    }

    protected void gvBuyerDetails_RowCancelingEdit(object sender, GridViewCancelEditEventArgs e)
    {
        gvBuyerDetails.EditIndex = -1;
        bindbuyerdata(); // Bind data to cancel edit mode
    }

    protected void gvBuyerDetails_RowUpdating(object sender, GridViewUpdateEventArgs e)
    {
        GridViewRow row = gvBuyerDetails.Rows[e.RowIndex];

        // Check SRNO value
        string srno = row.Cells[0].Text.Trim();
        // The row key is taken from the first cell's text, so that column must stay a plain bound
        // field. A non-numeric value there makes Convert.ToInt32 below throw.
        if (string.IsNullOrEmpty(srno))
        {
            ClientScript.RegisterStartupScript(this.GetType(), "srnoError", "alert('Invalid Sr No.');", true);
            return;
        }

        // Retrieve updated values from controls
        TextBox txtBuyerName = (TextBox)row.FindControl("txtBuyerName");
        TextBox txtMobile = (TextBox)row.FindControl("txtMobile");
        TextBox txtMail = (TextBox)row.FindControl("txtMail");
        DropDownList ddlFlag = (DropDownList)row.FindControl("ddlFlag");
        TextBox txtdept2 = (TextBox)row.FindControl("txtdept2");
        TextBox txtcostcenter2 = (TextBox)row.FindControl("txtcostcenter2");

        // A missing edit control gives an empty string, which the checks below then reject for
        // name, mobile, email and flag.
        string buyerName = txtBuyerName != null ? txtBuyerName.Text.Trim() : "";
        string mobileNo = txtMobile != null ? txtMobile.Text.Trim() : "";
        string emailId = txtMail != null ? txtMail.Text.Trim() : "";
        string flag = ddlFlag != null ? ddlFlag.SelectedValue : "";
        string department = txtdept2 != null ? txtdept2.Text.Trim() : "";
        string costCenter = txtcostcenter2 != null ? txtcostcenter2.Text.Trim() : "";

        // Validate the updated values
        string errors = "";
        // Unlike the insert, department and cost center are not checked here, so they may be saved
        // empty.
        if (string.IsNullOrEmpty(buyerName))
        {
            errors += "Buyer Name is required.\\n";
        }
        if (string.IsNullOrEmpty(mobileNo) || mobileNo.Length != 10 || !mobileNo.All(char.IsDigit))
        {
            errors += "Mobile No must be a valid 10-digit number.\\n";
        }
        if (string.IsNullOrEmpty(emailId) || !emailId.Contains("@"))
        {
            errors += "Valid Email ID is required.\\n";
        }
        // "0" counts as no selection, the same value used as the fallback when the dropdown is
        // preselected.
        if (string.IsNullOrEmpty(flag) || flag == "0")
        {
            errors += "Please select a value for Flag (Yes/No).\\n";
        }

        // If validation errors exist, display them in an alert
        if (!string.IsNullOrEmpty(errors))
        {
            ClientScript.RegisterStartupScript(this.GetType(), "validationError", "alert('" + errors + "');", true);
            return;
        }

        // Proceed with updating data
        ulogin.SRNO = Convert.ToInt32(srno);
        ulogin.UserName = buyerName;
        ulogin.mobileno = mobileNo;
        ulogin.Email = emailId;
        ulogin.Flag = flag;
        ulogin.Dept = department;
        ulogin.Costcenter = costCenter;
        ulogin.updatebuyerdatainfo();

        // Leaving edit mode before the rebind makes every row draw read-only again.
        gvBuyerDetails.EditIndex = -1;
        bindbuyerdata(); // Refresh GridView after successful update
    }


}
