/*
 * Shows one message, typed as error, information, question or success, in a styled panel and adds
 * its text to a validation summary. The message text and its type are kept in view state, so they
 * last across postbacks until replaced or cleared. Each Set method stores both values, and
 * PreRender then picks the panel's CSS class, hands the text to the summary and queues a startup
 * call to ForceShowInlineError. Page_Load registers script that wraps the client-side validation
 * function, so the panel is shown or hidden as client validation fails or passes.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class UserControls_InlineError : System.Web.UI.UserControl
{
	public enum MessageType
	{
		Error=0,
		Information=1,
		Question=2,
		Success=3
	}

	/// <summary>
	/// Stored under the key "ErrorMessages" and null until first set; PreRender treats null and
	/// empty alike as no message.
	/// </summary>
	private string ErrorMessage
	{
		get { return (string)ViewState["ErrorMessages"]; }
		set { ViewState["ErrorMessages"] = value; }
	}

	private MessageType mErrorType;
	/// <summary>
	/// Kept in view state alongside the message text, so the type survives postbacks with it.
	/// When nothing is stored yet it falls back to the field, which starts at Error (0).
	/// </summary>
	private MessageType ErrorType
	{
		get { return ViewState["ErrorType"] == null ? mErrorType : (MessageType)ViewState["ErrorType"]; }
		set { mErrorType = value; ViewState["ErrorType"] = value;	}
	}

	protected void Page_Load(object sender, EventArgs e)
	{
		System.Text.StringBuilder stbScript = new System.Text.StringBuilder();

		// The wrapper is installed only when the page defines Page_ClientValidate, and it still
		// calls the saved original first and returns its result.
		stbScript.AppendLine("  if (typeof(Page_ClientValidate) == 'function') {");
		stbScript.AppendLine("		Page_ClientValidateOriginal = Page_ClientValidate;");
		stbScript.AppendLine("		Page_ClientValidate = function(validationGroup) {	");
		stbScript.AppendLine("			var isValid;");
		stbScript.AppendLine("			isValid = Page_ClientValidateOriginal(validationGroup); 	");
		stbScript.AppendLine("			 if( !isValid ) {	");
		stbScript.AppendLine("					var inlineStyle = document.getElementById(\"" + divInlineError.ClientID + "\").style;");
		// This toggles rather than forces: an empty display becomes block, while any value already
		// set is cleared back to the stylesheet's default.
		stbScript.AppendLine("					inlineStyle.display = inlineStyle.display ? \"\":\"block\";");			//show/hide
		stbScript.AppendLine("					document.getElementById(\"" + divInlineError.ClientID + "\").className = \"inlineBlock inlineError\";");
		stbScript.AppendLine("				}");
		stbScript.AppendLine("			else {");
		stbScript.AppendLine("				var inlineStyle = document.getElementById(\"" + divInlineError.ClientID + "\").style;");
		stbScript.AppendLine("				inlineStyle.display = \"none\"");			//show/hide
		stbScript.AppendLine("				document.getElementById(\"" + divInlineError.ClientID + "\").className = \"\";");
		stbScript.AppendLine("			}");
		stbScript.AppendLine("			return isValid; ");
		stbScript.AppendLine("	}");
		stbScript.AppendLine("}");
		stbScript.AppendLine("");
		// Defined here so the startup call queued in PreRender has a function to invoke once the
		// page loads.
		stbScript.AppendLine("function ForceShowInlineError(){");
		stbScript.AppendLine("  var inlineStyle = document.getElementById(\"" + divInlineError.ClientID + "\").style;");
		stbScript.AppendLine("  inlineStyle.display = inlineStyle.display ? \"\":\"block\";");			//show/hide 
		stbScript.AppendLine("}");

		this.Page.ClientScript.RegisterStartupScript(this.GetType(), "divInlineErrorID", stbScript.ToString(), true);
	}

	protected void Page_PreRender(object sender, EventArgs e)
	{
		// ClearMessage stores an empty string, so after it this whole block, including the forced
		// display, is skipped.
		if (!string.IsNullOrEmpty(ErrorMessage))
		{
			switch (ErrorType)
			{
				case MessageType.Information:
					divInlineError.CssClass = "inlineBlock inlineMessage";
					break;				
				case MessageType.Question:
					divInlineError.CssClass = "inlineBlock inlineQuestion";					
					break;
				case MessageType.Success:
					divInlineError.CssClass = "inlineBlock inlineSuccess";	
					break;
				// Error, and any stored value that is not one of the three named cases, falls
				// through to the error style.
				default:
					divInlineError.CssClass = "inlineBlock inlineError";	
					break;
			}
			
			customValSummary.AddErrorMessage(ErrorMessage);
			
			this.Page.ClientScript.RegisterStartupScript(this.GetType(), "ValidatePage", "ForceShowInlineError();", true);
		}
	}

	public void SetErrorMessage(string errorMessage)
	{
		ErrorMessage = errorMessage;
		ErrorType = MessageType.Error;
	}

	public void SetInformationMessage(string informationMessage)
	{
		ErrorMessage = informationMessage;
		ErrorType = MessageType.Information;
	}

	public void SetSuccessMessage(string successMessage)
	{
		ErrorMessage = successMessage;
		ErrorType = MessageType.Success;
	}

	public void SetQuestionMessage(string questionMessage)
	{
		ErrorMessage = questionMessage;
		ErrorType = MessageType.Question;
	}


	public void ClearMessage()
	{
		// Only the text is reset; the stored type stays until the next Set call replaces it.
		ErrorMessage = string.Empty;
	}
}
