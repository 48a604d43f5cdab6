/// <summary>
/// A factory for the handlers of transaction steps.
/// </summary>
internal class HandlerFactory2
{
	#region Static members

	/// <summary>
	/// Created once when the class is initialized, and GetInstance returns this same object on
	/// every call.
	/// </summary>
	private static readonly HandlerFactory2 instance = new HandlerFactory2();
	#endregion Static members

	#region Constructors
	/// <summary>
	/// Private Singleton constructor
	/// </summary>
	private HandlerFactory2()
	{}

	#endregion Constructors

	#region Static methods
	internal static HandlerFactory2 GetInstance()
	{
		return instance;
	}

	#endregion Static methods

	#region CreateHandler Method
	/// <summary>
	/// Maps the workflow's SubmitMethod to a process step, runs a new ScreenInitializer over that
	/// step, then returns the step's layout as the dialog result provider. End and Detail share one
	/// step type.
	/// </summary>
	internal IDialogResultProvider CreateHandler(EfpTransactionWorkflow workflow)
	{
		// Stays null if SubmitMethod matches none of the listed kinds.
		IProcessStep step = null;

		ScreenInitializer initializer = new ScreenInitializer();

		if (workflow.SubmitMethod == RecordKind.Header)
		{
			step = new PaymentPagePresenter(workflow);
		}
		else if (workflow.SubmitMethod == RecordKind.Footer)
		{
			step = new SimplePaymentPage(workflow);
		}
		else if (workflow.SubmitMethod == RecordKind.End || workflow.SubmitMethod == RecordKind.Detail)
		{
			step = new FilingSummaryBase(workflow);
		}
		else if (workflow.SubmitMethod == RecordKind.Separator)
		{
			step = new FilingSummaryPrintView(workflow);
		}
		else if (workflow.SubmitMethod == RecordKind.Begin)
		{
			step = new SummaryPresenter(workflow);
		}
		else if (workflow.SubmitMethod == RecordKind.Total)
		{
			step = new HelpLinkPanel(workflow);
		}

		// The step is initialized before its layout is requested.
		initializer.Run(step);
		return step.GetLayout();
	}

	#endregion CreateHandler Method
}
