/*
 * Matches the first value against a regular expression compiled in the constructor and adds the
 * caller's message when it does not match; with no pattern, every value passes.
 */
using System.Windows.Forms;
using System.Text.RegularExpressions;
using Intuit.Payroll.Gateway.UI;
using Intuit.Payroll.ServiceGateway.Util;
using Intuit.Payroll.ServiceGateway.Api;

internal partial class MessagePatternValidator : ArgumentCommand, IValidator
{
	private Regex regex;
	private string message;

	public MessagePatternValidator(string pattern, string message)
	{
		// The message starts empty and is kept only when a pattern was also given, so a failed
		// match can add an empty message.
		this.message = string.Empty;
		if (!string.IsNullOrEmpty(pattern))
		{
			this.regex = new Regex(pattern);
			if (!string.IsNullOrEmpty(message))
			{
				this.message = message;
			}
		}
	}

	public override void Validate(string[] values, ref FieldValueList messages)
	{
		if (values == null || values.Length <= 0)
		{
			messages.Add("UNDEFINED");
			return;
		}
		string value = values[0];
		if (this.regex == null)
		{
			return;
		}
		bool matched = false;
		// Null or empty input is treated as no match.
		if (!string.IsNullOrEmpty(value))
		{
			matched = this.regex.Match(value).Success;
		}
		if (!matched)
		{
			messages.Add(this.message);
		}
	}
}
