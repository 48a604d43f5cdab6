/*
 * Shows and prints a receipt for a submitted 1099 filing. InitializeComponent builds a group of
 * read-only, borderless text boxes, each with a caption. LoadFilingData fills those boxes from the
 * workflow context's filing, its transaction response and the loaded form template. PrintPage then
 * draws a one-page, two-column copy that reuses the captions and the box texts. Because of this,
 * LoadFilingData must run before printing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Printing;
using Intuit.Payroll.ServiceGateway.Util;
using ESPS = Intuit.Payroll.ServiceGateway.Api;

internal class FilingReceiptForm : BaseForm
{
	internal System.Windows.Forms.GroupBox DetailsGroup;
	internal System.Windows.Forms.TextBox PeriodBox;
	internal System.Windows.Forms.TextBox AgencyBox;
	internal System.Windows.Forms.TextBox FilingIdBox;
	internal System.Windows.Forms.Label PeriodLabel;
	internal System.Windows.Forms.Label AgencyLabel;
	internal System.Windows.Forms.Label SubmissionDateLabel;
	internal System.Windows.Forms.Label IntroLabel;
	internal System.Windows.Forms.Label FilingIdLabel;
	internal System.Windows.Forms.TextBox FormNameBox;
	internal System.Windows.Forms.TextBox SubmissionDateBox;
	internal System.Windows.Forms.Label FormNameLabel;

	public FilingReceiptForm(EfpTransactionWorkflow context) : base(context)
	{
		InitializeComponent(); 
	}

	private void InitializeComponent()
	{
		this.DetailsGroup = new System.Windows.Forms.GroupBox();
		this.PeriodBox = new System.Windows.Forms.TextBox();
		this.AgencyBox = new System.Windows.Forms.TextBox();
		this.FilingIdBox = new System.Windows.Forms.TextBox();
		this.SubmissionDateBox = new System.Windows.Forms.TextBox();
		this.FormNameBox = new System.Windows.Forms.TextBox();
		this.SubmissionDateLabel = new System.Windows.Forms.Label();
		this.FormNameLabel = new System.Windows.Forms.Label();
		this.PeriodLabel = new System.Windows.Forms.Label();
		this.AgencyLabel = new System.Windows.Forms.Label();
		this.IntroLabel = new System.Windows.Forms.Label();
		this.FilingIdLabel = new System.Windows.Forms.Label();
		this.DetailsGroup.SuspendLayout();
		this.SuspendLayout();
		// 
		// DetailsGroup
		// 
		this.DetailsGroup.Controls.Add(this.PeriodBox);
		this.DetailsGroup.Controls.Add(this.AgencyBox);
		this.DetailsGroup.Controls.Add(this.FilingIdBox);
		this.DetailsGroup.Controls.Add(this.SubmissionDateBox);
		this.DetailsGroup.Controls.Add(this.FormNameBox);
		this.DetailsGroup.Controls.Add(this.SubmissionDateLabel);
		this.DetailsGroup.Controls.Add(this.FormNameLabel);
		this.DetailsGroup.Controls.Add(this.PeriodLabel);
		this.DetailsGroup.Controls.Add(this.AgencyLabel);
		this.DetailsGroup.Controls.Add(this.IntroLabel);
		this.DetailsGroup.Controls.Add(this.FilingIdLabel);
		this.DetailsGroup.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
		this.DetailsGroup.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((Byte)(0)));
		this.DetailsGroup.Location = new System.Drawing.Point(10, 9);
		this.DetailsGroup.Name = "gbFilingInfo";
		this.DetailsGroup.Size = new System.Drawing.Size(614, 223);
		this.DetailsGroup.TabIndex = 20;
		this.DetailsGroup.TabStop = false;
		this.DetailsGroup.Text = "Server 1099 Filing Confirmation";
		// 
		// PeriodBox
		// 
		this.PeriodBox.BackColor = Color.FromArgb(232, 237, 240);
		this.PeriodBox.BorderStyle = BorderStyle.None;
		this.PeriodBox.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(0)));
		this.PeriodBox.Location = new Point(265, 166);
		this.PeriodBox.Name = "tbGDAFolderURL";
		this.PeriodBox.ReadOnly = true;
		this.PeriodBox.Size = new Size(343, 14);
		this.PeriodBox.TabIndex = 27;
		this.PeriodBox.TabStop = false;
		this.PeriodBox.Text = "textBox2";
		// 
		// AgencyBox
		// 
		this.AgencyBox.BackColor = Color.FromArgb(232, 237, 240);
		this.AgencyBox.BorderStyle = BorderStyle.None;
		this.AgencyBox.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(0)));
		this.AgencyBox.Location = new System.Drawing.Point(265, 143);
		this.AgencyBox.Name = "txtStatus";
		this.AgencyBox.ReadOnly = true;
		this.AgencyBox.Size = new System.Drawing.Size(343, 14);
		this.AgencyBox.TabIndex = 26;
		this.AgencyBox.TabStop = false;
		this.AgencyBox.Text = "textBox2";
		// 
		// FilingIdBox
		// 
		this.FilingIdBox.BackColor = Color.FromArgb(232, 237, 240);
		this.FilingIdBox.BorderStyle = BorderStyle.None;
		this.FilingIdBox.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((Byte)(0)));
		this.FilingIdBox.Location = new System.Drawing.Point(265, 120);
		this.FilingIdBox.Name = "txtFormName";
		this.FilingIdBox.ReadOnly = true;
		this.FilingIdBox.Size = new System.Drawing.Size(343, 14);
		this.FilingIdBox.TabIndex = 25;
		this.FilingIdBox.TabStop = false;
		this.FilingIdBox.Text = "textBox2";
		// 
		// SubmissionDateBox
		// 
		this.SubmissionDateBox.BackColor = Color.FromArgb(232, 237, 240);
		this.SubmissionDateBox.BorderStyle = BorderStyle.None;
		this.SubmissionDateBox.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(0)));
		this.SubmissionDateBox.Location = new System.Drawing.Point(265, 97);
		this.SubmissionDateBox.Name = "txtFilingPeriod";
		this.SubmissionDateBox.ReadOnly = true;
		this.SubmissionDateBox.Size = new System.Drawing.Size(343, 14);
		this.SubmissionDateBox.TabIndex = 24;
		this.SubmissionDateBox.TabStop = false;
		this.SubmissionDateBox.Text = "textBox2";
		// 
		// FormNameBox
		// 
		this.FormNameBox.BackColor = Color.FromArgb(232, 237, 240);
		this.FormNameBox.BorderStyle = BorderStyle.None;
		this.FormNameBox.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(0)));
		this.FormNameBox.Location = new System.Drawing.Point(265, 74);
		this.FormNameBox.Name = "txtUploadDate";
		this.FormNameBox.ReadOnly = true;
		this.FormNameBox.Size = new System.Drawing.Size(343, 14);
		this.FormNameBox.TabIndex = 29;
		this.FormNameBox.TabStop = false;
		this.FormNameBox.Text = "textBox2";
		// 
		// SubmissionDateLabel
		// 
		this.SubmissionDateLabel.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((Byte)(0)));
		this.SubmissionDateLabel.Location = new System.Drawing.Point(29, 95);
		this.SubmissionDateLabel.Name = "lblFilingPeriod";
		this.SubmissionDateLabel.Size = new System.Drawing.Size(221, 18);
		this.SubmissionDateLabel.TabIndex = 18;
		this.SubmissionDateLabel.Text = "Submission Date:";
		this.SubmissionDateLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
		// 
		// FormNameLabel
		// 
		this.FormNameLabel.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((Byte)(0)));
		this.FormNameLabel.Location = new System.Drawing.Point(29, 72);
		this.FormNameLabel.Name = "lbl1099UploadDate";
		this.FormNameLabel.Size = new System.Drawing.Size(221, 18);
		this.FormNameLabel.TabIndex = 28;
		this.FormNameLabel.Text = "Form Name:";
		this.FormNameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
		// 
		// PeriodLabel
		// 
		this.PeriodLabel.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((Byte)(0)));
		this.PeriodLabel.Location = new System.Drawing.Point(29, 164);
		this.PeriodLabel.Name = "lblFilingID";
		this.PeriodLabel.Size = new System.Drawing.Size(221, 19);
		this.PeriodLabel.TabIndex = 22;
		this.PeriodLabel.Text = "Filing Period:";
		this.PeriodLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
		// 
		// AgencyLabel
		// 
		this.AgencyLabel.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((Byte)(0)));
		this.AgencyLabel.Location = new System.Drawing.Point(29, 141);
		this.AgencyLabel.Name = "lblDescription";
		this.AgencyLabel.Size = new System.Drawing.Size(221, 19);
		this.AgencyLabel.TabIndex = 21;
		this.AgencyLabel.Text = "Agency:";
		this.AgencyLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
		// 
		// IntroLabel
		// 
		this.IntroLabel.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(0)));
		this.IntroLabel.Location = new System.Drawing.Point(19, 28);
		this.IntroLabel.Name = "IntroLabel";
		this.IntroLabel.Size = new System.Drawing.Size(589, 37);
		this.IntroLabel.TabIndex = 17;
		this.IntroLabel.Text = "";
		// 
		// FilingIdLabel
		// 
		this.FilingIdLabel.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((Byte)(0)));
		this.FilingIdLabel.Location = new System.Drawing.Point(19, 118);
		this.FilingIdLabel.Name = "lblFilingFormName";
		this.FilingIdLabel.Size = new System.Drawing.Size(231, 18);
		this.FilingIdLabel.TabIndex = 19;
		this.FilingIdLabel.Text = "Filing ID:";
		this.FilingIdLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
		// 
		// FilingReceiptForm
		// 
		this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
		this.ClientSize = new System.Drawing.Size(634, 423);
		this.Controls.Add(this.DetailsGroup);
		this.Name = "Server1099FilingResults";
		this.Text = "Server 1099 Filing Results";
		this.Controls.SetChildIndex(this.DetailsGroup, 0);
		this.DetailsGroup.ResumeLayout(false);
		this.ResumeLayout(false);

	}

	/// <summary>
	/// Every box written here is later read by PrintPage. If this has not run, the printout shows
	/// the "textBox2" placeholders set in InitializeComponent.
	/// </summary>
	public override void LoadFilingData()
	{
		ESPS.IEFPFiling filing = mContext.Filing;
		ESPS.IEFPTransactionResponse response = mContext.TransactionResponse;

		string name = mContext.LoadFormTemplate().Name;
		this.FormNameBox.Text = name;

		// ToShortDateString formats by the current culture, so the receipt's date layout follows
		// the user's regional settings.
		SubmissionDateBox.Text = response.SubmissionDate.ToShortDateString();
		FilingIdBox.Text = response.FilingId.ToString();
		this.AgencyBox.Text = filing.AgencyDescription;
		// Joins the period start and end into one line with " - " between them.
		this.PeriodBox.Text = filing.FilingPeriodStart.ToShortDateString() + " - " + filing.FilingPeriodEnd.ToShortDateString();
		// The resource text is a format string whose {0} receives the agency description.
		string format = ResourceHelper.GetString( "eFile_1099_Filing_Description" );
		this.IntroLabel.Text = string.Format( format, filing.AgencyDescription );

	}

	/// <summary>
	/// Only the inherited btnBegin caption changes here; the window title keeps the value set in
	/// InitializeComponent.
	/// </summary>
	public override void SetFormTitle()
	{
		btnBegin.Text = ResourceHelper.GetString("eFile_BeginNewFiling");
	}

	public override void PrintPage( object sender, PrintPageEventArgs e )
	{
		//Set up some fonts and dimentions we'll use to print.
		Font font = new Font( "Times New Roman", 10);
		Font bold = new Font( font, FontStyle.Bold );
		Font header = new Font( "Times New Roman", 16 );
		float fVerticalTab = bold.GetHeight( e.Graphics );
		// The row step is 1.5 bold line heights; for example, a bold height of 16 gives a step of
		// 24.
		fVerticalTab += bold.GetHeight( e.Graphics ) / 2;

		//we need to print lables in a column, and data in a second column, with a little more
		//room for the label column. So some figues are in order.
		//top provides the Left figure for the label column
		float top = e.MarginBounds.Left;
		//figure out the width of the longest label, printed in bold, and then we know where to start the data column
		float width = e.Graphics.MeasureString( SubmissionDateLabel.Text, bold ).Width;
		// The data column starts 36 units past the bold Submission Date caption. For example, a
		// left margin of 100 and a caption width of 110 put values at x = 246.
		float second = top + width + 36;
		//now set up the Vertical cursor. top is the top figure for the header and for the first label
		float y = e.MarginBounds.Top;

		//draw the header
		e.Graphics.DrawString("Server 1099 Filing Results", header, 
			System.Drawing.Brushes.Black, top, y);
		// Moves below the header, then adds a row step so the rule line has space above it.
		y += header.GetHeight( e.Graphics );
		y += fVerticalTab;

		//draw a line
		Pen pen = new Pen( Color.Black );
		e.Graphics.DrawLine( pen, e.MarginBounds.Left, y,
			e.MarginBounds.Right, y );
		pen.Dispose();

		y += fVerticalTab;

		//start printing.
		e.Graphics.DrawString(ResourceHelper.GetString("Filing Type"), bold, System.Drawing.Brushes.Black, top, y );
		// The first two rows read the filing directly instead of reading a box, so they do not
		// depend on LoadFilingData.
		e.Graphics.DrawString(mContext.Filing.LegalName, font, 
			System.Drawing.Brushes.Black, second, y );
		y += fVerticalTab;

		e.Graphics.DrawString(ResourceHelper.GetString(
			"eFile_SenderId"), bold, System.Drawing.Brushes.Black, top, y );
		e.Graphics.DrawString(mContext.Filing.SenderId, font, 
			System.Drawing.Brushes.Black, second, y );
		y += fVerticalTab;

		e.Graphics.DrawString(this.SubmissionDateLabel.Text, bold, System.Drawing.Brushes.Black, top, y );
		e.Graphics.DrawString(SubmissionDateBox.Text, font, System.Drawing.Brushes.Black, second, y );
		y += fVerticalTab;

		e.Graphics.DrawString(this.FormNameLabel.Text, bold, System.Drawing.Brushes.Black, top, y );
		e.Graphics.DrawString(FormNameBox.Text, font, System.Drawing.Brushes.Black, second, y );
		y += fVerticalTab;

		e.Graphics.DrawString(this.FilingIdLabel.Text, bold, System.Drawing.Brushes.Black, top, y );
		// The filing ID value is drawn bold, matching the bold FilingIdBox on screen.
		e.Graphics.DrawString(FilingIdBox.Text, bold, 
			System.Drawing.Brushes.Black, second, y );
		y += fVerticalTab;

		e.Graphics.DrawString(this.AgencyLabel.Text, bold, System.Drawing.Brushes.Black, top, y );
		e.Graphics.DrawString(AgencyBox.Text, font, System.Drawing.Brushes.Black, second, y );
		y += fVerticalTab;

		e.Graphics.DrawString(this.PeriodLabel.Text, bold, System.Drawing.Brushes.Black, top, y );
		e.Graphics.DrawString(PeriodBox.Text, font, System.Drawing.Brushes.Black, second, y );
		y += fVerticalTab;

		// HasMorePages is never set, so everything goes on one page. Only the fonts created here
		// are disposed; the stock Brushes are shared and are left alone.
		font.Dispose();
		bold.Dispose();
		header.Dispose();
	}

}
