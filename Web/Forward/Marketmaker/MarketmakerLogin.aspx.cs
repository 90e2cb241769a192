/*
 * Checks a user name and password through the business layer and sends a valid user to the tool
 * list page; it can also render three scrolling news strips from a data set. The login click goes
 * straight to MMLoginCheck, which treats any result other than one exact failure message as
 * success. Showmarquee reads three tables from GetNews and writes each one as marquee HTML into
 * its own div, and shows any exception text in a label.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using BusinessLayer;

public partial class Forward_Marketmaker_MarketmakerLogin : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
    }
    protected void lnkRegistration_click(Object sender, EventArgs e)
    {
    }
    protected void lnkForgotPassword_click(Object sender, EventArgs e)
    {
    }
    private void MMLoginCheck()
    {
        MarketMakerLogin objbllMMlogin = new MarketMakerLogin();

        try
        {
            string strResult = string.Empty;

            objbllMMlogin.UserName = txtUsername.Text.Trim();
            objbllMMlogin.Password = txtPassword.Text.Trim();


            strResult = objbllMMlogin.GetValidMMLogin();

            // Only this exact text counts as failure; any other return value, including an empty
            // string, lets the user through.
            if (strResult != "Invalid UserName or Password.")
            {
                // Response.Redirect ends the response by throwing ThreadAbortException, so the
                // catch and finally blocks below still run on this path.
                Response.Redirect("AuctionToolList.aspx");
            }
            else
            {
                ClientScript.RegisterStartupScript(this.GetType(), "Error", "<SCRIPT LANGUAGE='javascript'>window.alert('Sorry, invalid Username or Password .');</script>");
                txtUsername.Text = string.Empty;
                txtPassword.Text = string.Empty;
                txtUsername.Focus();
            }
        }
        catch (Exception)
        {
        }
        finally
        {
            // Both boxes are cleared and the name box is focused on every outcome, including
            // success and exceptions, so neither typed value is sent back with the page.
            txtUsername.Text = string.Empty;
            txtPassword.Text = string.Empty;
            txtUsername.Focus();
        }
    }
    protected void ibtnLogin_Click(object sender, ImageClickEventArgs e)
    {
        MMLoginCheck();
    }
    protected void Showmarquee()
    {
        try
        {
            string sc = string.Empty, gc = string.Empty;
            MarketMakerLogin objmmlogin = new MarketMakerLogin();
            DataSet dsTimes = new DataSet();
            dsTimes = objmmlogin.GetNews();
            // Tables 1 and 2 are indexed without checking the table count; with fewer tables the
            // exception goes to the catch below.
            if (dsTimes.Tables.Count > 0)
            {
                if (dsTimes.Tables[0].Rows.Count > 0)
                {
                    // Rows 0 through Count-2 are tested. When one has a column 4 value other than
                    // the text 0.0, the strip is restarted and every row of the table is appended,
                    // as columns 7, 8, 3, 5 and 4 joined by dashes and ended by ||.
                    for (int i = 0; i < dsTimes.Tables[0].Rows.Count - 1; i++)
                    {
                        if (dsTimes.Tables[0].Rows[i][4].ToString() != "0.0")
                        {
                            sc = "<Marquee OnMouseOver='this.stop();' OnMouseOut='this.start();' direction='left' scrollamount='2' bgcolor='#F0F0FF' width='200px' height='600px'>";
                            foreach (DataRow fd1 in dsTimes.Tables[0].Rows)
                            {
                                sc = sc + " " + fd1[7] + " - " + fd1[8] + " - " + fd1[3] + " - " + fd1[5] + " - " + fd1[4] + " || ";
                            }
                        }
                    }
                    sc = sc + "</Marquee>";
                    divEcoTimes.InnerHtml = sc;
                }
                if (dsTimes.Tables[1].Rows.Count > 0)
                {
                    for (int i = 0; i < dsTimes.Tables[1].Rows.Count - 1; i++)
                    {
                        if (dsTimes.Tables[1].Rows[i][4].ToString() != "0.0")
                        {
                            gc = "<Marquee OnMouseOver='this.stop();' OnMouseOut='this.start();' direction='left' scrollamount='2' bgcolor='#F0F0FF' width='200px' height='600px'>";
                            foreach (DataRow fd2 in dsTimes.Tables[1].Rows)
                            {
                                gc = gc + " " + fd2[7] + " - " + fd2[8] + " - " + fd2[3] + " - " + fd2[5] + " - " + fd2[4] + " || ";
                            }
                        }
                    }
                    gc = gc + "</Marquee>";
                    divncdex.InnerHtml = gc;
                }
                if (dsTimes.Tables[2].Rows.Count > 0)
                {
                    for (int i = 0; i < dsTimes.Tables[2].Rows.Count - 1; i++)
                    {
                        if (dsTimes.Tables[2].Rows[i][4].ToString() != "0.0")
                        {
                            sc = "<Marquee OnMouseOver='this.stop();' OnMouseOut='this.start();' direction='left' scrollamount='2' bgcolor='#F0F0FF' width='200px' height='600px'>";
                            foreach (DataRow fd1 in dsTimes.Tables[2].Rows)
                            {
                                sc = sc + " " + fd1[7] + " - " + fd1[8] + " - " + fd1[3] + " - " + fd1[5] + " - " + fd1[4] + " || ";
                            }
                        }
                    }
                    sc = sc + "</Marquee>";
                    divlme.InnerHtml = sc;
                }

            }
        }
        catch (Exception ex)
        {
            // The inner exception is shown when there is one, otherwise the exception itself, as
            // full ToString text including the stack trace.
            lblMessage.Text = (ex.InnerException ?? ex).ToString();
        }
    }
}
