/*
 * Fills a read-only summary of the workflow's filing. FilingSummaryBase reuses LoginPanel's step
 * sequence but swaps in a FilingSummaryLayout, whose header group holds caption and value labels
 * that Prepare fills from workflow.Filing. Bank details appear only when the filing carries a bank
 * account, with the account number masked. FilingSummaryPrintView adds the base class's check box
 * row after the input fields.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

internal class FilingSummaryBase : LoginPanel
{
    private FilingSummaryLayout summaryForm;

    internal FilingSummaryBase(EfpTransactionWorkflow wiz)
        : base(wiz)
    {
        summaryForm = new FilingSummaryLayout(wiz);
        // Assigning the inherited form field makes LoginPanel's Initialize, Process and Complete
        // lay out and run this summary layout.
        form = summaryForm;
    }

    public override void Prepare()
    {
        var view = summaryForm;
        var filing = workflow.Filing;

        view.AgencyValue.Text = filing.AgencyDescription;
        view.NameValue.Text = workflow.LoadFormTemplate().Name;
        // The date shown is the moment Prepare runs, not a date taken from the filing.
        view.DateValue.Text = DateTime.Now.ToShortDateString();

        view.LegalNameValue.Text = workflow.Filing.LegalName;
        view.PeriodValue.Text = filing.FilingPeriodStart.ToShortDateString() + " - " +
                                filing.FilingPeriodEnd.ToShortDateString();

        // With no bank account only the four bank captions are hidden. Their value labels are
        // never filled, so they stay empty.
        if (workflow.Filing.BankAccount == null)
        {
            summaryForm.AmountCaption.Visible = false;
            summaryForm.AccountTypeCaption.Visible = false;
            summaryForm.AccountNumberCaption.Visible = false;
            summaryForm.RoutingCaption.Visible = false;
            return;
        }

        var mask = new String('#', 17);
        string accountNumber;
        string formattedAccountNumber;

        // The C format uses the current culture's currency symbol and decimal places.
        view.AmountValue.Text = workflow.Filing.PaymentInformation.PaymentAmountTotal.ToString("C");

        var bankAccount = workflow.Filing.BankAccount;
        view.AccountTypeValue.Text = bankAccount.IsChecking ? "Checking" : "Savings";

        accountNumber = bankAccount.AccountNumber;
        formattedAccountNumber = "";
        // Numbers of five or more characters keep their last four and star the rest at the same
        // length, so 123456789 becomes *****6789.
        if (accountNumber.Length >= 5)
        {
            formattedAccountNumber = accountNumber.Substring(accountNumber.Length - 4).PadLeft(accountNumber.Length,
                                                                                               '*');
        }
        else
        {
            // Shorter numbers are shown whole after (16 minus their length) # signs: 123 becomes
            // thirteen # followed by 123, and an empty number becomes sixteen #.
            formattedAccountNumber = mask.Substring(0, mask.Length - accountNumber.Length - 1);
            formattedAccountNumber += accountNumber;
        }

        view.AccountNumberValue.Text = formattedAccountNumber;
        view.RoutingValue.Text = workflow.Filing.BankAccount.RoutingTransitNumber;
    }
}

internal class FilingSummaryPrintView : FilingSummaryBase
{
    internal FilingSummaryPrintView(EfpTransactionWorkflow wiz)
        : base(wiz)
    {
    }

    /// <summary>
    /// The check box row goes below the lowest placed field, and its checked state follows
    /// workflow.IsPending.
    /// </summary>
    public override void PositionNext(ref Control ctrl)
    {
        AddCheckBox(ref ctrl);
    }

    protected override void AfterPlace(ref Control ctrl)
    {
    }
}

internal class FilingSummaryLayout : CredentialsForm
{
    internal Label AgencyCaption;
    internal Label AgencyValue;
    internal Label NameCaption;
    internal Label NameValue;
    internal Label LegalNameValue;
    internal Label LegalNameCaption;
    internal Label DateValue;
    internal Label DateCaption;
    internal Label PeriodValue;
    internal Label PeriodCaption;
    internal Label AmountCaption;
    internal Label AmountValue;
    internal Label AccountTypeCaption;
    internal Label AccountTypeValue;
    internal Label AccountNumberCaption;
    internal Label AccountNumberValue;
    internal Label RoutingCaption;
    internal Label RoutingValue;
    private IContainer components;

    public FilingSummaryLayout(EfpTransactionWorkflow wiz)
        : base(wiz)
    {
        InitializeComponent();

        // The labels are created by InitializeComponent but parented to the inherited HeaderGroup,
        // so their locations are measured from that group's corner.
        HeaderGroup.Controls.Add(AgencyCaption);
        HeaderGroup.Controls.Add(AgencyValue);
        HeaderGroup.Controls.Add(NameCaption);
        HeaderGroup.Controls.Add(NameValue);
        HeaderGroup.Controls.Add(DateCaption);
        HeaderGroup.Controls.Add(DateValue);
        HeaderGroup.Controls.Add(LegalNameCaption);
        HeaderGroup.Controls.Add(LegalNameValue);
        HeaderGroup.Controls.Add(PeriodCaption);
        HeaderGroup.Controls.Add(PeriodValue);
        HeaderGroup.Controls.Add(AmountCaption);
        HeaderGroup.Controls.Add(AmountValue);
        HeaderGroup.Controls.Add(AccountTypeCaption);
        HeaderGroup.Controls.Add(AccountTypeValue);
        HeaderGroup.Controls.Add(AccountNumberCaption);
        HeaderGroup.Controls.Add(AccountNumberValue);
        HeaderGroup.Controls.Add(RoutingCaption);
        HeaderGroup.Controls.Add(RoutingValue);
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
            components.Dispose();

        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        AgencyCaption = new Label();
        AgencyValue = new Label();
        NameCaption = new Label();
        NameValue = new Label();
        LegalNameValue = new Label();
        LegalNameCaption = new Label();
        DateValue = new Label();
        DateCaption = new Label();
        PeriodValue = new Label();
        PeriodCaption = new Label();
        AmountCaption = new Label();
        AmountValue = new Label();
        AccountTypeCaption = new Label();
        AccountTypeValue = new Label();
        AccountNumberCaption = new Label();
        AccountNumberValue = new Label();
        RoutingCaption = new Label();
        RoutingValue = new Label();

        AgencyCaption.Location = new Point(28, 24);
        AgencyCaption.Name = "FetchAgencyDescriptionLabel";
        AgencyCaption.Size = new Size(72, 16);
        AgencyCaption.TabIndex = 0;
        AgencyCaption.Text = "Agency:";
        AgencyCaption.TextAlign = ContentAlignment.MiddleRight;

        AgencyValue.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
        AgencyValue.Location = new Point(108, 24);
        AgencyValue.Name = "AgencyDescriptionLabel";
        AgencyValue.Size = new Size(240, 16);
        AgencyValue.TabIndex = 1;
        AgencyValue.TextAlign = ContentAlignment.MiddleLeft;

        NameCaption.Location = new Point(28, 48);
        NameCaption.Name = "CompanyProfileIdLabel";
        NameCaption.Size = new Size(72, 16);
        NameCaption.TabIndex = 2;
        NameCaption.Text = "Form:";
        NameCaption.TextAlign = ContentAlignment.MiddleRight;

        NameValue.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
        NameValue.Location = new Point(108, 48);
        NameValue.Name = "CompanyProfileNameLabel";
        NameValue.Size = new Size(224, 16);
        NameValue.TabIndex = 3;
        NameValue.TextAlign = ContentAlignment.MiddleLeft;

        LegalNameValue.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
        LegalNameValue.Location = new Point(108, 72);
        LegalNameValue.Name = "FetchAgencyFilingProfileNameLabel";
        LegalNameValue.Size = new Size(224, 16);
        LegalNameValue.TabIndex = 7;
        LegalNameValue.TextAlign = ContentAlignment.MiddleLeft;

        LegalNameCaption.Location = new Point(28, 72);
        LegalNameCaption.Name = "FetchAgencyFilingProfileLabel";
        LegalNameCaption.Size = new Size(72, 16);
        LegalNameCaption.TabIndex = 6;
        LegalNameCaption.Text = "Company:";
        LegalNameCaption.TextAlign = ContentAlignment.MiddleRight;

        DateValue.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
        DateValue.Location = new Point(108, 120);
        DateValue.Name = "PaymentNumberLabel";
        DateValue.Size = new Size(224, 16);
        DateValue.TabIndex = 5;
        DateValue.TextAlign = ContentAlignment.MiddleLeft;

        DateCaption.Location = new Point(4, 120);
        DateCaption.Name = "Label1";
        DateCaption.Size = new Size(96, 16);
        DateCaption.TabIndex = 4;
        DateCaption.Text = "Date:";
        DateCaption.TextAlign = ContentAlignment.MiddleRight;

        PeriodValue.Font = new Font("Microsoft Sans Serif",
                                    8.25f,
                                    FontStyle.Regular,
                                    GraphicsUnit.Point,
                                    0);
        PeriodValue.Location = new Point(108, 96);
        PeriodValue.Name = "FilingPeriodLabel";
        PeriodValue.Size = new Size(224, 16);
        PeriodValue.TabIndex = 9;
        PeriodValue.TextAlign = ContentAlignment.MiddleLeft;

        PeriodCaption.Location = new Point(28, 96);
        PeriodCaption.Name = "Label10";
        PeriodCaption.Size = new Size(72, 16);
        PeriodCaption.TabIndex = 8;
        PeriodCaption.Text = "Period:";
        PeriodCaption.TextAlign = ContentAlignment.MiddleRight;

        AmountCaption.Location = new Point(360, 24);
        AmountCaption.Name = "Label2";
        AmountCaption.Size = new Size(115, 16);
        AmountCaption.TabIndex = 0;
        AmountCaption.Text = "Amount:";
        AmountCaption.TextAlign = ContentAlignment.MiddleRight;

        AmountValue.Font = new Font("Microsoft Sans Serif",
                                    8.25f,
                                    FontStyle.Regular,
                                    GraphicsUnit.Point,
                                    0);
        AmountValue.Location = new Point(480, 24);
        AmountValue.Name = "FilingPeriodLabel";
        AmountValue.Size = new Size(206, 16);
        AmountValue.TabIndex = 1;
        AmountValue.TextAlign = ContentAlignment.MiddleLeft;

        AccountTypeCaption.Location = new Point(360, 48);
        AccountTypeCaption.Name = "Label3";
        AccountTypeCaption.Size = new Size(115, 16);
        AccountTypeCaption.TabIndex = 0;
        AccountTypeCaption.Text = "Account Type:";
        AccountTypeCaption.TextAlign = ContentAlignment.MiddleRight;

        AccountTypeValue.Font = new Font("Microsoft Sans Serif",
                                         8.25f,
                                         FontStyle.Regular,
                                         GraphicsUnit.Point,
                                         0);

        AccountTypeValue.Location = new Point(480, 48);
        AccountTypeValue.Name = "FilingPeriodLabel";
        AccountTypeValue.Size = new Size(206, 16);
        AccountTypeValue.TabIndex = 1;
        AccountTypeValue.TextAlign = ContentAlignment.MiddleLeft;

        AccountNumberCaption.Location = new Point(360, 72);
        AccountNumberCaption.Name = "Label4";
        AccountNumberCaption.Size = new Size(115, 16);
        AccountNumberCaption.TabIndex = 0;
        AccountNumberCaption.Text = "Account Number:";
        AccountNumberCaption.TextAlign = ContentAlignment.MiddleRight;

        AccountNumberValue.Font = new Font("Microsoft Sans Serif",
                                           8.25f,
                                           FontStyle.Regular,
                                           GraphicsUnit.Point,
                                           0);
        AccountNumberValue.Location = new Point(480, 72);
        AccountNumberValue.Name = "CityLabel";
        AccountNumberValue.Size = new Size(206, 16);
        AccountNumberValue.TabIndex = 1;
        AccountNumberValue.TextAlign = ContentAlignment.MiddleLeft;

        RoutingCaption.Location = new Point(360, 96);
        RoutingCaption.Name = "Label5";
        RoutingCaption.Size = new Size(115, 16);
        RoutingCaption.TabIndex = 0;
        RoutingCaption.Text = "Routing Number:";
        RoutingCaption.TextAlign = ContentAlignment.MiddleRight;

        RoutingValue.Font = new Font("Microsoft Sans Serif",
                                     8.25f,
                                     FontStyle.Regular,
                                     GraphicsUnit.Point,
                                     0);
        RoutingValue.Location = new Point(480, 96);
        RoutingValue.Name = "ZipLabel";
        RoutingValue.Size = new Size(206, 16);
        RoutingValue.TabIndex = 1;
        RoutingValue.TextAlign = ContentAlignment.MiddleLeft;

        AutoScaleBaseSize = new Size(5, 14);
        ClientSize = new Size(706, 451);
        Name = "BankAccountDetailsPaymentScreen";
        Text = "BankAccountDetailsPaymentScreen";
    }
}
