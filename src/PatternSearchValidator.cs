/*
 * Searches the first value for a pattern that the static constructor reads from resources, and
 * adds a message when nothing is found or the regex throws; children run in either case.
 */
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using Intuit.Payroll.Gateway.UI;
using Intuit.Payroll.ServiceGateway.Util;
using Intuit.Payroll.ServiceGateway.Api;

internal partial class PatternSearchValidator : ArgumentCommand, IValidator
{
	private static readonly string IPADDRESS;

	public PatternSearchValidator()
	{
	}

	public PatternSearchValidator(IList<IValidator> validators) : base(validators)
	{
	}

	public override void Validate(string[] values, ref FieldValueList messages)
	{
		if (values.Length <= 0)
		{
			messages.Add(ResourceHelper.GetString("MISIP"));
			return;
		}
		string value = values[0];
		if (IsNonEmptyArgument(value))
		{
			try
			{
				// A new Regex is built on each call, and Match succeeds on a match anywhere in the
				// value unless the pattern itself is anchored.
				Regex regex = new Regex(IPADDRESS);
				Match match = regex.Match(value);
				if (!match.Success)
				{
					messages.Add(ResourceHelper.GetString("MISIP"));
				}
			}
			catch
			{
				messages.Add(ResourceHelper.GetString("MISIP"));
			}
		}
		this.ExecuteChildren(values, ref messages);
	}

	static PatternSearchValidator()
	{
		IPADDRESS = ResourceHelper.GetString("IPADDRESS_PATTERN");
	}
}
