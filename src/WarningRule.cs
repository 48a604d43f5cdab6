/*
 * A length rule that passes a single length to the base class with Severity.Maximum.
 */
using System.Windows.Forms;
using Intuit.Payroll.Gateway.UI;
using Intuit.Payroll.ServiceGateway.Util;
using Intuit.Payroll.ServiceGateway.Api;

internal class WarningRule : LengthArgument
{
	public WarningRule(int length) : base(length, Severity.Maximum)
	{
	}
}
