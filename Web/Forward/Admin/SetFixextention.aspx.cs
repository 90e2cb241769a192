/*
 * Sets a fixed number of extensions for one auction. Page_Load only checks for an admin session.
 * The update button validates both boxes, writes an admin tracking record holding admin id, remote
 * IP and the server's adapter MAC, then calls the business update and alerts on its result. Any
 * exception in that path shows a generic "Error" alert.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class Forward_Admin_SetFixextention : System.Web.UI.Page
{
  protected void Page_Load(object sender, EventArgs e)
  {
    
    if (Session["adminid"] == null)
    {
      Response.Redirect("adminlogout.aspx");
    }
  }

    # region Get Adp Address

    /// <summary>
    /// Queries WMI on the machine running the page and takes the MAC of the first IP-enabled
    /// adapter with colons removed, e.g. "AA:BB" becomes "AABB"; with no IP-enabled adapter it
    /// returns an empty string.
    /// </summary>
    public string GetMACAddress()
    {
        System.Management.ManagementClass mc =
            new System.Management.ManagementClass("Win32_NetworkAdapterConfiguration");
        System.Management.ManagementObjectCollection moc = mc.GetInstances();
        string MACAddress = String.Empty;
        foreach (System.Management.ManagementObject mo in moc)
        {
            if (MACAddress == String.Empty) // only return MAC Address from first card
            {
                if ((bool)mo["IPEnabled"] == true) MACAddress = mo["MacAddress"].ToString();
            }
            // The loop visits every adapter, so each management object is disposed even after a
            // MAC has been found.
            mo.Dispose();
        }

        MACAddress = MACAddress.Replace(":", "");
        return MACAddress;
    }

    #endregion

    protected void ibtnupdatesingle_Click(object sender, ImageClickEventArgs e)
    {
      try
      {
        // The auction id is checked first, then the count; either empty box alerts and returns
        // before anything is logged or updated.
        if (txtauctionid.Text.Trim() == String.Empty)
        {
          ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp",
              "<script type='text/javascript'> alert('Please provide auctionid.');</script>", false);
          return;
        }
        else if (txtnoofext.Text.Trim() == String.Empty)
        {
            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp",
                "<script type='text/javascript'> alert('Please provide number of extention.');</script>", false);
            return;
        }
        BusinessLayer.AuctionupdateStatus auctionstatus = new BusinessLayer.AuctionupdateStatus();
        auctionstatus.AuctionId = txtauctionid.Text.Trim();
        auctionstatus.noofext = txtnoofext.Text.Trim();
        BusinessLayer.UserLoginn ullog = new BusinessLayer.UserLoginn();
        ullog.Pageflag = "Set Fixed Extention";
        ullog.Flag = "Set Fixed Extention For Auction ";
        ullog.Pagefrom = "Fixed Extention " + txtnoofext.Text.ToString();
        ullog.AuctionidFrom = txtauctionid.Text.Trim();
        ullog.AuctionidTo = "-";
        ullog.AdminId = Session["adminid"].ToString();
        ullog.AdminIpaddress = Request.ServerVariables["REMOTE_ADDR"];
        ullog.MacAddress = GetMACAddress();
        // The tracking record is written before the update, so an attempt is logged even when the
        // update then reports failure.
        ullog.insertadmintrackfixedext();


        string sts = auctionstatus.UpdateFixedextention();

        // Only the exact string "true" counts as success; any other return shows "Error", and both
        // boxes are cleared either way.
        if (sts == "true")
        {
          ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp",
              "<script type='text/javascript'> alert('Auction updated successfully.!');</script>", false);
          
        }
        else 
        {
          ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp",
              "<script type='text/javascript'> alert('Error');</script>", false);
        
        }
        txtauctionid.Text = string.Empty;
        txtnoofext.Text = string.Empty;
      }
      catch(Exception)
      {
        ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "temp",
              "<script type='text/javascript'> alert('Error');</script>", false);
      }
    }
}
