/*
 * Shows a read-only summary of a submitted filing and its payment, and prints the same fields as a
 * one-page transcript. The filing, payment and transaction response come from mContext, which is
 * inherited from the base form. LoadFilingData copies those values into the read-only text boxes.
 * PrintPage reads the captions and boxes back, so it prints blanks unless LoadFilingData has run
 * first.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Intuit.Payroll.ServiceGateway.Util;
using Intuit.Payroll.ServiceGateway.Api;
using System.Text;
using System.Drawing.Printing;


internal class FilingSummaryForm2 : BaseForm
{
	internal GroupBox summaryBox;
	internal TextBox companyNameBox;
	internal Label companyNameLabel;
	/// <summary>
	/// Holds the filing period's start and end short dates joined by EFPConstants.COMMA.
	/// </summary>
	internal TextBox periodBox;
	internal TextBox agencyBox;
	internal TextBox filingIdBox;
	internal TextBox submissionDateBox;
	internal Label periodLabel;
	internal Label agencyLabel;
	internal Label submissionDateLabel;
	internal Label descriptionLabel;
	internal Label filingIdLabel;
	internal Label amountLabel;
	internal TextBox amountBox;
	internal Label settlementDateLabel;
	internal TextBox settlementDateBox;

	public FilingSummaryForm2(EfpTransactionWorkflow workflow) : base(workflow)
	{
		InitializeComponent();
    }

	/// <summary>
	/// Clean up any resources being used.
	/// </summary>
	protected override void Dispose( bool disposing )
	{
        // Managed components are released only when called through Dispose(), not from the
        // finalizer path.
        if (disposing)
        {
            if (components != null)
                components.Dispose();
        }
		base.Dispose(disposing);
	}

	#region Designer generated code

	/// <summary>
	/// Required method for Designer support - do not modify
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent()
	{
        this.summaryBox = new System.Windows.Forms.GroupBox();
        this.settlementDateBox = new System.Windows.Forms.TextBox();
        this.settlementDateLabel = new System.Windows.Forms.Label();
        this.amountBox = new System.Windows.Forms.TextBox();
        this.amountLabel = new System.Windows.Forms.Label();
        this.companyNameBox = new System.Windows.Forms.TextBox();
        this.companyNameLabel = new System.Windows.Forms.Label();
        this.periodBox = new System.Windows.Forms.TextBox();
        this.agencyBox = new System.Windows.Forms.TextBox();
        this.filingIdBox = new System.Windows.Forms.TextBox();
        this.submissionDateBox = new System.Windows.Forms.TextBox();
        this.periodLabel = new System.Windows.Forms.Label();
        this.agencyLabel = new System.Windows.Forms.Label();
        this.submissionDateLabel = new System.Windows.Forms.Label();
        this.descriptionLabel = new System.Windows.Forms.Label();
        this.filingIdLabel = new System.Windows.Forms.Label();
        this.summaryBox.SuspendLayout();
        this.SuspendLayout();
        // 
        // summaryBox
        // 
        this.summaryBox.Controls.Add(this.settlementDateBox);
        this.summaryBox.Controls.Add(this.settlementDateLabel);
        this.summaryBox.Controls.Add(this.amountBox);
        this.summaryBox.Controls.Add(this.amountLabel);
        this.summaryBox.Controls.Add(this.companyNameBox);
        this.summaryBox.Controls.Add(this.companyNameLabel);
        this.summaryBox.Controls.Add(this.periodBox);
        this.summaryBox.Controls.Add(this.agencyBox);
        this.summaryBox.Controls.Add(this.filingIdBox);
        this.summaryBox.Controls.Add(this.submissionDateBox);
        this.summaryBox.Controls.Add(this.periodLabel);
        this.summaryBox.Controls.Add(this.agencyLabel);
        this.summaryBox.Controls.Add(this.submissionDateLabel);
        this.summaryBox.Controls.Add(this.descriptionLabel);
        this.summaryBox.Controls.Add(this.filingIdLabel);
        this.summaryBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.summaryBox.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
        this.summaryBox.Location = new System.Drawing.Point(8, 8);
        this.summaryBox.Name = "gridBox";
        this.summaryBox.Size = new System.Drawing.Size(614, 223);
        this.summaryBox.TabIndex = 21;
        this.summaryBox.TabStop = false;
        this.summaryBox.Text = "FRA Payment Transcript";
        // 
        // settlementDateBox
        // 
        this.settlementDateBox.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(232)), ((System.Byte)(237)), ((System.Byte)(240)));
        this.settlementDateBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.settlementDateBox.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
        this.settlementDateBox.Location = new System.Drawing.Point(264, 194);
        this.settlementDateBox.Name = "tbSettlementDate";
        this.settlementDateBox.ReadOnly = true;
        this.settlementDateBox.Size = new System.Drawing.Size(343, 14);
        this.settlementDateBox.TabIndex = 33;
        this.settlementDateBox.TabStop = false;
        this.settlementDateBox.Text = "";
        // 
        // settlementDateLabel
        // 
        this.settlementDateLabel.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
        this.settlementDateLabel.Location = new System.Drawing.Point(32, 192);
        this.settlementDateLabel.Name = "label4";
        this.settlementDateLabel.Size = new System.Drawing.Size(221, 19);
        this.settlementDateLabel.TabIndex = 32;
        this.settlementDateLabel.Text = "Settlement Date:";
        this.settlementDateLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        // 
        // amountBox
        // 
        this.amountBox.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(232)), ((System.Byte)(237)), ((System.Byte)(240)));
        this.amountBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.amountBox.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
        this.amountBox.Location = new System.Drawing.Point(264, 153);
        this.amountBox.Name = "tbPaymentTotal";
        this.amountBox.ReadOnly = true;
        this.amountBox.Size = new System.Drawing.Size(343, 14);
        this.amountBox.TabIndex = 31;
        this.amountBox.TabStop = false;
        this.amountBox.Text = "";
        // 
        // amountLabel
        // 
        this.amountLabel.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
        this.amountLabel.Location = new System.Drawing.Point(32, 152);
        this.amountLabel.Name = "label5";
        this.amountLabel.Size = new System.Drawing.Size(221, 19);
        this.amountLabel.TabIndex = 30;
        this.amountLabel.Text = "Amount:";
        this.amountLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        // 
        // companyNameBox
        // 
        this.companyNameBox.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(232)), ((System.Byte)(237)), ((System.Byte)(240)));
        this.companyNameBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.companyNameBox.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
        this.companyNameBox.Location = new System.Drawing.Point(264, 114);
        this.companyNameBox.Name = "tbCompanyID";
        this.companyNameBox.ReadOnly = true;
        this.companyNameBox.Size = new System.Drawing.Size(343, 14);
        this.companyNameBox.TabIndex = 29;
        this.companyNameBox.TabStop = false;
        this.companyNameBox.Text = "";
        // 
        // companyNameLabel
        // 
        this.companyNameLabel.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
        this.companyNameLabel.Location = new System.Drawing.Point(29, 112);
        this.companyNameLabel.Name = "label1";
        this.companyNameLabel.Size = new System.Drawing.Size(221, 19);
        this.companyNameLabel.TabIndex = 28;
        this.companyNameLabel.Text = "Company Name:";
        this.companyNameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        // 
        // periodBox
        // 
        this.periodBox.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(232)), ((System.Byte)(237)), ((System.Byte)(240)));
        this.periodBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.periodBox.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
        this.periodBox.Location = new System.Drawing.Point(264, 174);
        this.periodBox.Name = "tbFilingPeriod";
        this.periodBox.ReadOnly = true;
        this.periodBox.Size = new System.Drawing.Size(343, 14);
        this.periodBox.TabIndex = 27;
        this.periodBox.TabStop = false;
        this.periodBox.Text = "";
        // 
        // agencyBox
        // 
        this.agencyBox.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(232)), ((System.Byte)(237)), ((System.Byte)(240)));
        this.agencyBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.agencyBox.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
        this.agencyBox.Location = new System.Drawing.Point(264, 134);
        this.agencyBox.Name = "tbOriginatorId";
        this.agencyBox.ReadOnly = true;
        this.agencyBox.Size = new System.Drawing.Size(343, 14);
        this.agencyBox.TabIndex = 26;
        this.agencyBox.TabStop = false;
        this.agencyBox.Text = "";
        // 
        // filingIdBox
        // 
        this.filingIdBox.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(232)), ((System.Byte)(237)), ((System.Byte)(240)));
        this.filingIdBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.filingIdBox.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
        this.filingIdBox.Location = new System.Drawing.Point(264, 94);
        this.filingIdBox.Name = "tbPayrollClientID";
        this.filingIdBox.ReadOnly = true;
        this.filingIdBox.Size = new System.Drawing.Size(343, 14);
        this.filingIdBox.TabIndex = 25;
        this.filingIdBox.TabStop = false;
        this.filingIdBox.Text = "";
        // 
        // submissionDateBox
        // 
        this.submissionDateBox.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(232)), ((System.Byte)(237)), ((System.Byte)(240)));
        this.submissionDateBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.submissionDateBox.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
        this.submissionDateBox.Location = new System.Drawing.Point(264, 74);
        this.submissionDateBox.Name = "tbSubmissionId";
        this.submissionDateBox.ReadOnly = true;
        this.submissionDateBox.Size = new System.Drawing.Size(343, 14);
        this.submissionDateBox.TabIndex = 24;
        this.submissionDateBox.TabStop = false;
        this.submissionDateBox.Text = "";
        // 
        // periodLabel
        // 
        this.periodLabel.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
        this.periodLabel.Location = new System.Drawing.Point(32, 172);
        this.periodLabel.Name = "label6";
        this.periodLabel.Size = new System.Drawing.Size(221, 19);
        this.periodLabel.TabIndex = 22;
        this.periodLabel.Text = "Payment Element Filing Period:";
        this.periodLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        // 
        // agencyLabel
        // 
        this.agencyLabel.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
        this.agencyLabel.Location = new System.Drawing.Point(29, 132);
        this.agencyLabel.Name = "label";
        this.agencyLabel.Size = new System.Drawing.Size(221, 19);
        this.agencyLabel.TabIndex = 21;
        this.agencyLabel.Text = "Agency:";
        this.agencyLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        // 
        // submissionDateLabel
        // 
        this.submissionDateLabel.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
        this.submissionDateLabel.Location = new System.Drawing.Point(29, 72);
        this.submissionDateLabel.Name = "label7";
        this.submissionDateLabel.Size = new System.Drawing.Size(221, 19);
        this.submissionDateLabel.TabIndex = 18;
        this.submissionDateLabel.Text = "Third Party Stamp Date:";
        this.submissionDateLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        // 
        // descriptionLabel
        // 
        this.descriptionLabel.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
        this.descriptionLabel.Location = new System.Drawing.Point(19, 28);
        this.descriptionLabel.Name = "descriptionLabel";
        this.descriptionLabel.Size = new System.Drawing.Size(589, 37);
        this.descriptionLabel.TabIndex = 17;
        this.descriptionLabel.Text = "";
        // 
        // filingIdLabel
        // 
        this.filingIdLabel.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
        this.filingIdLabel.Location = new System.Drawing.Point(29, 92);
        this.filingIdLabel.Name = "label2";
        this.filingIdLabel.Size = new System.Drawing.Size(221, 19);
        this.filingIdLabel.TabIndex = 19;
        this.filingIdLabel.Text = "Filing ID:";
        this.filingIdLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        // 
        // FilingSummaryForm2
        // 
        this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
        this.ClientSize = new System.Drawing.Size(634, 423);
        this.Controls.Add(this.summaryBox);
        this.Name = "UIResubmitFraClientForm";
        this.Text = "Resubmit FRA";
        this.Controls.SetChildIndex(this.summaryBox, 0);
        this.summaryBox.ResumeLayout(false);
        this.ResumeLayout(false);

    }
	#endregion

	#region BaseForm Overrides

	public override void LoadFilingData()
	{
        IEFPFiling originalFiling = mContext.Filing;
        IEFPPayment originalPayment = mContext.Payment;

        IEFPTransactionResponse transactionResponse = mContext.TransactionResponse;

        // The on-screen company name uses TaxpayerInformation.Name, while the printed "Company
        // Name:" row uses LegalName, so the two can differ.
        string companyName = mContext.Payment.TaxpayerInformation.Name;
        
        this.companyNameBox.Text = companyName;
        // Although the field is named for a submission date, its caption reads "Third Party Stamp
        // Date:" and it shows the response's SubmissionDate.
        this.submissionDateBox.Text = transactionResponse.SubmissionDate.ToShortDateString();
        this.filingIdBox.Text = transactionResponse.FilingId.ToString();
        this.agencyBox.Text = originalFiling.AgencyDescription;
        periodBox.Text = originalFiling.FilingPeriodStart.ToShortDateString() + EFPConstants.COMMA + originalFiling.FilingPeriodEnd.ToShortDateString();
        settlementDateBox.Text = originalPayment.SettlementDate.ToShortDateString();
        StringBuilder amount = new StringBuilder();
        // The builder starts empty, so inserting at index 0 leaves exactly the amount formatted
        // with CURRENCY_FORMAT.
        amount.Insert(0, originalPayment.PaymentInformation.PaymentAmountTotal.ToString(EFPConstants.CURRENCY_FORMAT));
        amountBox.Text = amount.ToString();

        // The resource string is a format string: the company name is its first argument and the
        // agency description its second.
        string submittedFormat = ResourceHelper.GetString(EFPConstants.EFP_SUMMITTED_TO_DDA);
        descriptionLabel.Text = string.Format(submittedFormat, companyName, originalFiling.AgencyDescription);
    }

    public override void SetFormTitle()
    {
        base.formTitle.Text = ResourceHelper.GetString("RESUBMITFTDS2500.LBL_RESUBMIT_FTD_TITLE");
    }

    public override void PrintPage(Object sender, PrintPageEventArgs e)
    {
        // These fonts are created on each page call and disposed at the end of the method.
        Font printFont = new Font("Arial", 10);
        Font printBold = new Font(printFont, FontStyle.Bold);
        Font printLarge = new Font("Arial", 16);

        Rectangle marginBounds = e.MarginBounds;
        float lineHeight, yPos, xPos, colWidth;
        // The line step is one and a half bold-font heights: for a bold height of 16, lineHeight
        // becomes 16 + 8 = 24.
        lineHeight = printBold.GetHeight(e.Graphics);
        lineHeight += (printBold.GetHeight(e.Graphics) / 2);
        colWidth = marginBounds.Left;
        // The value column starts 36 units past the bold width of the period caption, the longest
        // caption printed, so every value lines up to its right.
        xPos = colWidth + (e.Graphics.MeasureString(periodLabel.Text, printBold).Width) + 36;
        yPos = marginBounds.Top;
        e.Graphics.DrawString("FRA Payment Transcript", printLarge, Brushes.Black, colWidth, yPos);
        yPos += printLarge.GetHeight(e.Graphics);
        yPos += lineHeight;
        Pen blackPen = new Pen(Color.Black);
        // A rule across the full margin width separates the title from the field rows.
        e.Graphics.DrawLine(blackPen, marginBounds.Left, yPos, marginBounds.Right, yPos);
        blackPen.Dispose();
        yPos += lineHeight;
        e.Graphics.DrawString("Company Name:", printBold, Brushes.Black, colWidth, yPos);
        // Sender Id and this row come straight from the payment context, not from the form's
        // boxes.
        e.Graphics.DrawString(mContext.Payment.TaxpayerInformation.LegalName, printFont, Brushes.Black, xPos, yPos);
        yPos += lineHeight;
        e.Graphics.DrawString("Sender Id:", printBold, Brushes.Black, colWidth, yPos);
        e.Graphics.DrawString(mContext.Payment.TaxpayerInformation.SenderId, printFont, Brushes.Black, xPos, yPos);
        yPos += lineHeight;
        e.Graphics.DrawString(this.submissionDateLabel.Text, printBold, Brushes.Black, colWidth, yPos);
        e.Graphics.DrawString(this.submissionDateBox.Text, printFont, Brushes.Black, xPos, yPos);
        yPos += lineHeight;
        e.Graphics.DrawString(this.filingIdLabel.Text, printBold, Brushes.Black, colWidth, yPos);
        // Unlike most values, the filing ID is printed in the bold font.
        e.Graphics.DrawString(this.filingIdBox.Text, printBold, Brushes.Black, xPos, yPos);
        yPos += lineHeight;
        // This prints the on-screen company name as a second company row, below the legal name
        // printed earlier.
        e.Graphics.DrawString(this.companyNameLabel.Text, printBold, Brushes.Black, colWidth, yPos);
        e.Graphics.DrawString(this.companyNameBox.Text, printBold, Brushes.Black, xPos, yPos);
        yPos += lineHeight;
        e.Graphics.DrawString(this.agencyLabel.Text, printBold, Brushes.Black, colWidth, yPos);
        e.Graphics.DrawString(this.agencyBox.Text, printFont, Brushes.Black, xPos, yPos);
        yPos += lineHeight;
        e.Graphics.DrawString(this.amountLabel.Text, printBold, Brushes.Black, colWidth, yPos);
        e.Graphics.DrawString(this.amountBox.Text, printFont, Brushes.Black, xPos, yPos);
        yPos += lineHeight;
        e.Graphics.DrawString(this.periodLabel.Text, printBold, Brushes.Black, colWidth, yPos);
        e.Graphics.DrawString(this.periodBox.Text, printFont, Brushes.Black, xPos, yPos);
        yPos += lineHeight;
        e.Graphics.DrawString(this.settlementDateLabel.Text, printBold, Brushes.Black, colWidth, yPos);
        e.Graphics.DrawString(this.settlementDateBox.Text, printFont, Brushes.Black, xPos, yPos);
        // HasMorePages is never set, so the print job ends after this single page.
        printFont.Dispose();
        printBold.Dispose();
        printLarge.Dispose();
    }

	#endregion
}
