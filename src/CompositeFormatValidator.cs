/*
 * Checks the first value against three patterns that the static constructor reads from resources,
 * and adds a format message when the value matches none of them. Whatever the outcome, the same
 * values and message list then go to ExecuteChildren, so child validators still run after a format
 * failure.
 */
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using Intuit.Payroll.Gateway.UI;
using Intuit.Payroll.ServiceGateway.Util;
using Intuit.Payroll.ServiceGateway.Api;

internal partial class CompositeFormatValidator : ArgumentCommand, IValidator
{
	private static readonly string firstPattern;
	private static readonly string secondPattern;
	private static readonly string thirdPattern;

	public CompositeFormatValidator()
	{
	}

	public CompositeFormatValidator(IList<IValidator> validators) : base(validators)
	{
	}

	public override void Validate(string[] values, ref FieldValueList messages)
	{
		if (values.Length <= 0)
		{
			messages.Add(ResourceHelper.GetString("FORMAT_ERROR"));
			return;
		}
		string value = values[0];
		if (IsNonEmptyArgument(value))
		{
			// The value passes if any one pattern matches, and only the third comparison ignores
			// case.
			if (value == null
				|| !(Regex.IsMatch(value, firstPattern)
					|| Regex.IsMatch(value, secondPattern)
					|| Regex.IsMatch(value, thirdPattern, RegexOptions.IgnoreCase)))
			{
				messages.Add(ResourceHelper.GetString("FORMAT_ERROR"));
			}
		}
		this.ExecuteChildren(values, ref messages);
	}

	static CompositeFormatValidator()
	{
		firstPattern = ResourceHelper.GetString("FORMAT_PATTERN_1");
		secondPattern = ResourceHelper.GetString("FORMAT_PATTERN_2");
		thirdPattern = ResourceHelper.GetString("FORMAT_PATTERN_3");
	}
}
