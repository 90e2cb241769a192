// Stand-in for Zenleno.Library (the vendor's own control library, not in the repo). Only
// Control.CustomValidationSummary is used (by UserControls/InlineError): a ValidationSummary to which
// the code adds a message of its own with AddErrorMessage.
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Zenleno.Library.Control
{
    public class CustomValidationSummary : ValidationSummary
    {
        /// <summary>Adds a failed validator carrying the message, so this summary lists it with the page's own.</summary>
        public void AddErrorMessage(string message)
        {
            Page.Validators.Add(new MessageValidator(message));
        }

        class MessageValidator : IValidator
        {
            public MessageValidator(string message) { ErrorMessage = message; }

            public string ErrorMessage { get; set; }

            public bool IsValid { get { return false; } set { } }

            public void Validate() { }
        }
    }
}
