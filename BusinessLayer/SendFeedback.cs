/*
 * Holds the fields of a feedback form and sends them as one email through SendMail. All fields
 * start as string.Empty, so a form with nothing set still produces a message. The body comes from
 * getFeedbackMessageBody, and the recipients are the user's address followed by a fixed address.
 */
namespace BusinessLayer
{
  public class  SendFeedback
    {
       string strName = string.Empty;
        string strEmailId = string.Empty;
        string strMailFor = string.Empty;
        string strLayout = string.Empty;
        string strGeneralContent = string.Empty;
        string strResponseTime = string.Empty;
        string strSpecificModule = string.Empty;
        string strSpecificCategory = string.Empty;
        string strOtherFeedback = string.Empty;
        string strEmailAddress = string.Empty;

        public string Name
        {
            get { return strName; }
            set { strName = value; }
        }
        public string EmailId
        {
            get { return strEmailId; }
            set { strEmailId = value; }
        }
        public string MailFor
        {
            get { return strMailFor; }
            set { strMailFor = value; }
        }
        public string Layout
        {
            get { return strLayout; }
            set { strLayout = value; }
        }
        public string GeneralContent
        {
            get { return strGeneralContent; }
            set { strGeneralContent = value; }
        }
        public string ResponseTime
        {
            get { return strResponseTime; }
            set { strResponseTime = value; }
        }
        public string SpecificModule
        {
            get { return strSpecificModule; }
            set { strSpecificModule = value; }
        }
        public string SpecificCategory
        {
            get { return strSpecificCategory; }
            set { strSpecificCategory = value; }
        }
        public string OtherFeedback
        {
            get { return strOtherFeedback; }
            set { strOtherFeedback = value; }
        }

        /// <summary>
        /// Call only after the properties are set. The subject passed is the literal "Feedback",
        /// and the empty third argument is passed to sendEmail unchanged.
        /// </summary>
        public void SendUserFeedback()
        {
            // The recipient string is EmailId, then ", ", then a fixed address. If EmailId is
            // empty, the string starts with ", ". Each ToString call here throws a
            // NullReferenceException if a setter was given null, since only the initial values are
            // guaranteed non-null.
            strEmailAddress = EmailId.ToString() + ", " + "corporates@portal.example";
            BussinessLayer.SendMail sendMail = new BussinessLayer.SendMail();
            // The arguments are passed positionally, so the order must match the parameters of
            // SendMail.sendEmail (to, from, ...) and getFeedbackMessageBody.
            sendMail.sendEmail(strEmailAddress, "mailer@vendor.example", "", sendMail.getFeedbackMessageBody(Name.ToString(), Layout.ToString(), GeneralContent.ToString(), ResponseTime.ToString(), SpecificModule.ToString(), SpecificCategory.ToString(), OtherFeedback.ToString()), "Feedback");
        
        }
    }
}
