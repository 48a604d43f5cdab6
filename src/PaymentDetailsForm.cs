/*
 * Shows the details of one electronic tax payment in a fixed grid of labels. PaymentDetailsForm
 * creates sixteen caption and value labels and puts them in the inherited HeaderGroup.
 * PaymentPagePresenter owns that form, and Prepare copies agency, filing period, settlement date,
 * reason, amount, account type, masked account number and routing number from workflow.Payment
 * into the value labels. SimplePaymentPage reuses that filling but changes how controls are
 * placed.
 */
using System;
using System.Windows.Forms;

using Intuit.Payroll.ServiceGateway.Api;

internal class PaymentDetailsForm : CredentialsForm
{
	internal Label AgencyCaption;
	internal Label AgencyValue;
	internal Label FilingPeriodCaption;
	internal Label FilingPeriodValue;
	internal Label SettlementDateCaption;
	internal Label SettlementDateValue;
	internal Label ReasonCaption;
	internal Label ReasonValue;
	internal Label AmountCaption;
	internal Label AmountValue;
	internal Label AccountCaption;
	internal Label AccountValue;
	internal Label MaskedAccountCaption;
	internal Label MaskedAccountValue;
	internal Label RoutingCaption;
	internal Label RoutingValue;
	/// <summary>
	/// InitializeComponent does not assign this, so Dispose skips it.
	/// </summary>
	private System.ComponentModel.IContainer components = null;

	public PaymentDetailsForm(EfpTransactionWorkflow payrollProcessingController)
		: base(payrollProcessingController)
	{
		// Must run before the Add calls below, since the label fields are null until it creates
		// them.
		InitializeComponent();

		this.HeaderGroup.Controls.Add(this.AgencyCaption);
		this.HeaderGroup.Controls.Add(this.AgencyValue);
		this.HeaderGroup.Controls.Add(this.FilingPeriodCaption);
		this.HeaderGroup.Controls.Add(this.FilingPeriodValue);
		this.HeaderGroup.Controls.Add(this.SettlementDateCaption);
		this.HeaderGroup.Controls.Add(this.SettlementDateValue);
		this.HeaderGroup.Controls.Add(this.ReasonCaption);
		this.HeaderGroup.Controls.Add(this.ReasonValue);
		this.HeaderGroup.Controls.Add(this.AmountCaption);
		this.HeaderGroup.Controls.Add(this.AmountValue);
		this.HeaderGroup.Controls.Add(this.AccountCaption);
		this.HeaderGroup.Controls.Add(this.AccountValue);
		this.HeaderGroup.Controls.Add(this.MaskedAccountCaption);
		this.HeaderGroup.Controls.Add(this.MaskedAccountValue);
		this.HeaderGroup.Controls.Add(this.RoutingCaption);
		this.HeaderGroup.Controls.Add(this.RoutingValue);
	}

