/*
 * Builds HTML e-mail bodies for account, feedback and auction notices, and sends them through
 * System.Net.Mail using the SMTP settings in the application's configuration. The builder methods
 * only join fixed markup with HTML-encoded caller values and return either a string or a
 * StringBuilder; they send nothing. The three send methods take the body as a string, so a
 * StringBuilder result must be converted with ToString first. Bodies that show images by cid
 * reference rely on the matching send method to attach linked resources with the same content IDs:
 * cid:imageId pairs with sendEmail, and cid:image1 to cid:image3 pair with sendImgEmail.
 * GetMailBodyFormat is the only member that reads instance state, the RegisteredBuyers table,
 * which must be set before it is called.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Net.Mail;
using System.Text;
using System.IO;
using Zenleno.DataAccess;

namespace BussinessLayer
{
    /// <summary>
    /// The only state is the buyer table, and each send method creates its own SmtpClient and
    /// MailMessage, so one instance can build and send several messages in a row.
    /// </summary>
    public class SendMail
    {
        /// <summary>
        /// Leaves the buyer table null, so GetMailBodyFormat throws a NullReferenceException if
        /// RegisteredBuyers was never assigned.
        /// </summary>
        public SendMail()
        {

        }
        /// <summary>
        /// Buyer rows listed by GetMailBodyFormat, one HTML row per DataRow in table order. The
        /// table must have the columns ICName, Address1, City, PinZipcode, StateName, Phone, FAX,
        /// EMailAddress, Username and DesigDesc, because indexing a row by a column name that does
        /// not exist throws.
        /// </summary>
        DataTable registeredBuyers;

        /// <summary>
        /// Plain get and set with no validation. The same DataTable reference is kept, so rows the
        /// caller adds or changes after assignment appear in the next body that is built.
        /// </summary>
        public DataTable RegisteredBuyers
        {
            get { return registeredBuyers; }
            set { registeredBuyers = value; }
        }

        /// <summary>
        /// Sends an Email to the user about his auctionregistration and its status info
        /// </summary>
        public void sendEmail(string strTo, string strFrom, string strCC, string strBody, string strSubject)
        {
            // Any failure below reaches the caller, whether an address that cannot be parsed, a
            // missing logo file or an SMTP error. Nothing is logged or retried here.
            try
            {
                // Each call builds a fresh message, so nothing from one send carries over to the
                // next.
                MailMessage objMailMsg = new MailMessage();
                // MailAddressCollection.Add accepts a comma-separated list, so strTo may name
                // several recipients; two addresses separated by a comma add two. A null strTo
                // throws on ToString, and a malformed address raises FormatException.
                objMailMsg.To.Add(strTo.ToString());
                // The sender must be a single address that can be parsed. An empty or badly formed
                // strFrom makes the MailAddress constructor throw before any connection is opened.
                MailAddress f = new MailAddress(strFrom);

                objMailMsg.From = f;

                // Wraps the HTML in a text/html view so the logo can be attached to it as a linked
                // resource. Passing null for the encoding leaves the character set to the library.
                AlternateView view = AlternateView.CreateAlternateViewFromString(strBody, null, "text/html");
                // "~/" resolves the logo path from the application root, whatever page is calling.
                // HttpContext.Current must exist, so this only works while an ASP.NET request is
                // being handled. A missing file throws here.
                LinkedResource imageSource = new LinkedResource(HttpContext.Current.Server.MapPath("~/Images/logo_zenleno1.gif"), "image/jpg");

                // Must match the cid:imageId image tag written by getMessagebody and
                // getForgotPasswordBody. A body without that tag still carries the logo, but as a
                // part nothing refers to.
                imageSource.ContentId = "imageId";
                // Base64 keeps the binary image intact across SMTP relays that carry only 7-bit
                // text.
                imageSource.TransferEncoding = System.Net.Mime.TransferEncoding.Base64;
                view.LinkedResources.Add(imageSource);
                // The view that owns the logo is attached first. The same HTML is then also set as
                // Body, so the message holds the markup both as the default body and inside the
                // view.
                objMailMsg.AlternateViews.Add(view);
                objMailMsg.Body = strBody ;
                // The subject is set as given; an empty subject is allowed and sends a message
                // with a blank subject line.
                objMailMsg.Subject = strSubject;
                // Marks the Body part as text/html, matching the view, so clients render the
                // markup instead of showing it as source.
                objMailMsg.IsBodyHtml = true;
                // High priority only adds importance headers that the recipient's mail client may
                // display.
                objMailMsg.Priority = MailPriority.High;
                // Asks the receiving SMTP server for a delivery status notification when the
                // message is delivered successfully.
                objMailMsg.DeliveryNotificationOptions = DeliveryNotificationOptions.OnSuccess;
                // The parameterless constructor reads host, port and credentials from the
                // application's mail settings in configuration, so no server details are set in
                // this class.
                SmtpClient c = new SmtpClient();
                // Send blocks until the server accepts or rejects the message. SmtpException and
                // SmtpFailedRecipientException surface through the catch below.
                c.Send(objMailMsg);
            }
            catch (Exception e)
            {
                // Throws the same exception object again, so the caller sees the original type and
                // message.
                throw e;
            }
        }
        /// <summary>
        /// Sends an email to admin when personal detail of user is changed
        /// </summary>
        public string getMessagebody(string strRequestForm, string strRequestDate, string strCompanyName, string strChangeCompanyName, string strLoginId, string strCity, string strContactPerson, string strTelNo, string strFaxNo, string strEmail, string strCategory)
        {
            // Despite the summary, this only returns the HTML; it is passed to sendEmail, whose
            // logo content ID matches the cid:imageId tag written below. Each of the eleven values
            // is HTML-encoded, so input such as "A&B <Ltd>" is stored as A&amp;B &lt;Ltd&gt; and
            // shows as literal text rather than markup.
            StringBuilder sbBody = new StringBuilder();
            sbBody.Append("<html><head><title>Zenleno Technologies Ltd.</title><style type='text/css'><!--");
            sbBody.Append("body {	margin: 0px;}td.top_bg{	background:url(images/dalbevel2_bg.jpg) repeat-x left top;}");
            sbBody.Append("table.border{	border: 1px solid #5b5754;}td.normal {	font-family: Verdana, Arial, Helvetica, sans-serif;");
            sbBody.Append("font-size: 12px;font-weight: normal;color: #333333;text-decoration: none;line-height:25px;}");
            sbBody.Append("td.gre {background-color:'#d2e8fd'}-->");
            sbBody.Append("</style></head><body><br /><br />");
            sbBody.Append("<table width='450' border='0' align='center' cellpadding='0' cellspacing='0'>");
            // The logo only shows when this body goes through sendEmail, which attaches an image
            // under the content ID imageId.
            sbBody.Append("<tr><td><img src='cid:imageId' width='120' height='57' /></td></tr> <tr><td height='10'></td>");
            sbBody.Append("</tr><tr><td height='300' align='left' valign='top'><table width='450' border='0' align='center' cellpadding='0' cellspacing='0' class='border'>");
            sbBody.Append("<tr><td height='350' align='center' valign='middle' class='gre'><table width='400' border='0' align='center' cellpadding='0' cellspacing='0'><tr>");
            sbBody.Append("<td height='25'></td></tr><tr><td align='left' valign='top' class='normal'>Dear Administrator,<br /><br/>");
            // Fields are written in parameter order, each as a label followed by a bold value. A
            // null argument encodes to nothing and leaves only the label.
            sbBody.Append("<p><font face=Arial, Helvetica, sans-serif size=2>Request From :<b>" + HttpUtility.HtmlEncode(strRequestForm) + "</b></font>&nbsp;&nbsp;");
            sbBody.Append("<p><font face=Arial, Helvetica, sans-serif  size=2>Request Date :<b>" + HttpUtility.HtmlEncode(strRequestDate) + "</b></font>&nbsp;&nbsp;");
            sbBody.Append("<p><font face=Arial, Helvetica, sans-serif size=2>Company Name :<b>" + HttpUtility.HtmlEncode(strCompanyName) + "</b></font>&nbsp;&nbsp;");
            sbBody.Append("<p><font face=Arial, Helvetica, sans-serif size=2>Change company name :<b>" + HttpUtility.HtmlEncode(strChangeCompanyName) + "</b></font>&nbsp;&nbsp;");
            sbBody.Append("<p><font face=Arial, Helvetica, sans-serif size=2>Login Id:<b>" + HttpUtility.HtmlEncode(strLoginId) + "</b></font>&nbsp;&nbsp;");
            sbBody.Append("<p><font face=Arial, Helvetica, sans-serif size=2>City :<b>" + HttpUtility.HtmlEncode(strCity) + "</b></font>&nbsp;&nbsp;");
            sbBody.Append("<p><font face=Arial, Helvetica, sans-serif size=2>Contact Person:<b>" + HttpUtility.HtmlEncode(strContactPerson) + "</b></font>&nbsp;&nbsp;");
            sbBody.Append("<p><font face=Arial, Helvetica, sans-serif size=2>Tel No :<b>" + HttpUtility.HtmlEncode(strTelNo) + "</b></font>&nbsp;&nbsp;");
            sbBody.Append("<p><font face=Arial, Helvetica, sans-serif size=2>Fax No :<b>" + HttpUtility.HtmlEncode(strFaxNo) + "</b></font>&nbsp;&nbsp;");
            sbBody.Append("<p><font face=Arial, Helvetica, sans-serif size=2>Email :<b>" + HttpUtility.HtmlEncode(strEmail) + "</b></font>&nbsp;&nbsp;");
            sbBody.Append("<p><font face=Arial, Helvetica, sans-serif size=2>Category :<b>" + HttpUtility.HtmlEncode(strCategory) + "</b></font>&nbsp;&nbsp;");
            // Closes the three nested tables opened above: the outer 450-wide layout, the bordered
            // 450-wide box and the inner 400-wide content table.
            sbBody.Append("</td></tr><tr><td height='25'></td></tr></table></td></tr></table></td></tr></table><br /><br /><br /><br /><br /></body></html>");

            // A full HTML document with head and body, ready to be the strBody argument of
            // sendEmail.
            return sbBody.ToString();

        }

        /// <summary>
        /// Uses the same header, style block and nested-table layout as getMessagebody, including
        /// the cid:imageId logo, so the logo appears only when sent through sendEmail. The new
        /// password is written into the body as readable text, only HTML-encoded; this method
        /// neither creates nor checks it and shows whatever the caller passes.
        /// </summary>
        public string getForgotPasswordBody(string strUsername, string strEmailId, string strPassword)
        {
            StringBuilder sbBody = new StringBuilder();
            sbBody.Append("<html><head><title>Zenleno Technologies Ltd.</title><style type='text/css'><!--");
            sbBody.Append("body {	margin: 0px;}td.top_bg{	background:url(images/dalbevel2_bg.jpg) repeat-x left top;}");
            sbBody.Append("table.border{	border: 1px solid #5b5754;}td.normal {	font-family: Verdana, Arial, Helvetica, sans-serif;");
            sbBody.Append("font-size: 12px;font-weight: normal;color: #333333;text-decoration: none;line-height:25px;}");
            sbBody.Append("td.gre {background-color:'#d2e8fd'}-->");
            sbBody.Append("</style></head><body><br /><br />");
            sbBody.Append("<table width='450' border='0' align='center' cellpadding='0' cellspacing='0'>");
            sbBody.Append("<tr><td><img src='cid:imageId' width='120' height='57' /></td></tr> <tr><td height='10'></td>");
            sbBody.Append("</tr><tr><td height='300' align='left' valign='top'><table width='450' border='0' align='center' cellpadding='0' cellspacing='0' class='border'>");
            sbBody.Append("<tr><td height='350' align='center' valign='middle' class='gre'><table width='400' border='0' align='center' cellpadding='0' cellspacing='0'><tr>");
            // The user name is encoded before it goes into the greeting, so characters such as <
            // or & in it cannot alter the layout.
            sbBody.Append("<td height='25'></td></tr><tr><td align='left' valign='top' class='normal'>Dear <b>" + HttpUtility.HtmlEncode(strUsername) + "</b>,<br /><br/>");
            sbBody.Append("<p><font face=Arial, Helvetica, sans-serif size=2>We have recived your forgot password request.</b></font>&nbsp;&nbsp;");
            sbBody.Append("<p><font face=Arial, Helvetica, sans-serif size=2>Your password has been reset.</b></font>&nbsp;&nbsp;");
            // The password and then the e-mail ID follow the two fixed sentences. An empty
            // password leaves the bold part blank with no warning.
            sbBody.Append("<p><font face=Arial, Helvetica, sans-serif size=2>Your new password :<b>" + HttpUtility.HtmlEncode(strPassword) + "</b></font>&nbsp;&nbsp;");
            sbBody.Append("<p><font face=Arial, Helvetica, sans-serif  size=2>Your Email ID:<b>" + HttpUtility.HtmlEncode(strEmailId) + "</b></font>&nbsp;&nbsp;");
            sbBody.Append("<p><font face=Arial, Helvetica, sans-serif size=2>Kindly login with your new password. </font>&nbsp;&nbsp;");
            sbBody.Append("<p><font face=Arial, Helvetica, sans-serif size=2></font>&nbsp;&nbsp;");
            sbBody.Append("</td></tr><tr><td height='25'></td></tr></table></td></tr></table></td></tr></table><br /><br /><br /><br /><br /></body></html>");

            return sbBody.ToString();

        }

        /// <summary>
        /// Returns a fixed recommendation letter whose only variable part is the sender's name,
        /// encoded and shown in the signature. It has no cid image references, so sendNoImgEmail
        /// can carry it without any linked resource.
        /// </summary>
        public string getRecommendBody(string strSenderName)
        {
            StringBuilder sbBody = new StringBuilder();
            // The header layout cells are empty placeholders with no images, so the body renders
            // the same whichever send method carries it.
            sbBody.Append("<html><body color='#ffffff'><table width='750' border='0' cellspacing='0' cellpadding='0'>");
            sbBody.Append("<tr><td colspan='2'><table width='563' border='0' cellspacing='0' cellpadding='0'><tr> <td width='20'>&nbsp;</td>");
            sbBody.Append("<td width='1106' colspan='2'></td>");
            sbBody.Append("</tr><tr> <td width='20'>&nbsp;</td><td width='267' valign='top'><div align='right'></div>");
            sbBody.Append("</td><td width='296' rowspan='2'><table width='296' border='0' cellspacing='0' cellpadding='0'><tr><td width='296' height='70'><div align='left'></div>");
            sbBody.Append("</td></tr></table></td></tr><tr><td width='20'>&nbsp;</td><td width='267' valign='top'><div align='right'></div></td> </tr></table> </td></tr>");
            sbBody.Append("<tr><td width='563'>&nbsp;</td><td width='185'>&nbsp;</td></tr><tr><td colspan='2'><table width='750' border='0' cellspacing='0' cellpadding='0'><tr><td width='13'>&nbsp;</td><td width='542' rowspan='2'>");
            sbBody.Append("<p><font face='Arial, Helvetica, sans-serif' size='2'> Hi<br><br>I have just visited www.dallero.com - India's premier and largest B2B e-Commerce market place for the engineering industry. They have solutions that are transactive, interactive and informative.<br>");
            sbBody.Append("<br>I believe that the services offered by them would be very useful to you.<br><br>Hence, I recommend you to log on to www.dallero.com and benefitted by their services.<br>");
            // The sender name is the last value in the letter. A null or empty name leaves the
            // signature blank after "Regards,".
            sbBody.Append("<br>Regards, <br><b><br></b><font color='003abd'><b>" + HttpUtility.HtmlEncode(strSenderName) + "</b></font></font></p><div align='center'> </div></td>");
            sbBody.Append("<td width='187' rowspan='2'>&nbsp;</td></tr> <tr><td width='13'>&nbsp;</td></tr></table></td></tr></table></body></html>");

            return sbBody.ToString();

        }

        // function for getting the format for the message
        public StringBuilder GetMailBodyFormat(string AuctionId, string ItemName, string StartTime, string IELoginName, string UserName)
        {
            // Builds the cancellation notice asking for bidders' deposits to be refunded: five
            // auction details at the top, then one row per buyer in RegisteredBuyers, then a fixed
            // footer. The header image uses cid:image1, which sendImgEmail attaches, so this body
            // goes through that method after ToString.
            StringBuilder strBody = new StringBuilder();
            strBody.Append("<!DOCTYPE HTML PUBLIC\"\"-//IETF//DTD HTML//EN\"\">");
            strBody.Append("<html>");
            strBody.Append("<head>");
            strBody.Append("<title>Refund of Bidders Deposit</title>");
            strBody.Append("</head>");
            strBody.Append("<body bgcolor=\"FFFFFF\">");
            strBody.Append("<table width=563 border=0 cellspacing=0 cellpadding=0>");
            strBody.Append("<tr>");
            strBody.Append("<td width=20>&nbsp;</td>");
            // Only image1 is referenced here. sendImgEmail still attaches image2 and image3, which
            // then travel as parts nothing refers to.
            strBody.Append("<td width=1106 colspan=2><img src='cid:image1' width=922 height=222 /></td>");
            strBody.Append("</tr>");
            strBody.Append("<tr>");
            strBody.Append("<td width=20>&nbsp;</td>");
            strBody.Append("<td width=267 valign=top>");
            strBody.Append("</td>");
            strBody.Append("<td width=296 rowspan=2>");
            strBody.Append("<table width=296 border=0 cellspacing=0 cellpadding=0>");
            strBody.Append("<tr>");
            strBody.Append("<td width=296 height=70>");
            strBody.Append("</td>");
            strBody.Append("</tr>");
            strBody.Append("</table>");
            strBody.Append("</td>");
            strBody.Append("</tr>");
            strBody.Append("<tr> ");
            strBody.Append("<td width=20>&nbsp;</td>");
            strBody.Append("<td width=267 valign=top> ");
            strBody.Append("&nbsp");
            strBody.Append("</td>");
            strBody.Append("</tr>");
            strBody.Append("</table>");
            // The addressee block is fixed text. Who actually receives the notice depends only on
            // the strTo argument of the send call.
            strBody.Append("<p><font size ='2' face=\"\"Arial\"\">");
            strBody.Append("To<br>");
            strBody.Append("Accounts Head<br>");
            strBody.Append("HO<br>");
            strBody.Append("Dallero.com<br>");
            strBody.Append("<p>");
            // The five auction values are encoded before insertion, so dates or names containing <
            // or & display literally.
            strBody.Append("<table width=73% border=0>");
            strBody.Append("<tr valign=top>");
            strBody.Append("<td><font face=Arial size=2>Auction Id</font></td>");
            strBody.Append("<td><font face=Arial size=2>" + HttpUtility.HtmlEncode(AuctionId) + "</font></td>");
            strBody.Append("</tr>");
            strBody.Append("<tr valign=top>");
            strBody.Append("<td><font face=Arial size=2>Auction Description</font></td>");
            strBody.Append("<td><font face=Arial size=2>" + HttpUtility.HtmlEncode(ItemName) + "</font></td>");
            strBody.Append("</tr>");
            strBody.Append("<tr valign=top>");
            strBody.Append("<td><font face=Arial size=2>Old Auction Date &amp; Time</font></td>");
            strBody.Append("<td><font face=Arial size=2>" + HttpUtility.HtmlEncode(StartTime) + "</font></td>");
            strBody.Append("</tr>");
            strBody.Append("<tr valign=top>");
            strBody.Append("<td><font face=Arial size=2>Seller Login</font></td>");
            strBody.Append("<td><font face=Arial size=2>" + HttpUtility.HtmlEncode(IELoginName) + "</font></td>");
            strBody.Append("</tr>");
            strBody.Append("<tr valign=top>");
            strBody.Append("<td><font face=Arial size=2>Seller Name</font></td>");
            strBody.Append("<td><font face=Arial size=2>" + HttpUtility.HtmlEncode(UserName) + "</font></td>");
            strBody.Append("</tr>");
            strBody.Append("</table>");
            strBody.Append("<p>");
            // The refund request covers all registered buyers, and the table that follows lists
            // them, drawn entirely from RegisteredBuyers.
            strBody.Append("<font face=Arial size=2>This is to inform you that above auction has been declared Cancelled.</font><br>");
            strBody.Append("<font face=Arial size=2>You are therefore requested to kindly arrange to refund Bidders </font><br>");
            strBody.Append("<font face=Arial size=2>deposits to all the registered buyers of this auction.</font> <br>");
            strBody.Append("<p align=center>");
            strBody.Append("<b><u>Registered Buyer details</u></b></p>");
            strBody.Append("<p>");
            // Twelve header cells. The loop below writes exactly twelve cells per buyer, a serial
            // number plus eleven fields, so the columns stay aligned.
            strBody.Append("<table width=90% border=1>");
            strBody.Append("<tr valign=top>");
            strBody.Append("<td><b><font face=Arial size=2>Sr No</font></b></td>");
            strBody.Append("<td><b><font face=Arial size=2>Name</font></b></td>");
            strBody.Append("<td><b><font face=Arial size=2>Address</font></b></td>");
            strBody.Append("<td><b><font face=Arial size=2>City</font></b></td>");
            strBody.Append("<td><b><font face=Arial size=2>Pin</font></b></td>");
            strBody.Append("<td><b><font face=Arial size=2>State</font></b></td>");
            strBody.Append("<td><b><font face=Arial size=2>Location</font></b></td>");
            strBody.Append("<td><b><font face=Arial size=2>Phone</font></b></td>");
            strBody.Append("<td><b><font face=Arial size=2>Fax</font></b></td>");
            strBody.Append("<td><b><font face=Arial size=2>Email</font></b></td>");
            strBody.Append("<td><b><font face=Arial size=2>Contact<br>Person</font></b></td>");
            strBody.Append("<td><b><font face=Arial size=2>Designation</font></b></td>");
            strBody.Append("</tr>");

            // Reads the field directly, so RegisteredBuyers must be set first. A null table throws
            // a NullReferenceException; an empty one leaves only the header row, giving a notice
            // that lists no buyers.
            for (int iCount = 0; iCount < registeredBuyers.Rows.Count; iCount++)
            {
                // Serial numbers start at 1: with three buyers, the rows at index 0, 1 and 2 show
                // 1, 2 and 3.
                int iCounter = iCount + 1;
                strBody.Append("<tr valign=top bgcolor=\"\"#dadee8\"\">");
                strBody.Append("<td><font face=Arial size=2 > " + (iCounter) + " </font></td>");
                // ToString on a DBNull field gives an empty string, so a missing value becomes an
                // empty cell rather than an exception. A column name absent from the table throws
                // an ArgumentException.
                strBody.Append("<td><font face=Arial size=2 >" + HttpUtility.HtmlEncode(registeredBuyers.Rows[iCount]["ICName"].ToString()) + "</font></td>");
                strBody.Append("<td><font face=Arial size=2 >" + HttpUtility.HtmlEncode(registeredBuyers.Rows[iCount]["Address1"].ToString()) + "</font></td>");
                strBody.Append("<td><font face=Arial size=2 >" + HttpUtility.HtmlEncode(registeredBuyers.Rows[iCount]["City"].ToString()) + "</font></td>");
                strBody.Append("<td><font face=Arial size=2 >" + HttpUtility.HtmlEncode(registeredBuyers.Rows[iCount]["PinZipcode"].ToString()) + "</font></td>");
                strBody.Append("<td><font face=Arial size=2 >" + HttpUtility.HtmlEncode(registeredBuyers.Rows[iCount]["StateName"].ToString()) + "</font></td>");
                strBody.Append("<td><font face=Arial size=2 >" + HttpUtility.HtmlEncode(registeredBuyers.Rows[iCount]["City"].ToString()) + "</font></td>");
                strBody.Append("<td><font face=Arial size=2 >" + HttpUtility.HtmlEncode(registeredBuyers.Rows[iCount]["Phone"].ToString()) + "</font></td>");
                strBody.Append("<td><font face=Arial size=2 >" + HttpUtility.HtmlEncode(registeredBuyers.Rows[iCount]["FAX"].ToString()) + "</font></td>");
                strBody.Append("<td><font face=Arial size=2 >" + HttpUtility.HtmlEncode(registeredBuyers.Rows[iCount]["EMailAddress"].ToString()) + "</font></td>");
                // The Contact Person column is filled from the Username field.
                strBody.Append("<td><font face=Arial size=2 >" + HttpUtility.HtmlEncode(registeredBuyers.Rows[iCount]["Username"].ToString()) + "</font></td>");
                strBody.Append("<td><font face=Arial size=2 >" + HttpUtility.HtmlEncode(registeredBuyers.Rows[iCount]["DesigDesc"].ToString()) + "</font></td>");
                strBody.Append("</tr>");
            }

            // Closes the buyer table. Everything after it is fixed text with no caller data.
            strBody.Append("</table>");
            strBody.Append("<p>");
            strBody.Append("Auction Administrator<br>");
            strBody.Append("Dallero.com");
            strBody.Append("<hr><p align=center><b><i><u><font face=Arial size=2>This contact has ");
            strBody.Append("been facilitated by<font color=C9E7E5> </font></font></u></i><font color=C9E7E5><u><font face=Arial size=3 color=0CA490>india</font></u></font><u><font color=003ABD face=Arial size=3>engineering.com</font><font color=003ABD><i><font");
            strBody.Append(" face=Arial size=2> </font></i></font><i><font ");
            strBody.Append(" face=Arial size=2>- delivering value, everyday!</font></i></u></b><i><font ");
            strBody.Append(" face=Arial size=2><br>");
            strBody.Append(" </font></i><font ");
            strBody.Append(" face=Arial size=2>Make the most of your</font><i><font ");
            strBody.Append(" face=Arial size=2><font color=0CA490> </font></font></i><font color=0CA490 face=Arial size=2>india</font><font color=003ABD face=Arial size=2>engineering.com</font><i><font face=Arial size=2> ");
            strBody.Append(" </font></i><font face=Arial size=2>membership!</font> <font face=Arial ");
            strBody.Append(" size=2><br>");
            strBody.Append(" Here is how to generate more exciting business leads like this one: ");
            strBody.Append(" </font> ");
            strBody.Append(" <font face=Arial ");
            strBody.Append(" size=2> ");
            strBody.Append(" <ul>");
            strBody.Append(" <li>Advertise your items for disposals (capital goods, excess inventory) ");
            strBody.Append(" in Auctions regularly. ");
            strBody.Append(" <li>Advertise your Spare Capacities. ");
            strBody.Append(" <li>Advertise your products in eSell. ");
            strBody.Append(" </ul>");
            strBody.Append(" </font> ");
            strBody.Append(" <p align=center><font face=Arial ");
            strBody.Append(" size=2><b>IE-auctions@dallero.com</b></font></p>");
            strBody.Append(" </td>");
            strBody.Append("</body></html>");
            // Returned as the StringBuilder itself, so the caller can append more markup. It must
            // be converted with ToString before it is passed to sendImgEmail.
            return (strBody);
        }

        /// <summary>
        /// Sends an HTML body with three images attached as linked resources under the content IDs
        /// image1, image2 and image3. These match the cid references in GetMailBodyFormat and
        /// GetBodyOfPrivateAuctionData. Unlike sendEmail, it has no try block and sets no delivery
        /// notification.
        /// </summary>
        public void sendImgEmail(string strTo, string strFrom, string strCC, string strBody, string strSubject)
        {
            // Server settings come from the application's mail configuration, as in the other send
            // methods.
            SmtpClient c = new SmtpClient();
            // The two-string constructor parses both addresses at once. strTo may hold several
            // comma-separated recipients, and an address that cannot be parsed throws
            // FormatException before anything is sent.
            MailMessage objMailMsg = new MailMessage(strFrom, strTo);
            objMailMsg.Subject = strSubject;
            AlternateView view = AlternateView.CreateAlternateViewFromString(strBody, null, "text/html");
            // MapPath with the relative name AD_IMAGE resolves against the folder of the page
            // handling the current request, not the application root. Pages in different folders
            // therefore look in different places. All three files must exist there, or the
            // LinkedResource constructor throws. HttpContext.Current must be available.
            LinkedResource imageSource = new LinkedResource(HttpContext.Current.Server.MapPath("AD_IMAGE") + "\\IEImage.JPG", "image/jpg");
            LinkedResource image2 = new LinkedResource(HttpContext.Current.Server.MapPath("AD_IMAGE") + "\\wel02.JPG", "image/jpg");
            LinkedResource image3 = new LinkedResource(HttpContext.Current.Server.MapPath("AD_IMAGE") + "\\wel03.JPG", "image/jpg");
            // These IDs are the names the HTML uses as cid:image1, cid:image2 and cid:image3.
            // Renaming one here without changing the body leaves that image broken.
            imageSource.ContentId = "image1";
            image2.ContentId = "image2";
            image3.ContentId = "image3";
            // Base64 keeps each binary image intact across text-only SMTP relays.
            imageSource.TransferEncoding = System.Net.Mime.TransferEncoding.Base64;
            image2.TransferEncoding = System.Net.Mime.TransferEncoding.Base64;
            image3.TransferEncoding = System.Net.Mime.TransferEncoding.Base64;
            view.LinkedResources.Add(imageSource);
            view.LinkedResources.Add(image2);
            view.LinkedResources.Add(image3);
            // As in sendEmail, the HTML appears both as the view holding the images and as the
            // plain Body.
            objMailMsg.AlternateViews.Add(view);
            objMailMsg.Body = strBody;
            objMailMsg.IsBodyHtml = true;
            objMailMsg.Priority = MailPriority.High;
            // A synchronous send with no try/catch, so any SMTP failure reaches the caller
            // unchanged.
            c.Send(objMailMsg);
        }
        /// <summary>
        /// Sends the body as a single HTML part with no linked resources, so any cid reference in
        /// it would not resolve. It fits the bodies here that have no cid tags, such as
        /// GetMailBodyWithNoImg, GetMailSellerBodyWithNoImg, getFeedbackMessageBody and
        /// GetBodyOfUpdateAucData. Address parsing and SMTP errors reach the caller directly.
        /// </summary>
        public void sendNoImgEmail(string strTo, string strFrom, string strCC, string strBody, string strSubject)
        {
            SmtpClient c = new SmtpClient();
            MailMessage objMailMsg = new MailMessage(strFrom, strTo);
            objMailMsg.Subject = strSubject;
            // Body is the only part, and IsBodyHtml marks it text/html so the markup renders
            // instead of showing as source.
            objMailMsg.Body = strBody;
            objMailMsg.IsBodyHtml = true;
            objMailMsg.Priority = MailPriority.High;
            c.Send(objMailMsg);
        }

        /// <summary>
        /// Builds the withdrawal notice for a buyer: addressee name and company, the auction's ID,
        /// item and description, then a fixed line about the deposit being returned. It has no
        /// images, so sendNoImgEmail is enough to send it.
        /// </summary>
        public StringBuilder GetMailBodyWithNoImg(string UserName, string AuctionId, string ICNAME, string ItemName, string Description)
        {
            StringBuilder strBody = new StringBuilder();
            // User name and company are encoded separately. A null value leaves that line empty
            // but keeps its line break.
            strBody.Append("<html><body><font face=Arial size=2>To<br>" + HttpUtility.HtmlEncode(UserName));
            strBody.Append("<br>" + HttpUtility.HtmlEncode(ICNAME) +
            "<br><br>We regret to inform you that the following Auction :-<br><br>");
            // The tab characters collapse to a single space when the HTML renders, so each label
            // and value are separated by a space, not lined up in columns.
            strBody.Append("<b>AuctionId</b> :\t" + HttpUtility.HtmlEncode(AuctionId) + "<br>");
            strBody.Append("<b>ItemName</b> :\t" + HttpUtility.HtmlEncode(ItemName) + "<br>");
            strBody.Append("<b>Description</b> :\t" + HttpUtility.HtmlEncode(Description) + "<br><br>");
            strBody.Append("has been withdrawn <br><br>" +
            "Your Bidders Deposit will be returned within 3 days.</font>");
            strBody.Append("</body></html>");

            return strBody;
        }
        /// <summary>
        /// Seller counterpart of GetMailBodyWithNoImg, with the same addressee and auction block.
        /// Only the closing sentence differs: it says the withdrawal was made at the seller's
        /// request and does not mention deposits.
        /// </summary>
        public StringBuilder GetMailSellerBodyWithNoImg(string UserName, string AuctionId, string ICNAME, string ItemName, string Description)
        {
            StringBuilder strBody = new StringBuilder();
            strBody.Append("<html><body><font face=Arial size=2>To<br>" + HttpUtility.HtmlEncode(UserName));
            strBody.Append("<br>" + HttpUtility.HtmlEncode(ICNAME) +
            "<br><br>This is to inform you that the following Auction :-<br><br>");
            strBody.Append("<b>AuctionId</b> :\t" + HttpUtility.HtmlEncode(AuctionId) + "<br>");
            strBody.Append("<b>ItemName</b> :\t" + HttpUtility.HtmlEncode(ItemName) + "<br>");
            strBody.Append("<b>Description</b> :\t" + HttpUtility.HtmlEncode(Description) + "<br><br>");
            // Both withdrawal builders share their structure, so a change to the common lines has
            // to be made in each one.
            strBody.Append("has been withdrawn as per your request.</font>");
            strBody.Append("</body></html>");
            return strBody;
        }

        /// <summary>
        /// Email format for IE auction feedback
        /// </summary>
        public string getFeedbackMessageBody(string strName, string strLayout, string strContent, string strResponsetime, string strModule, string strCategory, string strMessage)
        {
            // Lays out the sender's name and then six label-value rows (layout, content, response
            // time, new module, new category, message) in a 540-wide table on a light-blue page.
            // Every value is HTML-encoded, so free text from a feedback form cannot inject markup.
            // Line breaks in the message collapse to spaces when the HTML renders.
            StringBuilder strMailbody = new StringBuilder();
            strMailbody.Append("<html><body bgcolor='#d2e8fd'><table width='750' border='0' cellspacing='0' cellpadding='0'>");
            strMailbody.Append("<tr><td><table width='563' border='0' cellspacing='0' cellpadding='0'><tr><td width='20'>&nbsp;</td>");
            strMailbody.Append("<td width='1106' colspan='2'></td>");
            strMailbody.Append("</tr><tr><td width='20'>&nbsp;</td><td width='267' valign='top'><div align='right'></div>");
            strMailbody.Append("</td><td width='296' rowspan='2'><table width='296' border='0' cellspacing='0' cellpadding='0'> <tr><td width='296' height='70'><div align='left'></div>");
            strMailbody.Append("</td></tr></table></td></tr><tr><td width='20'>&nbsp;</td><td width='267' valign='top'><div align='right'></div></td></tr>");
            strMailbody.Append("</table></td></tr><tr><td>&nbsp;</td></tr><tr><td><table width='750' border='0' cellspacing='0' cellpadding='0'><tr><td width='20'>&nbsp;</td><td width='750' colspan='2' rowspan='2'><p><font size='2' face='Arial, Helvetica, sans-serif'>This is message ");
            strMailbody.Append("from <font color='003ABD'>" + HttpUtility.HtmlEncode(strName) + "</font></font></p><table width='540'><tr><td width='249'><font size='2' face='Arial, Helvetica, sans-serif'>My opinion about your layout </font></td><td width='16'><div align='center'><b><font size='2' face='Arial, Helvetica, sans-serif'>:</font></b></div>");
            strMailbody.Append("</td><td width='259'><font color='003ABD' size='2' face='Arial, Helvetica, sans-serif'>" + HttpUtility.HtmlEncode(strLayout) + "</font></td></tr><tr><td width='249'><font size='2' face='Arial, Helvetica, sans-serif'>My opinion about your content </font></td><td width='16'>");
            strMailbody.Append("<div align='center'><b><font size='2' face='Arial, Helvetica, sans-serif'>:</font></b></div></td><td width='259'><font color='003ABD' size='2' face='Arial, Helvetica, sans-serif'>" + HttpUtility.HtmlEncode(strContent) + "</font></td></tr><tr><td width='249'><font size='2' face='Arial, Helvetica, sans-serif'>My");
            strMailbody.Append("opinion about your response time </font></td><td width='16'><div align='center'><b><font size='2' face='Arial, Helvetica, sans-serif'>:</font></b></div></td><td width='259'><font color='003ABD' size='2' face='Arial, Helvetica, sans-serif'>" + HttpUtility.HtmlEncode(strResponsetime) + "</font></td></tr>");
            strMailbody.Append("<tr><td width='249'><font size='2' face='Arial, Helvetica, sans-serif'>Any new module I want you to add </font></td><td width='16'><div align='center'><b><font size='2' face='Arial, Helvetica, sans-serif'>:</font></b></div></td> <td width='259'><font color='003ABD' size='2' face='Arial, Helvetica, sans-serif'>" + HttpUtility.HtmlEncode(strModule) + "</font></td>");
            strMailbody.Append("</tr><tr><td width='249'><font size='2' face='Arial, Helvetica, sans-serif'>Any new category I want you to add </font></td><td width='16'> <div align='center'><b><font size='2' face='Arial, Helvetica, sans-serif'>:</font></b></div></td><td width='259'><font color='003ABD' size='2' face='Arial, Helvetica, sans-serif'>" + HttpUtility.HtmlEncode(strCategory) + "</font></td>");
            strMailbody.Append("</tr><tr><td width='249'><font size='2' face='Arial, Helvetica, sans-serif'>and the message is </font></td><td width='16'><div align='center'><b><font size='2' face='Arial, Helvetica, sans-serif'>:</font></b></div> </td> <td width='259'><font color='003ABD' size='2' face='Arial, Helvetica, sans-serif'>" + HttpUtility.HtmlEncode(strMessage) + "</font></td>");
            strMailbody.Append("</tr></table> <p>&nbsp;</p> <font face=Arial size=2></font></td></tr> <tr> <td width='20'>&nbsp;</td></tr></table> </td></tr></table></body></html>");
            // Returned as a finished string with no images, so it can go straight to
            // sendNoImgEmail.
            return strMailbody.ToString();
        }

        /// <summary>
        /// Builds an offer letter answering a buyer's requirement: greeting, item details, contact
        /// block, signature and a fixed footer. Several arguments appear under labels that differ
        /// from their names. strRequirement fills both the requirement text and the Item Code;
        /// strMinimumIncrement appears as Reserve Price, strInspectionDetails as Hypothecated,
        /// strPerformanceBankGuarantee as Valued and strEarnestMoneyDeposit as Valuation. The body
        /// has no html or head element and no images.
        /// </summary>
        public string getSearchAuctionBody(string strContactPerson, string strRequirement, string strEquipment, string strMake, string strMafqYear, string strCapacity, string strQuantity, string strUnit, string strPresentcondition, string strLocation, string strMinimumIncrement, string strInspectionDetails, string strPerformanceBankGuarantee, string strEarnestMoneyDeposit, string strDateOfValuation, string strValuationAgency, string strExtrainformation, string strTextarea, string strDesignation, string strPhone, string strEmailAddress, string strCompanyname)
        {
            StringBuilder sbBody = new StringBuilder();
            sbBody.Append("</FONT><br>");
            sbBody.Append("<font face='" + "'verdana'" + "<br>Dear&nbsp;" + HttpUtility.HtmlEncode(strContactPerson) + "</br>&nbsp;");
            sbBody.Append("<FONT FACE=Arial SIZE=2><P ALIGN=JUSTIFY></P><P>With reference to your requirement of " + HttpUtility.HtmlEncode(strRequirement) + "(Item Code :&nbsp;&nbsp;&nbsp;" + HttpUtility.HtmlEncode(strRequirement) + ")&nbsp;");
            sbBody.Append(" in Auctions module, on  </FONT><FONT FACE=Arial SIZE=3 COLOR=#ff0000>india</FONT><FONT FACE=Arial SIZE=3 COLOR=#0000ff>engineering.com</FONT><FONT FACE=Arial SIZE=2>&nbsp;, I am pleased to submit my offer as follows,<br>");
            // Each detail is a bold label, three non-breaking spaces, then the encoded value. A
            // null argument prints the label with nothing after it.
            sbBody.Append("<br><b>Item Description :</b>&nbsp;&nbsp;&nbsp;" + HttpUtility.HtmlEncode(strEquipment) + "<br><b>Make And Model :</b>&nbsp;&nbsp;&nbsp;" + HttpUtility.HtmlEncode(strMake) + "<br><b>Year Of Manufacture :</b>&nbsp;&nbsp;&nbsp;" + HttpUtility.HtmlEncode(strMafqYear) + "");
            sbBody.Append("<br><b>Capacity/Specification :</b>&nbsp;&nbsp;&nbsp;" + HttpUtility.HtmlEncode(strCapacity) + "<br><b>Quantity :</b>&nbsp;&nbsp;&nbsp;" + HttpUtility.HtmlEncode(strQuantity) + "");
            sbBody.Append("<br><b>UOM :</b>&nbsp;&nbsp;&nbsp;" + HttpUtility.HtmlEncode(strUnit) + "<br><b>Present Condition :</b>&nbsp;&nbsp;&nbsp;" + HttpUtility.HtmlEncode(strPresentcondition) + "");
            sbBody.Append("<br><b>Location :</b>&nbsp;&nbsp;&nbsp;" + HttpUtility.HtmlEncode(strLocation) + "<br><b>Reserve Price :</b>&nbsp;&nbsp;&nbsp;" + HttpUtility.HtmlEncode(strMinimumIncrement) + "");
            sbBody.Append("<br><b>Hypothecated :</b>&nbsp;&nbsp;&nbsp;" + HttpUtility.HtmlEncode(strInspectionDetails) + "<br><b>Valued :</b>&nbsp;&nbsp;&nbsp;" + HttpUtility.HtmlEncode(strPerformanceBankGuarantee) + "");
            sbBody.Append("<br> <b>Valuation :</b>&nbsp;&nbsp;&nbsp;" + HttpUtility.HtmlEncode(strEarnestMoneyDeposit) + "<br> <b>Date Of valuation :</b>&nbsp;&nbsp;&nbsp;" + HttpUtility.HtmlEncode(strDateOfValuation) + "");
            sbBody.Append("<br> <b>Valuation Agency :</b>&nbsp;&nbsp;&nbsp;" + HttpUtility.HtmlEncode(strValuationAgency) + "<br><b>Additional Information :</b>&nbsp;&nbsp;&nbsp;" + HttpUtility.HtmlEncode(strExtrainformation) + "");
            sbBody.Append("<br><b>Additional Message:</b>&nbsp;&nbsp;&nbsp;" + HttpUtility.HtmlEncode(strTextarea) + "");
            sbBody.Append("<br><br>");
            // strContactPerson appears three times in the letter: in the greeting, in this contact
            // block and in the signature.
            sbBody.Append("My Contact details are :<br><BR>");
            sbBody.Append("Name : " + HttpUtility.HtmlEncode(strContactPerson) + "<br>");
            sbBody.Append("</FONT><FONT FACE='Arial'SIZE=2>Designation : " + HttpUtility.HtmlEncode(strDesignation) + "<br>");
            sbBody.Append("</FONT><FONT FACE='Arial'SIZE=2>Phone : " + HttpUtility.HtmlEncode(strPhone) + "<br>");
            sbBody.Append("</FONT><FONT FACE='Arial'SIZE=2>E-mail : </FONT>" + HttpUtility.HtmlEncode(strEmailAddress) + "<br>");
            sbBody.Append("<FONT FACE='Arial'SIZE=2>Awaiting your favorable response,<br><br>");
            sbBody.Append("With best regards,<br><br>");
            sbBody.Append("<FONT FACE='Arial'SIZE=2>" + HttpUtility.HtmlEncode(strContactPerson) + "</FONT>" + "<br>");
            sbBody.Append("<FONT FACE='Arial'SIZE=2>" + HttpUtility.HtmlEncode(strCompanyname) + "</FONT>" + "<br>");
            sbBody.Append("<FONT FACE='Arial'SIZE=2>");
            sbBody.Append("<hr></hr>");
            sbBody.Append("<B><I><U><P>This contact has been facilitated by </i></FONT><FONT FACE='Arial'SIZE=2 COLOR='#ff0000'></FONT><FONT FACE='Arial'SIZE='2' COLOR='#0000ff'> www.dallero.com </FONT> <i> delivering value, everyday!");
            sbBody.Append("</B></U><br>Make the most of your </FONT></i><FONT FACE='Arial'SIZE=2 COLOR='#ff0000'></FONT><FONT FACE='Arial'SIZE=2 COLOR='#0000ff'>dallero.com</FONT><FONT FACE='Arial'SIZE=2><i> membership! ");
            sbBody.Append("</I>Here’s how to get great deals like this one:  ");
            sbBody.Append("<UL>");
            sbBody.Append("<LI>Advertise your items for disposals (capital goods, excess inventory) in Auctions regularly.</LI>");
            sbBody.Append("<LI>Advertise your Spare Capacities.</LI>");
            sbBody.Append("<LI>Advertise your products in Engineering Directory.</LI></UL>");
            sbBody.Append("</FONT><FONT FACE='Arial'SIZE=3><P>IE-auctions@dallero.com</FONT></BODY></HTML>");
            return sbBody.ToString();
        }

        /// <summary>
        /// Returns a table fragment rather than a full HTML document: a notice row spanning all
        /// columns, a header row, one row per auction in dtAucDetails and a closing contact row.
        /// The DataTable must hold the ten columns read in the loop below.
        /// </summary>
        public StringBuilder getEnableBiddersBody(string strSenderName, DataTable dtAucDetails)
        {
            StringBuilder sbBody = new StringBuilder();
            // colspan 11 matches the eleven cells in every row: a serial cell plus ten data
            // columns.
            sbBody.Append("<table border='1'><tr><td width='542' colspan='11'>This is to inform you that your auction item details have now been made ONLINE.<br>You may view your auction details anytime by clicking on &ldquo;View Registered Auctions &rdquo; link in buyer's/seller's area of Dynamic Auctions on zenleno. <br>In case you need to change any information.</td></tr>");
            sbBody.Append("<tr valign=top bgcolor=\"\"#dadee8\"\">");
            sbBody.Append("<td><font face=Arial size=2 >            </font></td>");
            sbBody.Append("<td><font face=Arial size=2 > Auction Id </font></td>");
            sbBody.Append("<td><font face=Arial size=2 > ICname </font></td>");
            sbBody.Append("<td><font face=Arial size=2 > Description </font></td>");
            sbBody.Append("<td><font face=Arial size=2 > ItemName </font></td>");
            sbBody.Append("<td><font face=Arial size=2 > Quantity </font></td>");
            sbBody.Append("<td><font face=Arial size=2 > Valued </font></td>");
            sbBody.Append("<td><font face=Arial size=2 > OpeningPrice </font></td>");
            sbBody.Append("<td><font face=Arial size=2 > StartTime </font></td>");
            sbBody.Append("<td><font face=Arial size=2 > EndTime </font></td>");
            sbBody.Append("<td><font face=Arial size=2 > BuyerRegCutOffDate </font></td>");

            sbBody.Append("</tr>");

            // An empty table leaves only the notice, header and contact rows. A null table throws
            // a NullReferenceException when Rows is read.
            for (int iCount = 0; iCount < dtAucDetails.Rows.Count; iCount++)
            {
                // Serial numbers are 1-based: two auctions are numbered 1 and 2.
                int iCounter = iCount + 1;
                sbBody.Append("<tr valign=top bgcolor=\"\"#dadee8\"\">");
                sbBody.Append("<td><font face=Arial size=2 > " + (iCounter) + " </font></td>");
                // DataTable column lookup by name falls back to a case-insensitive match, so
                // "icname" finds a column named ICName unless two columns differ only in case.
                sbBody.Append("<td><font face=Arial size=2 >" + HttpUtility.HtmlEncode(dtAucDetails.Rows[iCount]["AuctionId"].ToString()) + "</font></td>");
                sbBody.Append("<td><font face=Arial size=2 >" + HttpUtility.HtmlEncode(dtAucDetails.Rows[iCount]["icname"].ToString()) + "</font></td>");
                sbBody.Append("<td><font face=Arial size=2 >" + HttpUtility.HtmlEncode(dtAucDetails.Rows[iCount]["Description"].ToString()) + "</font></td>");
                sbBody.Append("<td><font face=Arial size=2 >" + HttpUtility.HtmlEncode(dtAucDetails.Rows[iCount]["ItemName"].ToString()) + "</font></td>");
                sbBody.Append("<td><font face=Arial size=2 >" + HttpUtility.HtmlEncode(dtAucDetails.Rows[iCount]["Quantity"].ToString()) + "</font></td>");
                sbBody.Append("<td><font face=Arial size=2 >" + HttpUtility.HtmlEncode(dtAucDetails.Rows[iCount]["Valued"].ToString()) + "</font></td>");
                sbBody.Append("<td><font face=Arial size=2 >" + HttpUtility.HtmlEncode(dtAucDetails.Rows[iCount]["OpeningPrice"].ToString()) + "</font></td>");
                sbBody.Append("<td><font face=Arial size=2 >" + HttpUtility.HtmlEncode(dtAucDetails.Rows[iCount]["StartTime"].ToString()) + "</font></td>");
                sbBody.Append("<td><font face=Arial size=2 >" + HttpUtility.HtmlEncode(dtAucDetails.Rows[iCount]["EndTime"].ToString()) + "</font></td>");
                // If these time columns hold DateTime values, ToString formats them with the
                // server's current culture. A DBNull gives an empty cell.
                sbBody.Append("<td><font face=Arial size=2 >" + HttpUtility.HtmlEncode(dtAucDetails.Rows[iCount]["BuyerRegCutOffDate"].ToString()) + "</font></td>");
                sbBody.Append("</tr>");
            }
            sbBody.Append("<tr><td colspan='11'><br>please contact me at <a href=mailto:amsadmin@zenleno.com>auctionadmin@zenleno.com<br></td></tr></table>");
            // Returned as a StringBuilder, so call ToString before passing it to a send method.
            return sbBody;
        }

        /// <summary>
        /// Builds the notice telling a buyer they have been enabled for an auction: three header
        /// images, a greeting with name and designation, four auction details and a fixed footer.
        /// The header uses cid:image1, cid:image2 and cid:image3, the same three content IDs
        /// sendImgEmail attaches, so the images appear only when sent through that method.
        /// </summary>
        public StringBuilder GetBodyOfPrivateAuctionData(string ContactPerson, string Designation, string AuctionId, string ItemName, string StartDate, string StartTime)
        {
            StringBuilder strBody = new StringBuilder();
            strBody.Append("<html>");
            strBody.Append("<head>");
            strBody.Append("<title>Dallero Auction</title>");
            strBody.Append("</head>");
            strBody.Append("<body bgcolor='FFFFFF'>");
            strBody.Append("<table width=563 border=0 cellspacing=0 cellpadding=0>");
            strBody.Append("<tr><td width=20>&nbsp;</td><td width=1106 colspan=2><img src='cid:image1' width=922 height=222 /></td>");
            strBody.Append("</tr><tr><td width=20>&nbsp;</td><td width=267 valign=top>");
            strBody.Append("<div align=right><img src='cid:image2' width=267 height=21 /></div>");
            strBody.Append("</td><td width=296 rowspan=2><table width=296 border=0 cellspacing=0 cellpadding=0><tr><td width=296 height=70><div align=left><img src='cid:image3' width=296 height=70 /></div>");
            strBody.Append("</td></tr></table></td></tr><tr><td width=20>&nbsp;</td><td width=267 valign=top>&nbsp;");
            strBody.Append("</td></tr></table>");
            strBody.Append("<p><strong>");
            // Name and designation are encoded separately and shown on two lines in the same bold
            // paragraph.
            strBody.Append("Dear " + HttpUtility.HtmlEncode(ContactPerson) + " <BR>" + HttpUtility.HtmlEncode(Designation) + "</strong></p>");
            strBody.Append("<br><P>This is to inform you that you have been enabled for the auction.Here are some of the <br>");
            strBody.Append("auction details for you.  <br>");
            strBody.Append("Auction ID : " + HttpUtility.HtmlEncode(AuctionId) + "<br>");
            strBody.Append("Auction Item Description : " + HttpUtility.HtmlEncode(ItemName) + "<br>");
            // Date and time arrive as separate preformatted strings and are inserted as given; no
            // parsing or time-zone conversion happens here.
            strBody.Append("Auction Date : " + HttpUtility.HtmlEncode(StartDate) + " <br>");
            strBody.Append("Auction Time: " + HttpUtility.HtmlEncode(StartTime) + " <br>");
            strBody.Append("<P>With Best Regards,</P> ");
            strBody.Append("<P>Auction Administrator<BR>Dallero.com</P> ");
            // The footer from here down is fixed promotional text that takes no caller data.
            strBody.Append("<hr><p align=center><b><i><u><font face=Arial size=2>This contact has ");
            strBody.Append("been facilitated by<font color=C9E7E5> </font></font></u></i><font color=C9E7E5><u><font face=Arial size=3 color=0CA490>india</font></u></font><u><font color=003ABD face=Arial size=3>engineering.com</font><font color=003ABD><i><font");
            strBody.Append("face=Arial size=2> </font></i></font><i><font ");
            strBody.Append("face=Arial size=2>- delivering value, everyday!</font></i></u></b><i><font ");
            strBody.Append("face=Arial size=2><br>");
            strBody.Append("</font></i><font ");
            strBody.Append("face=Arial size=2>Make the most of your</font><i><font ");
            strBody.Append("face=Arial size=2><font color=0CA490> </font></font></i><font color=0CA490 face=Arial size=2>india</font><font color=003ABD face=Arial size=2>engineering.com</font><i><font face=Arial size=2> ");
            strBody.Append("</font></i><font face=Arial size=2>membership!</font> <font face=Arial ");
            strBody.Append("size=2><br>");
            strBody.Append("Here is how to generate more exciting business leads like this one: ");
            strBody.Append("</font> ");
            strBody.Append("<font face=Arial ");
            strBody.Append("size=2> ");
            strBody.Append("<ul>");
            strBody.Append("<li>Advertise your items for disposals (capital goods, excess inventory) ");
            strBody.Append("in Auctions regularly. ");
            strBody.Append("<li>Advertise your Spare Capacities. ");
            strBody.Append("<li>Advertise your products in eSell. ");
            strBody.Append("</ul>");
            strBody.Append("</font> ");
            strBody.Append("<p align=center><font face=Arial ");
            strBody.Append("size=2><b>IE-auctions@dallero.com</b></font></p>");
            strBody.Append("</td>");
            strBody.Append("</body></html>");
            return strBody;
        }
        /// <summary>
        /// Builds the rescheduling notice for a registered buyer: the old start and end times, then
        /// the new ones, each labelled IST. Its header images are absolute web addresses rather
        /// than cid references, so the body needs no linked resources and can go through
        /// sendNoImgEmail. Those images load only if the recipient's mail client fetches remote
        /// content.
        /// </summary>
        public StringBuilder GetBodyOfUpdateAucData(string ContactPerson, string Name, string auctionid, string ItemName, string StartTime, string EndTime, string tmpstartdatetime, string tmpenddatetime)
        {
            StringBuilder strBody = new StringBuilder();
            strBody.Append("<html>");
            strBody.Append("<head>");
            strBody.Append("<title>Rescheduling of Auction</title>");
            strBody.Append("</head>");
            strBody.Append("<body bgcolor='FFFFFF'>");
            strBody.Append("<table width=563 border=0 cellspacing=0 cellpadding=0>");
            strBody.Append("<tr>");
            strBody.Append("<td width=20>&nbsp;</td>");
            strBody.Append("<td width=1106 colspan=2><img src=http://www.dallero.com/cgi-bin/public/auction/dynauctions/images/wel01.gif.jpg width=563 height=48></td>");
            strBody.Append("</tr>");
            strBody.Append("<tr>");
            strBody.Append("<td width=20>");
            strBody.Append("&nbsp;</td>");
            strBody.Append("<td width=267 valign=top>");
            strBody.Append("<div align=right><img src=http://www.dallero.com/cgi-bin/public/auction/dynauctions/images/wel03.gif.jpg width=267 height=21></div>");
            strBody.Append("</td>");
            strBody.Append("<td width=296 rowspan=2>");
            strBody.Append("<table width=296 border=0 cellspacing=0 cellpadding=0>");
            strBody.Append("<tr>");
            strBody.Append("<td width=296 height=70>");
            strBody.Append("<div align=left><img src=http://www.dallero.com/cgi-bin/public/auction/dynauctions/images/wel02.gif.jpg width=296 height=70></div>");
            strBody.Append("</td>");
            strBody.Append("</tr>");
            strBody.Append("</table>");
            strBody.Append("</td>");
            strBody.Append("</tr>");
            strBody.Append("<tr>");
            strBody.Append("<td width=20>&nbsp;</td>");
            strBody.Append("<td width=267 valign=top> ");
            strBody.Append("&nbsp");
            strBody.Append("</td>");
            strBody.Append("</tr>");
            strBody.Append("</table>");
            strBody.Append("<p><font size ='2' face='Arial>");
            strBody.Append("Dear:<b><font color='#0000FF'>" + HttpUtility.HtmlEncode(ContactPerson) + "</font> </b><br>");
            // The Name argument is printed under the Designation label.
            strBody.Append("Designation:<b><font color='#0000FF'>" + HttpUtility.HtmlEncode(Name) + "</font></b></p>");
            strBody.Append("<p>");
            strBody.Append("<table width=73% border=0>");
            strBody.Append("<tr valign=top>");
            strBody.Append("<td><font face=Arial size=2>Auction Id</font></td>");
            strBody.Append("<td><font face=Arial size=2><b>" + HttpUtility.HtmlEncode(auctionid) + "</b></font></td>");
            strBody.Append("</tr>");
            strBody.Append("<tr valign=top>");
            strBody.Append("<td><font face=Arial size=2>Auction Description</font></td>");
            strBody.Append("<td><font face=Arial size=2><b>" + HttpUtility.HtmlEncode(ItemName) + "</b></font></td>");
            strBody.Append("</tr>");
            strBody.Append("<tr valign=top>");
            strBody.Append("<td><font face=Arial size=2>Old Auction start Date and Time:&nbsp </font></td>");
            // The IST suffix is fixed text. All four time strings are inserted unchanged, so the
            // label is only true if the caller already supplies them in Indian Standard Time.
            strBody.Append("<td><font face=Arial size=2><b>" + HttpUtility.HtmlEncode(StartTime) + "</b> IST (GMT + 5h 30m)</font></td>");
            strBody.Append("</tr>");
            strBody.Append("<tr valign=top>");
            strBody.Append("<td><font face=Arial size=2>Old Auction EndDate and EndtimeTime:&nbsp</font></td>");
            strBody.Append("<td><font face=Arial size=2><b>" + HttpUtility.HtmlEncode(EndTime) + " </b>IST (GMT + 5h 30m)</font></td>");
            strBody.Append("</tr>");
            strBody.Append("<tr valign=top>");
            strBody.Append("<td colspan=2><font face=Arial size=2>This is to inform you that above auction, for which you are a Registered Buyer,has</font></td>");
            strBody.Append("</tr>");
            strBody.Append("<tr valign=top>");
            strBody.Append("<td colspan=2><font face=Arial size=2>been rescheduled due to unavoidable reasons.</font></td>");
            strBody.Append("</tr>");
            strBody.Append("<tr valign=top>");
            // The new times come from tmpstartdatetime and tmpenddatetime, shown after the two
            // fixed sentences that announce the rescheduling.
            strBody.Append("<td><br/><font face=Arial size=2>The new Auction Start Date & Time: &nbsp</font></td>");
            strBody.Append("<td><br/><font face=Arial size=2><b>" + HttpUtility.HtmlEncode(tmpstartdatetime) + "</b> IST (GMT + 5h 30m)</font></td>");
            strBody.Append("</tr>");
            strBody.Append("<tr valign=top>");
            strBody.Append("<td><font face=Arial size=2>The new Auction End date & Time:&nbsp</font></td>");
            strBody.Append("<td><font face=Arial size=2><b>" + HttpUtility.HtmlEncode(tmpenddatetime) + "</b> IST (GMT + 5h 30m)</font></td>");
            strBody.Append("</tr>");
            strBody.Append("</table>");
            strBody.Append("<p>");
            strBody.Append("We regret the inconvenience caused to you.");
            strBody.Append("<p>");
            strBody.Append("With best regards,<br><br>");
            strBody.Append("Auction Administrator<br>");
            strBody.Append("Zenleno.com");
            strBody.Append("<hr><p align=center><b><i><u><font face=Arial size=2>This contact has ");
            strBody.Append("been facilitated by<font color=C9E7E5> </font></font></u></i><font color=C9E7E5><u><font face=Arial size=3 color=0CA490>india</font></u></font><u><font color=003ABD face=Arial size=3>engineering.com</font><font color=003ABD><i><font");
            strBody.Append("face=Arial size=2> </font></i></font><i><font ");
            strBody.Append("face=Arial size=2>- delivering value, everyday!</font></i></u></b><i><font ");
            strBody.Append("face=Arial size=2><br>");
            strBody.Append("</font></i><font>");
            strBody.Append("face=Arial size=2>Make the most of your</font><i><font>");
            strBody.Append("face=Arial size=2><font color=0CA490> </font></font></i><font color=0CA490 face=Arial size=2>india</font><font color=003ABD face=Arial size=2>engineering.com</font><i><font face=Arial size=2> ");
            strBody.Append("</font></i><font face=Arial size=2>membership!</font> <font face=Arial ");
            strBody.Append("size=2><br>");
            strBody.Append("Here is how to generate more exciting business leads like this one: ");
            strBody.Append("</font>");
            strBody.Append("<font face=Arial");
            strBody.Append("size=2> ");
            strBody.Append("<ul>");
            strBody.Append("<li>Advertise your items for disposals (capital goods, excess inventory) ");
            strBody.Append("in Auctions regularly. ");
            strBody.Append("<li>Advertise your Spare Capacities.");
            strBody.Append("<li>Advertise your products in eSell. ");
            strBody.Append("</ul>");
            strBody.Append("</font>");
            strBody.Append("p align=center><font face=Arial ");
            strBody.Append("size=2><b>IE-auctions@zenleno.com</b></font></p>");
            strBody.Append("</td>");
            strBody.Append("</body></html>");
            return strBody;
        }
        /// <summary>
        /// Takes no arguments and returns the same fixed markup on every call: an empty
        /// nested-table header followed by the promotional footer. It has no images or caller data,
        /// so any send method can carry it. Because it returns a StringBuilder, a caller can append
        /// its own text before converting it to a string.
        /// </summary>
        public StringBuilder GetBodyOfAdminToseller()
        {
            StringBuilder strBody = new StringBuilder();
            strBody.Append("<html>");
            strBody.Append("<head>");
            strBody.Append("<title>Zenleno Auction</title>");
            strBody.Append("</head>");
            strBody.Append("<body bgcolor='FFFFFF'>");
            strBody.Append("<table width=563 border=0 cellspacing=0 cellpadding=0>");
            strBody.Append("<tr>");
            strBody.Append("<td width=20>&nbsp;</td>");
            strBody.Append("</tr>");
            strBody.Append("<tr>");
            strBody.Append("<td width=20>&nbsp;</td>");
            strBody.Append("<td width=267 valign=top>");
            
            strBody.Append("</td>");
            strBody.Append("<td width=296 rowspan=2>");
            strBody.Append("<table width=296 border=0 cellspacing=0 cellpadding=0>");
            strBody.Append("<tr>");
            strBody.Append("<td width=296 height=70>");
            strBody.Append("</td>");
            strBody.Append("</tr>");
            strBody.Append("</table>");
            strBody.Append("</td>");
            strBody.Append("</tr>");
            strBody.Append("<tr>");
            strBody.Append("<td width=20>&nbsp;</td>");
            strBody.Append("<td width=267 valign=top>");
            strBody.Append("&nbsp");
            strBody.Append("</td>");
            strBody.Append("</tr>");
            strBody.Append("</table>");
            strBody.Append("<p><font size ='3' face='Arial'>");

            // The footer is fixed text with no caller data, so this method's output never varies.
            strBody.Append("<hr><p align=center><b><i><u><font face=Arial size=2>This contact has ");
            strBody.Append("been facilitated by<font color=C9E7E5> </font></font></u></i><font color=C9E7E5></font><u><font color=003ABD face=Arial size=3>Zenleno.com</font><font color=003ABD><i><font");
            strBody.Append("face=Arial size=2> </font></i></font><i><font");
            strBody.Append("face=Arial size=2>- delivering value, everyday!</font></i></u></b><i><font");
            strBody.Append("face=Arial size=2><br>");
            strBody.Append("</font></i><font");
            strBody.Append("face=Arial size=2>Make the most of your</font><i><font");
            strBody.Append("face=Arial size=2><font color=0CA490> </font></font></i><font color=003ABD face=Arial size=2>zenleno.com</font><i><font face=Arial size=2> ");
            strBody.Append("</font></i><font face=Arial size=2>membership!</font> <font face=Arial");
            strBody.Append("size=2><br>");
            strBody.Append("Here is how to generate more exciting business leads like this one: ");
            strBody.Append("</font>");
            strBody.Append("<font face=Arial");
            strBody.Append("size=2>");
            strBody.Append("<ul>");
            strBody.Append("<li>Advertise your items for disposals (capital goods, excess inventory)");
            strBody.Append("in Auctions regularly.");
            strBody.Append("<li>Advertise your Spare Capacities.");
            strBody.Append("<li>Advertise your products in eSell. ");
            strBody.Append("</ul>");
            strBody.Append("</font>");
            strBody.Append("<p align=center><font face=Arial ");
            strBody.Append("size=2><b>IE-auctions@Zenleno.com</b></font></p>");
            strBody.Append("</td>");
            strBody.Append("</body></html>");
            // Returns a new StringBuilder on each call, so appending to one result does not affect
            // later calls.
            return strBody;
        }
    }
}
