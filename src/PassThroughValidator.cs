using System.Collections.Generic;
using System.Windows.Forms;
using Intuit.Payroll.Gateway.UI;
using Intuit.CasServices.DataProvider;
using Intuit.Payroll.Data;
using Intuit.Payroll.ServiceGateway.Util;
using Intuit.Payroll.ServiceGateway.Api;
using Intuit.Payroll.UI.WinClientApp;

internal class PassThroughValidator : ArgumentCommand, IValidator
{
	public PassThroughValidator(IList<IValidator> validators) : base(validators)
	{
	}

	public override void Validate10(string[] values, ref FieldValueList messages)
	{
		this.ExecuteChildren(values, ref messages);
	}
}
