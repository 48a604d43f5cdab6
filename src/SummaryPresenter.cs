/*
 * The constructor creates a details form and hands it to the base class's form field. Prepare
 * fills that form from the workflow's enrollment data. The right-hand bottom label shows today's
 * local date at the moment Prepare runs.
 */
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

	public override void Prepare()
	{
		int NUM = 12;
		
		DetailsForm details = detailsForm;
		details.ValueLabelTop.Text = workflow.Enrollment.SenderId;
		details.RightValueLabelTop.Text = Module.a("", NUM);
		details.RightValueLabelBottom.Text = System.DateTime.Now.ToShortDateString();
		details.ValueLabelBottom.Text = workflow.Enrollment.AgencyDescription;
		details.InfoBox.Text = workflow.Enrollment.UIString + Module.a("", NUM);
	}
}
