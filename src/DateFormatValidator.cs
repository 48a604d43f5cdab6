/*
 * Reports a time error when the first value is missing or DateTime.Parse cannot read it, then
 * hands the values to ExecuteChildren.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Intuit.Payroll.Gateway.UI;
using Intuit.Payroll.ServiceGateway.Util;
using Intuit.Payroll.ServiceGateway.Api;

internal class DateFormatValidator : ArgumentCommand, IValidator
{
	public DateFormatValidator()
	{
	}

	public DateFormatValidator(IList<IValidator> validators) : base(validators)
	{
	}

	public override void Validate(string[] values, ref FieldValueList messages)
	{
		if (values.Length <= 0)
		{
			messages.Add(ResourceHelper.GetString("TIMEERROR"));
			return;
		}
		string value = values[0];
		if (IsNonEmptyArgument(value))
		{
			// Parse uses the formats of the current culture, and any exception it throws is
			// reported as the time error.
			try
			{
				DateTime.Parse(value);
			}
			catch
			{
				messages.Add(ResourceHelper.GetString("TIMEERROR"));
			}
		}
		this.ExecuteChildren(values, ref messages);
	}
}
