/*
 * A length rule that passes a single length to the base class with Severity.Minimum.
 */
using System.Windows.Forms;
using Intuit.Payroll.Gateway.UI;
using Intuit.Payroll.ServiceGateway.Util;
using Intuit.Payroll.ServiceGateway.Api;

internal class ErrorRule : LengthArgument
{
	public ErrorRule(int length) : base(length, Severity.Minimum)
	{
	}
}
