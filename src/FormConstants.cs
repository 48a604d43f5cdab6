/*
 * Collects string constants for the credential forms: control names, rule field IDs, phone and
 * date formatting pieces, and resource keys for help and validation text.
 */
using Intuit.Payroll.Rules.Api;

/// <summary>
/// Names of the credential controls: each is the field ID that the rules give the field.
/// </summary>
internal class FormConstants
{
	internal const string SET_USER_ID_TEXTBOX_NAME = "UserID";
	internal const string SET_USER_ID_COMBOBOX_NAME = "UserIDList";
	/// <summary>
	/// The password, PIN and confirmation names reuse FieldName IDs from the rules API, so these
	/// controls carry the same names as those rule fields.
	/// </summary>
	internal const string SET_PASSWORD_TEXTBOX_NAME = FieldName.DepositAccount;
	internal const string SET_CONFIRM_PASSWORD_TEXTBOX_NAME = FieldName.MICRNumber;
	internal const string SET_PIN_TEXTBOX_NAME = FieldName.TaxpayerID;
	internal const string SET_CONFIRM_PIN_TEXTBOX_NAME = FieldName.CTBRP;
	internal const string SET_NAME_TEXTBOX_NAME = "Name";
	internal const string SET_FIRST_NAME_TEXTBOX_NAME = "FirstName";
	internal const string SET_LAST_NAME_TEXTBOX_NAME = "LastName";
	internal const string SET_EMAIL_TEXTBOX_NAME = "EmailAddress";
	internal const string SET_WORK_PHONE_MASKEDTEXTBOX_NAME = "WorkPhone";
	internal const string SET_PHONE_TEXTBOX_NAME = "Phone";
	internal const string SET_SIGNATURE_TEXTBOX_NAME = "Signature";
	internal const string SET_SIGNATURE_SSN_TEXTBOX_NAME = "SignatureSSN";
	internal const string SET_DATE_SIGNED_TEXTBOX_NAME = "DateSigned";
	internal const string SET_TITLE_COMBOBOX_NAME = "Title";
	internal const string SET_WEBSITE_BTN_NAME = "Website";
	internal const string CHECK_BOX_NAME = "";
}

internal class CredentialFormJBrigeConstants
{
	/// <summary>
	/// These four hold the same FieldName values as the matching SET_ names above, so either set
	/// matches the same controls.
	/// </summary>
	internal const string PASSWORD = FieldName.DepositAccount;
	internal const string CONFIRM_PASSWORD = FieldName.MICRNumber;
	internal const string PIN = FieldName.TaxpayerID;
	internal const string CONFIRM_PIN = FieldName.CTBRP;
	/// <summary>
	/// Single-character pieces of phone number formatting.
	/// </summary>
	internal const string PHONE_BACKSLASH = "\\";
	internal const string HYPHEN = "-";
	internal const string OPENBRACKET = "(";
	internal const string CLOSEBRACKET = ")";
	/// <summary>
	/// A two-digit month, two-digit day and four-digit year. In .NET custom format syntax the / is
	/// replaced by the culture's date separator.
	/// </summary>
	internal const string DATE_FORMAT = "MM/dd/yyyy";
	internal const string termsOfUseLabel = "TERMS_OF_USE_LABEL";
}

internal class ResIDs
{
	/// <summary>
	/// Text prefixes placed before a problem and before its solution.
	/// </summary>
	internal const string PROBLEM_PREFIX = "Problem: ";
	internal const string SOLUTION_PREFIX = "Solution: ";
	/// <summary>
	/// These are keys naming resource strings, not display text.
	/// </summary>
	internal const string HELP_CAPTION_KEY = "NOTICE_HELP_CAPTION";
	internal const string HELP_TOPIC_KEY = "NOTICE_HELP_TOPIC";
}

internal class GetValidatorListResID
{
	/// <summary>
	/// The checks come in key pairs, one for a pattern and one for its message: one pair for URL
	/// drop-off and one for company drop-off.
	/// </summary>
	internal const string UrlDropOffText = "URL_DROP_OFF_PATTERN";
	internal const string UrlDropOffHelpText = "URL_DROP_OFF_MESSAGE";
	internal const string CompDropOff = "COMP_DROP_OFF_PATTERN";
	internal const string CompDropHelp = "COMP_DROP_OFF_MESSAGE";
}
