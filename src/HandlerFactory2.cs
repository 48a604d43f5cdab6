/// <summary>
/// A factory for the handlers of transaction steps.
/// </summary>
internal class HandlerFactory2
{
	#region Static members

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
	internal IDialogResultProvider CreateHandler(EfpTransactionWorkflow aAction)
	{
		IProcessStep blah = null;

		ScreenInitializer temp = new ScreenInitializer();

		if (aAction.SubmitMethod == RecordKind.Header)
		{
			blah = new PaymentPagePresenter(aAction);
		}
		else if (aAction.SubmitMethod == RecordKind.Footer)
		{
			blah = new SimplePaymentPage(aAction);
		}
		else if (aAction.SubmitMethod == RecordKind.End || aAction.SubmitMethod == RecordKind.Detail)
		{
			blah = new FilingSummaryBase(aAction);
		}
		else if (aAction.SubmitMethod == RecordKind.Separator)
		{
			blah = new FilingSummaryPrintView(aAction);
		}
		else if (aAction.SubmitMethod == RecordKind.Begin)
		{
			blah = new SummaryPresenter(aAction);
		}
		else if (aAction.SubmitMethod == RecordKind.Total)
		{
			blah = new HelpLinkPanel(aAction);
		}

		temp.Run(blah);
		return blah.GetLayout();
	}

	#endregion CreateHandler Method
}
