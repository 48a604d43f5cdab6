/*
 * Declares the step, dialog-result and validator contracts, in which each validator reads the
 * field values and adds messages to a list passed by reference.
 */
using System.Windows.Forms;
using Intuit.Payroll.Gateway.UI;
using Intuit.Payroll.ServiceGateway.Util;
using Intuit.Payroll.ServiceGateway.Api;

internal interface IProcessStep
{
	void Process();

	void Complete();

	void Initialize();

	void Prepare();

	IDialogResultProvider GetLayout();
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
