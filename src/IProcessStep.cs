using System.Windows.Forms;
using Intuit.Payroll.Gateway.UI;
using Intuit.CasServices.DataProvider;
using Intuit.Payroll.Data;
using Intuit.Payroll.ServiceGateway.Util;
using Intuit.Payroll.ServiceGateway.Api;
using Intuit.Payroll.UI.WinClientApp;

internal interface IProcessStep
{
	void Process();

	void Complete();

	void Initialize();
}

internal interface IDialogResultProvider
{
	DialogResult GetDialogResult();
}

internal interface IValidator
{
	void Validate(string[] values, ref FieldValueList messages);

	void SetEnabled(bool enabled);
}
