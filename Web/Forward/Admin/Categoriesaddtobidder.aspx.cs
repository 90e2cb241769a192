/*
 * Lists categories from getCategoriestoAdd with a checkbox per row, and adds the checked ones to
 * the bidder whose id is in Session["bidderid"]. A select button toggles every checkbox on or off
 * and remembers the last state in ViewState["select"]. The add button collects the ids of the
 * checked rows and saves them one at a time.
 */
using System;
using System.Data;
using System.Collections.Specialized;
using System.Web.UI;
using System.Web.UI.WebControls;

public partial class Forward_Admin_Categoriesaddtobidder : System.Web.UI.Page
{
    BusinessLayer.BLBidderDetails biddetail = new BusinessLayer.BLBidderDetails();
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["adminid"] == null)
        {
            Response.Redirect("adminlogout.aspx");
            return;
        }
        if (!IsPostBack)
        {
            LoadCategories();
            // Set on first load so that the ToString call in btnselect_Click has a value on every
            // later postback.
            ViewState["select"] = "";
        }
    }
    public void LoadCategories()
    {
        DataTable dsCategories = biddetail.getCategoriestoAdd();
        grvSubcategories.DataSource = dsCategories;
        grvSubcategories.DataBind();
    }

    protected void btnselect_Click(object sender, EventArgs e)
    {
        // The state only changes inside the loop, so with no rows it stays as it was. Otherwise ""
        // or "deselected" checks every box, and "selected" clears them all.
        if (ViewState["select"].ToString() == "" || ViewState["select"].ToString() == "deselected")
        {
            for (int index = 0; index < grvSubcategories.Rows.Count; index++)
            {
                CheckBox chk = (CheckBox)grvSubcategories.Rows[index].Cells[0].FindControl("CheckBox1");
                chk.Checked = true;
                ViewState["select"] = "selected";
            }
        }
        else
        {
            for (int index = 0; index < grvSubcategories.Rows.Count; index++)
            {
                CheckBox chk = (CheckBox)grvSubcategories.Rows[index].Cells[0].FindControl("CheckBox1");
                chk.Checked = false;
                ViewState["select"] = "deselected";
            }
        }
    }
    protected void ibtnadd_Click(object sender, ImageClickEventArgs e)
    {
        StringCollection sc = new StringCollection();
        string CheckedAuctions = string.Empty;
        for (int index = 0; index < grvSubcategories.Rows.Count; index++)
        {
            CheckBox chk = (CheckBox)grvSubcategories.Rows[index].Cells[0].FindControl("CheckBox1");
            if(chk != null)
            {
                if (chk.Checked==true)
                {
                    // The second cell's text is taken as the category id, so that column must hold
                    // a bare integer.
                    CheckedAuctions = grvSubcategories.Rows[index].Cells[1].Text;
                    sc.Add(CheckedAuctions);
                }
            }            
        }
        AddRecords(sc);
    }
    private void AddRecords(StringCollection sc)
    {
        try
        {
            // Each id is saved on its own, and an exception stops the loop: ids before it stay
            // added and the rest are skipped. A missing bidderid in session throws on the first
            // id.
            foreach (string s in sc)
            {
                biddetail.SubCatId = int.Parse(s);
                biddetail.MemberId =  int.Parse(Session["bidderid"].ToString());
                biddetail.AddCategories();
            }
        }
        catch (Exception )
        {
            ClientScript.RegisterStartupScript(GetType(), "adderror", "alert('Some categories could not be added.');", true);
        }
    }
}
