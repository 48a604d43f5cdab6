using System;
using System.Windows.Forms;

internal class SummaryPresenter : LoginPanel
{
	private DetailsForm detailsForm;

	internal SummaryPresenter(EfpTransactionWorkflow workflow) : base(workflow)
	{
		detailsForm = new DetailsForm(workflow);
		form = detailsForm;
	}

	public override void GetLayout()
	{
		int NUM = 12;
		
		DetailsForm details = detailsForm;
		PaymentSession.a();
		details.ValueLabelTop.Text = PaymentSession.a().SenderId;
		details.RightValueLabelTop.Text = Module.a("", NUM);
		details.RightValueLabelBottom.Text = System.DateTime.Now.ToShortDateString();
		details.ValueLabelBottom.Text = PaymentSession.a().AgencyDescription;
		details.InfoBox.Text = PaymentSession.a().UIString + Module.a("", NUM);
	}
}