	/// <summary>
	///  Clean up any resources being used.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
		if (disposing)
		{
			if (components != null)
			{
				components.Dispose();
			}
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// Captions sit right-aligned at x 6 and 380, values left-aligned at x 150 and 500, in four
	/// rows 24 pixels apart starting at y 24.
	/// </summary>
	private void InitializeComponent()
	{
		this.AgencyCaption = new Label();
		this.AgencyValue = new Label();
		this.FilingPeriodCaption = new Label();
		this.FilingPeriodValue = new Label();
		this.SettlementDateCaption = new Label();
		this.SettlementDateValue = new Label();
		this.ReasonCaption = new Label();
		this.ReasonValue = new Label();
		this.AmountCaption = new Label();
		this.AmountValue = new Label();
		this.AccountCaption = new Label();
		this.AccountValue = new Label();
		this.MaskedAccountCaption = new Label();
		this.MaskedAccountValue = new Label();
		this.RoutingCaption = new Label();
		this.RoutingValue = new Label();

		this.AgencyCaption.Location = new System.Drawing.Point(6, 24);
		this.AgencyCaption.Name = "lblBankName";
		this.AgencyCaption.Size = new System.Drawing.Size(144, 16);
		this.AgencyCaption.TabIndex = 0;
		this.AgencyCaption.Text = "Agency:";
		this.AgencyCaption.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

		this.AgencyValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
		this.AgencyValue.Location = new System.Drawing.Point(150, 24);
		this.AgencyValue.Name = "lblBankNameValue";
		this.AgencyValue.Size = new System.Drawing.Size(240, 16);
		this.AgencyValue.TabIndex = 1;
		this.AgencyValue.Text = "Payments";
		this.AgencyValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

		this.FilingPeriodCaption.Location = new System.Drawing.Point(6, 48);
		this.FilingPeriodCaption.Name = "lblRoutingTransitNum";
		this.FilingPeriodCaption.Size = new System.Drawing.Size(144, 16);
		this.FilingPeriodCaption.TabIndex = 2;
		this.FilingPeriodCaption.Text = "Filing Period:";
		this.FilingPeriodCaption.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

		this.FilingPeriodValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
		this.FilingPeriodValue.Location = new System.Drawing.Point(150, 48);
		this.FilingPeriodValue.Name = "lblRoutingTransitNumValue";
		this.FilingPeriodValue.Size = new System.Drawing.Size(240, 16);
		this.FilingPeriodValue.TabIndex = 3;
		this.FilingPeriodValue.Text = "Payments";
		this.FilingPeriodValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

		this.SettlementDateCaption.Location = new System.Drawing.Point(6, 72);
		this.SettlementDateCaption.Name = "lblAccountType";
		this.SettlementDateCaption.Size = new System.Drawing.Size(144, 16);
		this.SettlementDateCaption.TabIndex = 6;
		this.SettlementDateCaption.Text = "Settlement Date:";
		this.SettlementDateCaption.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

		this.SettlementDateValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
		this.SettlementDateValue.Location = new System.Drawing.Point(150, 72);
		this.SettlementDateValue.Name = "lblAccountTypeValue";
		this.SettlementDateValue.Size = new System.Drawing.Size(168, 16);
		this.SettlementDateValue.TabIndex = 7;
		this.SettlementDateValue.Text = "Payments";
		this.SettlementDateValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

		this.ReasonCaption.Location = new System.Drawing.Point(6, 96);
		this.ReasonCaption.Name = "lblAccountNum";
		this.ReasonCaption.Size = new System.Drawing.Size(144, 16);
		this.ReasonCaption.TabIndex = 0;
		this.ReasonCaption.Text = "Reason:";
		this.ReasonCaption.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
		this.ReasonCaption.UseMnemonic = false;

		this.ReasonValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
		this.ReasonValue.Location = new System.Drawing.Point(150, 96);
		this.ReasonValue.Name = "lblAccountNumValue";
		this.ReasonValue.Size = new System.Drawing.Size(240, 16);
		this.ReasonValue.TabIndex = 0;
		this.ReasonValue.Text = "Payments";
		this.ReasonValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

		this.AmountCaption.Location = new System.Drawing.Point(380, 24);
		this.AmountCaption.Name = "lblBankContact";
		this.AmountCaption.Size = new System.Drawing.Size(115, 16);
		this.AmountCaption.TabIndex = 0;
		this.AmountCaption.Text = "Amount:";
		this.AmountCaption.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

		this.AmountValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
		this.AmountValue.Location = new System.Drawing.Point(500, 24);
		this.AmountValue.Name = "lblBankContactValue";
		this.AmountValue.Size = new System.Drawing.Size(180, 16);
		this.AmountValue.TabIndex = 1;
		this.AmountValue.Text = "Payments";
		this.AmountValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

		this.AccountCaption.Location = new System.Drawing.Point(380, 48);
		this.AccountCaption.Name = "lblBankPhone";
		this.AccountCaption.Size = new System.Drawing.Size(115, 16);
		this.AccountCaption.TabIndex = 0;
		this.AccountCaption.Text = "Account Type:";
		this.AccountCaption.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

		this.AccountValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
		this.AccountValue.Location = new System.Drawing.Point(500, 48);
		this.AccountValue.Name = "lblBankPhoneValue";
		this.AccountValue.Size = new System.Drawing.Size(180, 16);
		this.AccountValue.TabIndex = 1;
		this.AccountValue.Text = "Payments";
		this.AccountValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

		this.MaskedAccountCaption.Location = new System.Drawing.Point(380, 72);
		this.MaskedAccountCaption.Name = "lblAgency";
		this.MaskedAccountCaption.Size = new System.Drawing.Size(115, 16);
		this.MaskedAccountCaption.TabIndex = 0;
		this.MaskedAccountCaption.Text = "Account Number:";
		this.MaskedAccountCaption.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

		this.MaskedAccountValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
		this.MaskedAccountValue.Location = new System.Drawing.Point(500, 72);
		this.MaskedAccountValue.Name = "lblAgencyValue";
		this.MaskedAccountValue.Size = new System.Drawing.Size(180, 16);
		this.MaskedAccountValue.TabIndex = 1;
		this.MaskedAccountValue.Text = "Payments";
		this.MaskedAccountValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

		this.RoutingCaption.Location = new System.Drawing.Point(380, 96);
		this.RoutingCaption.Name = "lblFilingPeriod";
		this.RoutingCaption.Size = new System.Drawing.Size(115, 16);
		this.RoutingCaption.TabIndex = 0;
		this.RoutingCaption.Text = "Routing Number:";
		this.RoutingCaption.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

		this.RoutingValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
		this.RoutingValue.Location = new System.Drawing.Point(500, 96);
		this.RoutingValue.Name = "lblFilingPeriodValue";
		this.RoutingValue.Size = new System.Drawing.Size(180, 16);
		this.RoutingValue.TabIndex = 1;
		this.RoutingValue.Text = "Payments";
		this.RoutingValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

		this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
		this.ClientSize = new System.Drawing.Size(706, 451);
		this.Name = "BankForm";
		this.Text = "Electronic Payment for Federal Taxes";
	}
}

internal class PaymentPagePresenter : LoginPanel
{
	private PaymentDetailsForm paymentForm;

