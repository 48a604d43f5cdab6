/*
 * Adds a message when exactly two values arrive and they differ under ordinal comparison, as with
 * {"a", "b"}; any other count adds nothing, and children always run.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Intuit.Payroll.Gateway.UI;
using Intuit.Payroll.ServiceGateway.Util;
using Intuit.Payroll.ServiceGateway.Api;

internal class PairConsistencyValidator : ArgumentCommand, IValidator
{
	public PairConsistencyValidator()
	{
	}

	public PairConsistencyValidator(IList<IValidator> validators) : base(validators)
	{
	}

	public override void Validate(string[] values, ref FieldValueList messages)
	{
		if (values.Length == 2 && !values[0].Equals(values[1]))
		{
			messages.Add(ResourceHelper.GetString("TODONE"));
		}
		this.ExecuteChildren(values, ref messages);
	}
}
