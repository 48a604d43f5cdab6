/*
 * Adds no checks of its own and only hands the values and message list to the child validators
 * given to its constructor.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Intuit.Payroll.Gateway.UI;
using Intuit.Payroll.ServiceGateway.Util;
using Intuit.Payroll.ServiceGateway.Api;

internal class PassThroughValidator : ArgumentCommand, IValidator
{
	public PassThroughValidator(IList<IValidator> validators) : base(validators)
	{
	}

	public override void Validate(string[] values, ref FieldValueList messages)
	{
		this.ExecuteChildren(values, ref messages);
	}
}