	internal PaymentPagePresenter(EfpTransactionWorkflow payrollProcessingController)
		: base(payrollProcessingController)
	{
		paymentForm = new PaymentDetailsForm(payrollProcessingController);
		// The same instance goes into the inherited form field, which AfterPlace uses to reach
		// ClearButton.
		form = paymentForm;
	}

	public override void Prepare()
	{
		string bankAccountNumber;
		string bankAccountNumberDisplay;
		DateTime settlementDate;
		double paymentValue;

		PaymentDetailsForm view = paymentForm;

		IEFPPayment payment = workflow.Payment;

		// With no payment, every value label keeps its designer text "Payments".
		if (workflow.Payment == null)
		{
			return;
		}

		// A null or empty description leaves the label's existing text in place.
		if (payment.AgencyDescription != null)
		{
			if (!payment.AgencyDescription.Equals(String.Empty))
			{
				view.AgencyValue.Text = payment.AgencyDescription;
			}
		}

		if (payment.FilingPeriodDescription != null)
		{
			if (!payment.FilingPeriodDescription.Equals(String.Empty))
			{
				view.FilingPeriodValue.Text = payment.FilingPeriodDescription;
			}
		}

		settlementDate = payment.SettlementDate;
		if (!settlementDate.ToShortDateString().Equals(String.Empty))
		{
			view.SettlementDateValue.Text = payment.SettlementDate.ToShortDateString();
		}

		// Unlike the other rows, a missing reason hides both its caption and its value.
		if (payment.ReasonCodeDescription != null && !payment.ReasonCodeDescription.Equals(String.Empty))
		{
			view.ReasonValue.Text = payment.ReasonCodeDescription;
		}
		else
		{
			view.ReasonCaption.Hide();
			view.ReasonValue.Hide();
		}

		paymentValue = workflow.Payment.PaymentInformation.PaymentAmountTotal;
		if (!paymentValue.ToString().Equals(String.Empty))
		{
			// The "C" format renders the total as currency in the current culture.
			view.AmountValue.Text = workflow.Payment.PaymentInformation.PaymentAmountTotal.ToString("C");
		}

		view.AccountValue.Text = workflow.Payment.BankAccount.IsChecking ? "Checking" : "Savings";

		bankAccountNumber = workflow.Payment.BankAccount.AccountNumber;
		bankAccountNumberDisplay = "";
		// Five or more digits keep the last four and star out the rest to the same length, so
		// "123456789" shows as "*****6789" and "12345" as "*2345".
		if (bankAccountNumber.Length >= 5)
		{
			bankAccountNumberDisplay = bankAccountNumber.Substring(bankAccountNumber.Length - 4).PadLeft(bankAccountNumber.Length, '*');
		}
		else
		{
			string bankAccountNumberDisplayMaskComplement;
			bankAccountNumberDisplayMaskComplement = "************";
			// Shorter numbers get 11 minus their length stars in front, so "1234" becomes
			// "*******1234", a total of 11 characters.
			bankAccountNumberDisplay = bankAccountNumberDisplayMaskComplement.Substring(0, bankAccountNumberDisplayMaskComplement.Length - bankAccountNumber.Length - 1);
			bankAccountNumberDisplay += bankAccountNumber;
		}
		view.MaskedAccountValue.Text = bankAccountNumberDisplay;

		view.RoutingValue.Text = workflow.Payment.BankAccount.RoutingTransitNumber;
	}

	protected override void AfterPlace(ref Control c)
	{
		// Only a control named "key_tb" makes the form's ClearButton visible.
		switch (c.Name) //Do not localize
		{
			case "key_tb": //Do not localize
				form.ClearButton.Visible = true;
			break;
		}
	}
}

internal class SimplePaymentPage : PaymentPagePresenter
{
	internal SimplePaymentPage(EfpTransactionWorkflow payrollProcessingController)
		: base(payrollProcessingController)
	{
	}

	/// <summary>
	/// Sends each control to AddCheckBox instead of the base placement.
	/// </summary>
	public override void PositionNext(ref Control c)
	{
		AddCheckBox(ref c);
	}

	/// <summary>
	/// Left empty, so this page never reveals ClearButton.
	/// </summary>
	protected override void AfterPlace(ref Control c)
	{
	}
}
