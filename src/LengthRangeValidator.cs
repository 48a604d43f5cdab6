using System.Windows.Forms;
using Intuit.Payroll.Gateway.UI;
using Intuit.Payroll.Data;
using Intuit.Payroll.ServiceGateway.Util;
using Intuit.Payroll.ServiceGateway.Api;
using Intuit.Payroll.UI.WinClientApp;


using Intuit.CasServices.DataProvider;

internal class LengthRangeValidator : LengthArgument
{
	public LengthRangeValidator(int minimum, int maximum) : base(minimum, maximum)
	{
	}
}
