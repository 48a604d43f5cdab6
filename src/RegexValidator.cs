/*
 * Checks the first value against a resource pattern loaded in the static constructor and adds
 * REGEX_ERROR when it does not match; values that IsNonEmptyArgument rejects are not checked.
 */
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using Intuit.Payroll.Gateway.UI;
using Intuit.Payroll.ServiceGateway.Util;
using Intuit.Payroll.ServiceGateway.Api;

internal partial class RegexValidator : ArgumentCommand, IValidator
{
	private static readonly string pattern;

	public RegexValidator()
	{
	}

	public RegexValidator(IList<IValidator> validators) : base(validators)
	{
	}

	public override void Validate(string[] values, ref FieldValueList messages)
	{
		if (values.Length <= 0)
		{
			messages.Add(ResourceHelper.GetString("REGEX_ERROR"));
			return;
		}
		string value = values[0];
		// There is no try/catch here, so an exception from the regex leaves Validate before
		// ExecuteChildren runs.
		if (IsNonEmptyArgument(value) && !Regex.IsMatch(value, pattern))
		{
			messages.Add(ResourceHelper.GetString("REGEX_ERROR"));
		}
		this.ExecuteChildren(values, ref messages);
	}

	static RegexValidator()
	{
		pattern = ResourceHelper.GetString("REGEX_VALIDATOR_PATTERN");
	}
}
