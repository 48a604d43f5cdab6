/*
 * Holds one shared factory that picks a form from a workflow's SubmitMethod and runs it through
 * Initialize, Process and Complete, in that order, before returning it. The file also declares the
 * Severity, RecordKind and ResultStatus enums and the ResultTables holder.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Intuit.Payroll.Gateway.UI;
using Intuit.Payroll.ServiceGateway.Util;
using Intuit.Payroll.ServiceGateway.Api;
using Intuit.Payroll.Rules;
using Intuit.Payroll.Rules.Api;


internal class HandlerFactory
{
	private HandlerFactory()
	{
	}

	/// <summary>
	/// Built once when the class is first used, and the private constructor leaves GetInstance as
	/// the only way to reach it.
	/// </summary>
	private static readonly HandlerFactory instance = new HandlerFactory();

	internal static HandlerFactory GetInstance()
	{
		return instance;
	}

	internal BaseForm CreateHandler(EfpTransactionWorkflow workflow)
	{
		BaseForm form = null;
		// Header and Footer share one form, and so do Separator and End.
		switch (workflow.SubmitMethod)
		{
			case RecordKind.Header :
			case RecordKind.Footer :
			{
				form = new FilingSummaryForm(workflow);
				break;
			}
			case RecordKind.Detail :
			{
				form = new FilingSummaryForm2(workflow);
				break;
			}
			case RecordKind.Separator :
			case RecordKind.End :
			{
				form = new FilingReceiptForm(workflow);
				break;
			}
			case RecordKind.Begin :
			{
				form = new EnrollmentForm(workflow);
				break;
			}
		}
		form.Initialize();
		form.Process();
		form.Complete();
		return form;
	}
}

internal enum Severity
{
	Minimum,
	Maximum,
	Exact
}
internal class ResultTables
{
	internal static Dictionary<string, int> ResultCodes;

	internal static Dictionary<string, int> ResultIndexes;
}

internal enum RecordKind
{
	Unknown,
	Begin,
	End,
	Header,
	Detail,
	Total,
	Footer,
	Separator
}

internal enum ResultStatus
{
	Unknown,
	Success,
	Pending,
	Failed,
	Timeout,
	Cancelled
}
