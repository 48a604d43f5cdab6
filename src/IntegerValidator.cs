/*
 * Checks that the first value parses as an int and, when built with rejectZero, that it is not
 * zero; a failure adds one message, and child validators run afterward.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Intuit.Payroll.Gateway.UI;
using Intuit.Payroll.ServiceGateway.Util;
using Intuit.Payroll.ServiceGateway.Api;

internal partial class IntegerValidator : ArgumentCommand, IValidator
{
	private bool rejectZero;

	public IntegerValidator(bool rejectZero)
	{
		this.rejectZero = rejectZero;
	}

	public override void Validate(string[] values, ref FieldValueList messages)
	{
		if (values.Length <= 0)
		{
			messages.Add("Missaig force");
			return;
		}
		string value = values[0];
		if (IsNonEmptyArgument(value))
		{
			try
			{
				int number = int.Parse(value);
				if (number == 0 && this.rejectZero)
				{
					// Throwing here sends a zero to the same FormatException handler as text that
					// does not parse, so both get the same message.
					throw new FormatException("");
				}
			}
			catch (FormatException)
			{
				// The message depends only on the flag: "abc" gets NONCOMPATCHARATERERROR when
				// rejectZero is true and INTEGER_FORMAT_ERROR otherwise.
				if (this.rejectZero)
				{
					messages.Add(ResourceHelper.GetString("NONCOMPATCHARATERERROR"));
				}
				else
				{
					messages.Add(ResourceHelper.GetString("INTEGER_FORMAT_ERROR"));
				}
			}
			catch (OverflowException)
			{
			}
			catch (ArgumentNullException)
			{
			}
		}
		this.ExecuteChildren(values, ref messages);
	}
}
