/*
 * Shows a read-only summary of a submitted payment filing on screen and prints the same summary.
 * LoadFilingData copies values from mContext's payment and transaction response into the value
 * boxes and records SubcategoryCount. AdjustLayout reads that count, so it has to run after
 * LoadFilingData. PrintPage reads the label texts and the value-box texts, so the boxes hold
 * filing data only once LoadFilingData has run.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Intuit.Payroll.ServiceGateway.Api;

internal class FilingSummaryForm : BaseForm
{
	public FilingSummaryForm(EfpTransactionWorkflow workflow) : base(workflow)
	{
		InitializeComponent();
	}

	/// <summary>
	/// Sizes the subcategory box to one font line per subcategory and moves everything by the same
	/// difference. For example, a font height of 13 with 3 subcategories gives 39; with the initial
	/// 16 the delta is 23, so the group box, the listed controls and the form all change by 23.
	/// Zero subcategories gives a height of 0 and a negative delta, so everything moves up.
	/// </summary>
	public override void AdjustLayout()
	{
		int height = SubcategoryBox.Font.Height * SubcategoryCount;
		int previousHeight = SubcategoryBox.Height;
		SubcategoryBox.Height = height;
		int delta = height - previousHeight;
		
		Rectangle bounds = SummaryGroupBox.Bounds;
		bounds.Height += delta;
		SummaryGroupBox.Bounds = bounds;
		
		// These controls all shift by the same delta, so their distance from the group box does
		// not change.
		detailsPanel.Top += delta;
		printButton.Top += delta;
		closeButton.Top += delta;
		beginPanel.Top += delta;
		titlePanel.Top += delta;
		this.Height += delta;
	}

	/// <summary>
	/// Builds the group box of right-aligned labels and borderless, read-only value boxes that are
	/// kept out of the tab order. SubcategoryBox is the only multiline box; it starts 16 high, and
	/// AdjustLayout resizes it. SetChildIndex puts the group box at the front of the z-order.
	/// </summary>
	private void InitializeComponent()
	{
		int NUM = 16;
		
		SummaryGroupBox = new System.Windows.Forms.GroupBox();
		SettlementDateLabel = new System.Windows.Forms.Label();
		SettlementDateBox = new System.Windows.Forms.TextBox();
		SubcategoryBox = new System.Windows.Forms.TextBox();
		PaymentTotalBox = new System.Windows.Forms.TextBox();
		FilingPeriodBox = new System.Windows.Forms.TextBox();
		AgencyBox = new System.Windows.Forms.TextBox();
		FilingIdBox = new System.Windows.Forms.TextBox();
		SubmissionDateBox = new System.Windows.Forms.TextBox();
		FilingPeriodLabel = new System.Windows.Forms.Label();
		AgencyLabel = new System.Windows.Forms.Label();
		PaymentTotalLabel = new System.Windows.Forms.Label();
		SubmissionDateLabel = new System.Windows.Forms.Label();
		TitleLabel = new System.Windows.Forms.Label();
		FilingIdLabel = new System.Windows.Forms.Label();
		
		SummaryGroupBox.SuspendLayout();
		this.SuspendLayout();
		
		SummaryGroupBox.Controls.Add(SettlementDateLabel);
		SummaryGroupBox.Controls.Add(SettlementDateBox);
		SummaryGroupBox.Controls.Add(SubcategoryBox);
		SummaryGroupBox.Controls.Add(PaymentTotalBox);
		SummaryGroupBox.Controls.Add(FilingPeriodBox);
		SummaryGroupBox.Controls.Add(AgencyBox);
		SummaryGroupBox.Controls.Add(FilingIdBox);
		SummaryGroupBox.Controls.Add(SubmissionDateBox);
		SummaryGroupBox.Controls.Add(FilingPeriodLabel);
		SummaryGroupBox.Controls.Add(AgencyLabel);
		SummaryGroupBox.Controls.Add(PaymentTotalLabel);
		SummaryGroupBox.Controls.Add(SubmissionDateLabel);
		SummaryGroupBox.Controls.Add(TitleLabel);
		SummaryGroupBox.Controls.Add(FilingIdLabel);
		SummaryGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
		SummaryGroupBox.Font = new System.Drawing.Font(Module.a("", NUM), 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, Convert.ToByte(0));
		SummaryGroupBox.Location = new System.Drawing.Point(10, 9);
		SummaryGroupBox.Name = Module.a("", NUM);
		SummaryGroupBox.Size = new System.Drawing.Size(614, 223);
		SummaryGroupBox.TabIndex = 19;
		SummaryGroupBox.TabStop = false;
		SummaryGroupBox.Text = Module.a("", NUM);
		
		SummaryGroupBox.Enter += new System.EventHandler(OnSummaryGroupEnter);
		
		SettlementDateLabel.Font = new System.Drawing.Font(Module.a("", NUM), 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, Convert.ToByte(0));
		SettlementDateLabel.Location = new System.Drawing.Point(29, 144);
		SettlementDateLabel.Name = Module.a("", NUM);
		SettlementDateLabel.Size = new System.Drawing.Size(221, 19);
		SettlementDateLabel.TabIndex = 33;
		SettlementDateLabel.Text = Module.a("", NUM);
		SettlementDateLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
		
		SettlementDateBox.BackColor = System.Drawing.Color.FromArgb(232, 237, 240);
		SettlementDateBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
		SettlementDateBox.Font = new System.Drawing.Font(Module.a("", NUM), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Convert.ToByte(0));
		SettlementDateBox.Location = new System.Drawing.Point(265, 145);
		SettlementDateBox.Name = Module.a("", NUM);
		SettlementDateBox.ReadOnly = true;
		SettlementDateBox.Size = new System.Drawing.Size(335, 14);
		SettlementDateBox.TabIndex = 32;
		SettlementDateBox.TabStop = false;
		SettlementDateBox.Text = Module.a("", NUM);
		
		SubcategoryBox.BackColor = System.Drawing.Color.FromArgb(232, 237, 240);
		SubcategoryBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
		SubcategoryBox.Font = new System.Drawing.Font(Module.a("", NUM), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Convert.ToByte(0));
		SubcategoryBox.Location = new System.Drawing.Point(264, 179);
		SubcategoryBox.Multiline = true;
		SubcategoryBox.Name = Module.a("", NUM);
		SubcategoryBox.ReadOnly = true;
		SubcategoryBox.Size = new System.Drawing.Size(335, 16);
		SubcategoryBox.TabIndex = 30;
		SubcategoryBox.TabStop = false;
		SubcategoryBox.Text = Module.a("", NUM);
		
		PaymentTotalBox.BackColor = System.Drawing.Color.FromArgb(232, 237, 240);
		PaymentTotalBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
		PaymentTotalBox.Font = new System.Drawing.Font(Module.a("", NUM), 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, Convert.ToByte(0));
		PaymentTotalBox.Location = new System.Drawing.Point(265, 163);
		PaymentTotalBox.Name = Module.a("", NUM);
		PaymentTotalBox.ReadOnly = true;
		PaymentTotalBox.Size = new System.Drawing.Size(335, 14);
		PaymentTotalBox.TabIndex = 29;
		PaymentTotalBox.TabStop = false;
		PaymentTotalBox.Text = Module.a("", NUM);
		
		FilingPeriodBox.BackColor = System.Drawing.Color.FromArgb(232, 237, 240);
		FilingPeriodBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
		FilingPeriodBox.Font = new System.Drawing.Font(Module.a("", NUM), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Convert.ToByte(0));
		FilingPeriodBox.Location = new System.Drawing.Point(265, 128);
		FilingPeriodBox.Name = Module.a("", NUM);
		FilingPeriodBox.ReadOnly = true;
		FilingPeriodBox.Size = new System.Drawing.Size(335, 14);
		FilingPeriodBox.TabIndex = 27;
		FilingPeriodBox.TabStop = false;
		FilingPeriodBox.Text = Module.a("", NUM);
		
		AgencyBox.BackColor = System.Drawing.Color.FromArgb(232, 237, 240);
		AgencyBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
		AgencyBox.Font = new System.Drawing.Font(Module.a("", NUM), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Convert.ToByte(0));
		AgencyBox.Location = new System.Drawing.Point(265, 110);
		AgencyBox.Name = Module.a("", NUM);
		AgencyBox.ReadOnly = true;
		AgencyBox.Size = new System.Drawing.Size(335, 14);
		AgencyBox.TabIndex = 26;
		AgencyBox.TabStop = false;
		AgencyBox.Text = Module.a("", NUM);
		
		FilingIdBox.BackColor = System.Drawing.Color.FromArgb(232, 237, 240);
		FilingIdBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
		FilingIdBox.Font = new System.Drawing.Font(Module.a("", NUM), 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, Convert.ToByte(0));
		FilingIdBox.Location = new System.Drawing.Point(265, 93);
		FilingIdBox.Name = Module.a("", NUM);
		FilingIdBox.ReadOnly = true;
		FilingIdBox.Size = new System.Drawing.Size(335, 14);
		FilingIdBox.TabIndex = 25;
		FilingIdBox.TabStop = false;
		FilingIdBox.Text = Module.a("", NUM);
		
		SubmissionDateBox.BackColor = System.Drawing.Color.FromArgb(232, 237, 240);
		SubmissionDateBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
		SubmissionDateBox.Font = new System.Drawing.Font(Module.a("", NUM), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Convert.ToByte(0));
		SubmissionDateBox.Location = new System.Drawing.Point(265, 75);
		SubmissionDateBox.Name = Module.a("", NUM);
		SubmissionDateBox.ReadOnly = true;
		SubmissionDateBox.Size = new System.Drawing.Size(335, 14);
		SubmissionDateBox.TabIndex = 24;
		SubmissionDateBox.TabStop = false;
		SubmissionDateBox.Text = Module.a("", NUM);
		
		FilingPeriodLabel.Font = new System.Drawing.Font(Module.a("", NUM), 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, Convert.ToByte(0));
		FilingPeriodLabel.Location = new System.Drawing.Point(29, 127);
		FilingPeriodLabel.Name = Module.a("", NUM);
		FilingPeriodLabel.Size = new System.Drawing.Size(221, 18);
		FilingPeriodLabel.TabIndex = 22;
		FilingPeriodLabel.Text = Module.a("", NUM);
		FilingPeriodLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
		
		AgencyLabel.Font = new System.Drawing.Font(Module.a("", NUM), 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, Convert.ToByte(0));
		AgencyLabel.Location = new System.Drawing.Point(29, 109);
		AgencyLabel.Name = Module.a("", NUM);
		AgencyLabel.Size = new System.Drawing.Size(221, 18);
		AgencyLabel.TabIndex = 21;
		AgencyLabel.Text = Module.a("", NUM);
		AgencyLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
		
		PaymentTotalLabel.Font = new System.Drawing.Font(Module.a("", NUM), 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, Convert.ToByte(0));
		PaymentTotalLabel.Location = new System.Drawing.Point(29, 162);
		PaymentTotalLabel.Name = Module.a("", NUM);
		PaymentTotalLabel.Size = new System.Drawing.Size(221, 19);
		PaymentTotalLabel.TabIndex = 20;
		PaymentTotalLabel.Text = Module.a("", NUM);
		PaymentTotalLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
		
		SubmissionDateLabel.Font = new System.Drawing.Font(Module.a("", NUM), 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, Convert.ToByte(0));
		SubmissionDateLabel.Location = new System.Drawing.Point(29, 74);
		SubmissionDateLabel.Name = Module.a("", NUM);
		SubmissionDateLabel.Size = new System.Drawing.Size(221, 18);
		SubmissionDateLabel.TabIndex = 18;
		SubmissionDateLabel.Text = Module.a("", NUM);
		SubmissionDateLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
		
		TitleLabel.Font = new System.Drawing.Font(Module.a("", NUM), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Convert.ToByte(0));
		TitleLabel.Location = new System.Drawing.Point(19, 28);
		TitleLabel.Name = Module.a("", NUM);
		TitleLabel.Size = new System.Drawing.Size(581, 28);
		TitleLabel.TabIndex = 17;
		TitleLabel.Text = Module.a("", NUM);
		
		FilingIdLabel.Font = new System.Drawing.Font(Module.a("", NUM), 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, Convert.ToByte(0));
		FilingIdLabel.Location = new System.Drawing.Point(10, 92);
		FilingIdLabel.Name = Module.a("", NUM);
		FilingIdLabel.Size = new System.Drawing.Size(240, 18);
		FilingIdLabel.TabIndex = 19;
		FilingIdLabel.Text = Module.a("", NUM);
		FilingIdLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
		
		AutoScaleBaseSize = new System.Drawing.Size(6, 15);
		ClientSize = new System.Drawing.Size(634, 423);
		
		this.Controls.Add(SummaryGroupBox);
		this.Name = Module.a("", NUM);
		this.Text = Module.a("", NUM);
		
		this.Controls.SetChildIndex(SummaryGroupBox, 0);
		
		SummaryGroupBox.ResumeLayout(false);
		
		this.ResumeLayout(false);
	}
	
	public override void LoadFilingData()
	{
		int NUM = 3;
		
		IEFPPayment eFPPayment = mContext.Payment;
		IEFPTransactionResponse iEFPTransactionResponse = mContext.TransactionResponse;
		SubmissionDateBox.Text = iEFPTransactionResponse.SubmissionDate.ToShortDateString();
		FilingIdBox.Text = iEFPTransactionResponse.FilingId.ToString();
		AgencyBox.Text = eFPPayment.AgencyDescription;
		FilingPeriodBox.Text = eFPPayment.FilingPeriodDescription;
		SettlementDateBox.Text = eFPPayment.SettlementDate.ToShortDateString();
		
		// The payment line is the description, then a separator, then the total formatted with a
		// format string.
		var stringBuilder = new System.Text.StringBuilder();
		stringBuilder.Insert(0, eFPPayment.PaymentDescription);
		stringBuilder.Append(Module.a("", NUM));
		stringBuilder.Append(eFPPayment.PaymentInformation.PaymentAmountTotal.ToString(Module.a("", NUM)));
		PaymentTotalBox.Text = stringBuilder.ToString();
		
		// Each subcategory gets exactly one line, prefixed, in collection order.
		var arrayElements = new string[eFPPayment.Subcategories.Count];
		for (int i = 0; i < eFPPayment.Subcategories.Count; i++)
		{
			IEFPSubcategory iEFPSubcategory = eFPPayment.Subcategories.Item(i);
			string text = Module.a("", NUM) + GenerateSubcategoryLine(iEFPSubcategory);
			arrayElements[i] = text;
		}
		SubcategoryBox.Lines = arrayElements;
		// Stored for AdjustLayout; it stays 0 until this method runs.
		SubcategoryCount = eFPPayment.Subcategories.Count;
		
		// The resource string is a format string, and the agency description fills {0}.
		string str = Intuit.Payroll.ServiceGateway.Util.ResourceHelper.GetString(Module.a("", NUM));
		TitleLabel.Text = string.Format(str, eFPPayment.AgencyDescription);
	}
	
	public override void SetFormTitle()
	{
		int NUM = 0;
		
		formTitle.Text = Intuit.Payroll.ServiceGateway.Util.ResourceHelper.GetString(Module.a("", NUM));
	}
	
	/// <summary>
	/// Line spacing is 1.5 times the bold font height, so a bold height of 16 gives 24. The value
	/// column starts 36 units to the right of the FilingIdLabel text, measured in bold. Subcategory
	/// lines are rebuilt from mContext rather than read from SubcategoryBox. They step by a single
	/// bold height, so they sit tighter than the rows above them.
	/// </summary>
	public override void PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
	{
		int NUM = 16;
		
		//print function
		Font regularFont = new Font(Module.a("", NUM), 10f);
		Font boldFont = new Font(regularFont, FontStyle.Bold);
		Font titleFont = new Font(Module.a("", NUM), 16f);
		float lineHeight = boldFont.GetHeight(e.Graphics);
		lineHeight += boldFont.GetHeight(e.Graphics) / 2;
		float left = e.MarginBounds.Left;
		float labelWidth = e.Graphics.MeasureString(FilingIdLabel.Text, boldFont).Width;
		float valueLeft = left + labelWidth + 36;
		float top = e.MarginBounds.Top;
		e.Graphics.DrawString(Module.a("", NUM), titleFont, Brushes.Black, left, top);
		top += titleFont.GetHeight(e.Graphics);
		top += lineHeight;
		var pen = new Pen(Color.Black);
		e.Graphics.DrawLine(pen, e.MarginBounds.Left, top, e.MarginBounds.Right, top);
		// The pen is disposed as soon as the separator line is drawn; the fonts are disposed at
		// the end.
		pen.Dispose();
		top += lineHeight;
		e.Graphics.DrawString(Intuit.Payroll.ServiceGateway.Util.ResourceHelper.GetString(Module.a("", NUM)), boldFont, Brushes.Black, left, top);
		e.Graphics.DrawString(mContext.Payment.TaxpayerInformation.Name, regularFont, Brushes.Black, valueLeft, top);
		top += lineHeight;
		e.Graphics.DrawString(Intuit.Payroll.ServiceGateway.Util.ResourceHelper.GetString(Module.a("", NUM)), boldFont, Brushes.Black, left, top);
		e.Graphics.DrawString(mContext.Payment.TIN, regularFont, Brushes.Black, valueLeft, top);
		top += lineHeight;
		e.Graphics.DrawString(SubmissionDateLabel.Text, boldFont, Brushes.Black, left, top);
		e.Graphics.DrawString(SubmissionDateBox.Text, regularFont, Brushes.Black, valueLeft, top);
		top += lineHeight;
		e.Graphics.DrawString(FilingIdLabel.Text, boldFont, Brushes.Black, left, top);
		e.Graphics.DrawString(FilingIdBox.Text, boldFont, Brushes.Black, valueLeft, top);
		top += lineHeight;
		e.Graphics.DrawString(AgencyLabel.Text, boldFont, Brushes.Black, left, top);
		e.Graphics.DrawString(AgencyBox.Text, regularFont, Brushes.Black, valueLeft, top);
		top += lineHeight;
		e.Graphics.DrawString(FilingPeriodLabel.Text, boldFont, Brushes.Black, left, top);
		e.Graphics.DrawString(FilingPeriodBox.Text, regularFont, Brushes.Black, valueLeft, top);
		top += lineHeight;
		e.Graphics.DrawString(SettlementDateLabel.Text, boldFont, Brushes.Black, left, top);
		e.Graphics.DrawString(SettlementDateBox.Text, regularFont, Brushes.Black, valueLeft, top);
		top += lineHeight;
		e.Graphics.DrawString(PaymentTotalLabel.Text, boldFont, Brushes.Black, left, top);
		e.Graphics.DrawString(PaymentTotalBox.Text, boldFont, Brushes.Black, valueLeft, top);
		top += boldFont.GetHeight(e.Graphics);
		
		IEFPPayment eFPPayment = mContext.Payment;
		for (int i = 0; i < eFPPayment.Subcategories.Count; i++)
		{
			IEFPSubcategory iEFPSubcategory = eFPPayment.Subcategories.Item(i);
			string text = Module.a("", NUM) + GenerateSubcategoryLine(iEFPSubcategory);
			e.Graphics.DrawString(text, regularFont, Brushes.Black, valueLeft, top);
			top += boldFont.GetHeight(e.Graphics);
		}
		regularFont.Dispose();
		boldFont.Dispose();
		titleFont.Dispose();
	}
	
	/// <summary>
	/// Description fills {0} and amount fills {1}. Both the screen and the printout use this
	/// method, so their subcategory lines match.
	/// </summary>
	private string GenerateSubcategoryLine(IEFPSubcategory subcategory)
	{
		int NUM = 5;
		
		return string.Format(Module.a("", NUM), subcategory.Description, subcategory.Amount);
	}
	
	private void OnSummaryGroupEnter(object sender, System.EventArgs e)
	{
	}

    internal System.Windows.Forms.GroupBox SummaryGroupBox;
	
    internal System.Windows.Forms.Label SettlementDateLabel;
	
    internal System.Windows.Forms.TextBox SettlementDateBox;
	
    internal System.Windows.Forms.TextBox SubcategoryBox;
	
    internal System.Windows.Forms.TextBox PaymentTotalBox;
	
    internal System.Windows.Forms.TextBox FilingPeriodBox;
	
    internal System.Windows.Forms.TextBox AgencyBox;
	
    internal System.Windows.Forms.TextBox FilingIdBox;
	
    internal System.Windows.Forms.TextBox SubmissionDateBox;
	
    internal System.Windows.Forms.Label FilingPeriodLabel;
	
    internal System.Windows.Forms.Label AgencyLabel;
	
    internal System.Windows.Forms.Label PaymentTotalLabel;
	
    internal System.Windows.Forms.Label SubmissionDateLabel;
	
    internal System.Windows.Forms.Label TitleLabel;
	
    internal System.Windows.Forms.Label FilingIdLabel;
	
	internal int SubcategoryCount;
}
