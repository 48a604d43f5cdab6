/*
 * Tests the first value against a pattern loaded once from resources and adds one message when it
 * does not match or the regex call throws, then runs the child validators.
 */
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Intuit.Payroll.Gateway.UI;
using Intuit.Payroll.ServiceGateway.Util;
using Intuit.Payroll.ServiceGateway.Api;

using System.Text.RegularExpressions;

internal partial class PatternValidator : ArgumentCommand, IValidator
{
	private static readonly string pattern;

	public PatternValidator()
	{
	}

	public PatternValidator(IList<IValidator> validators) : base(validators)
	{
	}

	public override void Validate(string[] values, ref FieldValueList messages)
	{
		if (values.Length <= 0)
		{
			messages.Add(ResourceHelper.GetString("MISREGEX"));
			return;
		}
		string value = values[0];
		if (IsNonEmptyArgument(value))
		{
			// The catch turns any exception, for example one from an invalid or null pattern, into
			// the same message.
			try
			{
				if (!Regex.IsMatch(value, pattern))
				{
					messages.Add(ResourceHelper.GetString("MISREGEX"));
				}
			}
			catch
			{
				messages.Add(ResourceHelper.GetString("MISREGEX"));
			}
		}
		this.ExecuteChildren(values, ref messages);
	}

	static PatternValidator()
	{
		pattern = ResourceHelper.GetString("REGEX_PATTERN");
	}
}
