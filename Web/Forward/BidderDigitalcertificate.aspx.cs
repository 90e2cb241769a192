/*
 * Records a signed-in bidder's digital-certificate details. Page_Load sends visitors without a
 * "uid" session value back to the index page. Otherwise it fills txt2 with that uid and makes the
 * certificate button run the client-side Encrypt() function before any postback. On submit, the
 * nine text box values, with the two dates parsed, are copied onto an AuctionUpdate object and
 * inserted through the "spInsertDigitalCertificate" procedure. Success leads to Homepage.aspx, and
 * any exception shows a browser alert instead.
 */
using BusinessLayer;
using System;
using System.Data;
using System.Web;
using System.Web.Configuration;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using AuctionWeb.Auction.WebService;
using AuctionDAO;
using System.DirectoryServices;
using tenderauction;
using supplierauction;
using System.Web.SessionState;
using System.Web.Profile;

public class Forward_BidderDigitalcertificate : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    protected System.Web.UI.HtmlControls.HtmlHead Head1;
    protected System.Web.UI.WebControls.TextBox txt2;
    protected System.Web.UI.WebControls.TextBox txt3;
    protected System.Web.UI.WebControls.TextBox txt4;
    protected System.Web.UI.WebControls.TextBox txt5;
    protected System.Web.UI.WebControls.TextBox txt6;
    protected System.Web.UI.WebControls.TextBox txt7;
    protected System.Web.UI.WebControls.TextBox txt8;
    protected System.Web.UI.WebControls.TextBox txt9;
    protected System.Web.UI.WebControls.TextBox txt1;
    protected System.Web.UI.WebControls.Button btnCertificate;
    protected System.Web.UI.WebControls.Button btnSubmit;
    protected System.Web.UI.HtmlControls.HtmlForm form1;

    #region Properties

    protected DefaultProfile Profile
    {
        get
        {
            return ((DefaultProfile)(Context.Profile));
        }
    }

    protected ASP.global_asax ApplicationInstance
    {
        get
        {
            return ((ASP.global_asax)(Context.ApplicationInstance));
        }
    }


    #endregion

    /// <summary>
    /// Business object that carries the certificate fields into the insert call. A new instance is
    /// created with each page request.
    /// </summary>
    private BusinessLayer.AuctionUpdate amdupd = new BusinessLayer.AuctionUpdate();
    private System.Data.DataTable dtt = new System.Data.DataTable();
    protected void Page_Load(object sender, EventArgs e)
    {

        // "uid" is the only session key this page depends on. Without it the form can't be tied to
        // a user, so the request goes back to the index page.
        if (Session["uid"] == null)
        {
            Response.Redirect("~/Index.aspx");
            return;
        }
        else
        {       
            // The onclick handler returns Encrypt()'s result, so the browser skips the button's
            // postback when that script returns false.
            this.btnCertificate.Attributes.Add("onclick", "return Encrypt()");
            this.txt2.Text = Session["uid"].ToString();
        }
    }
    protected void btnCertificate_Click(object sender, EventArgs e)
    {
        
    }
    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        try
        {
            amdupd.Userid = this.txt2.Text;
            amdupd.PublicKey = this.txt3.Text;
            amdupd.IssuerName = this.txt4.Text;
            amdupd.CertificateUsage = this.txt5.Text;
            // Convert.ToDateTime throws a FormatException on empty or unparsable text, such as ""
            // or "abc". That jumps to the catch block before InsertDC runs, so nothing is stored.
            amdupd.strStartDate = Convert.ToDateTime(this.txt6.Text);
            amdupd.strEndDate = Convert.ToDateTime(this.txt7.Text);
            amdupd.SerialNo = this.txt8.Text;
            amdupd.SubjectName = this.txt9.Text;
            amdupd.SignatureAlgorithm = this.txt1.Text;
            dtt = amdupd.InsertDC("spInsertDigitalCertificate");
            Response.Redirect("Homepage.aspx");
        }
        catch (Exception)
        {
            // The alert is registered against txt2 and covers both date-parse failures and insert
            // failures. The user stays on the page with the entered values.
            ScriptManager.RegisterClientScriptBlock(txt2, txt2.GetType(), "Alert", "<script>alert('Error While loadind digital certificate')</script>", false);
        }

    }
}
