using System.Windows.Forms;
using Intuit.Payroll.Gateway.UI;
using Intuit.CasServices.DataProvider;
using Intuit.Payroll.Data;
using Intuit.Payroll.ServiceGateway.Util;
using Intuit.Payroll.ServiceGateway.Api;
using Intuit.Payroll.UI.WinClientApp;

internal class ErrorRule : LengthArgument
{
	public ErrorRule(int length) : base(length, Severity.Info)
	{
	}
}
