/*
 * A length rule that forwards a minimum and a maximum length to the base class.
 */
using System.Windows.Forms;
using Intuit.Payroll.Gateway.UI;
using Intuit.Payroll.ServiceGateway.Util;
using Intuit.Payroll.ServiceGateway.Api;



internal class LengthRangeValidator : LengthArgument
{
	public LengthRangeValidator(int minimum, int maximum) : base(minimum, maximum)
	{
	}
}
