/*
 * Shows and prints a confirmation for a completed enrollment transaction, built on a base form
 * that supplies the title, details panel, buttons and the mContext transaction context. The
 * constructor builds this form's own controls and hides the base details area. AdjustLayout then
 * moves the remaining panels and buttons up to close the gap. LoadFilingData copies enrollment and
 * response values into read-only text boxes. PrintPage draws a receipt from several of those
 * boxes, so their printed values depend on LoadFilingData having run first.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Intuit.Payroll.ServiceGateway.Api;
using Intuit.Payroll.ServiceGateway.Util;

internal class EnrollmentForm : BaseForm
{
	internal System.Windows.Forms.GroupBox DetailsGroup;
	internal System.Windows.Forms.Label MessageLabel;
	internal System.Windows.Forms.TextBox ReferenceValue;
	internal System.Windows.Forms.TextBox SenderIdValue;
	internal System.Windows.Forms.TextBox AgencyValue;
	internal System.Windows.Forms.TextBox FilingIdValue;
	internal System.Windows.Forms.Label ReferenceLabel;
	internal System.Windows.Forms.Label SenderIdLabel;
	internal System.Windows.Forms.Label AgencyLabel;
	internal System.Windows.Forms.Label SubmissionDateLabel;
	internal System.Windows.Forms.Label FilingIdLabel;
	internal System.Windows.Forms.TextBox SubmissionDateValue;

	public EnrollmentForm( EfpTransactionWorkflow workflow ) : base( workflow )
	{
		InitializeComponent();

		// We do not want to show the form/details, just the confirmation
		detailsLabel.Visible = false;
		// AdjustLayout uses this hidden panel's height to work out how far the other controls must
		// move up.
		detailsPanel.Visible = false;
	}

	#region Method overrides for print form

	/// <summary> Sets up the Printing form, inserts values from the transaction. </summary>
	public override void LoadFilingData()
	{
		// Both the enrollment and the response are dereferenced without checks, so either being
		// null throws a NullReferenceException here.
		IEFPEnrollment enrollment = mContext.Enrollment;
		IEFPTransactionResponse result = mContext.TransactionResponse;

		AgencyValue.Text	= enrollment.AgencyDescription;
		SenderIdValue.Text	= mContext.Enrollment.SenderId;
		ReferenceValue.Text = "";
		// The short date pattern comes from the current culture, so the printed date format
		// follows the machine's regional settings.
		SubmissionDateValue.Text	= result.SubmissionDate.ToShortDateString();
		FilingIdValue.Text	= result.FilingId.ToString();

		string template = ResourceHelper.GetString( "" );
		// The agency description fills the {0} placeholder of the resource template. A malformed
		// placeholder in the template makes String.Format throw a FormatException.
		this.MessageLabel.Text = String.Format( template, enrollment.AgencyDescription );
	}

	/// <summary> Sets the title of the form. </summary>
	public override void SetFormTitle()
	{
		formTitle.Text = ResourceHelper.GetString( "" );
	}

	/// <summary> Prints the confirmation receipt. </summary>
	public override void PrintPage( object sender, System.Drawing.Printing.PrintPageEventArgs e )		
	{
		System.Drawing.Font printFont0 = new System.Drawing.Font( "", 10f );
		System.Drawing.Font printFont1 = new System.Drawing.Font( printFont0, System.Drawing.FontStyle.Bold );
		System.Drawing.Font printFont2 = new System.Drawing.Font( "", 16f );

		// The row step is 1.5 times the bold font height. For a bold height of 16 units, this
		// gives 16 + 8 = 24 units between rows.
		float lineHeight = printFont1.GetHeight( e.Graphics );
		lineHeight += printFont1.GetHeight( e.Graphics ) / 2;

		// get the lineage for setting names and values side-by-side, past the longest bold label
		float xPos = e.MarginBounds.Left;
		SizeF fontSize = e.Graphics.MeasureString( SubmissionDateLabel.Text, printFont1 );
		float labelWidth = fontSize.Width;
		// Values start 36 units past the measured label width. A 120-unit label at margin 100 puts
		// values at x = 256.
		float valueXPos = xPos + labelWidth + 36;

		// print the title
		float yPos = e.MarginBounds.Top;
		e.Graphics.DrawString( "", printFont2, System.Drawing.Brushes.Black, xPos, yPos );
		yPos += printFont2.GetHeight( e.Graphics );

		yPos += lineHeight;

		// print a line
		Pen pen = new Pen( System.Drawing.Color.Black );
		e.Graphics.DrawLine( pen, e.MarginBounds.Left, yPos, e.MarginBounds.Right, yPos );
		// The pen is disposed as soon as the line is drawn, because each page creates its own.
		pen.Dispose();

		yPos += lineHeight;

		e.Graphics.DrawString( ResourceHelper.GetString( "SalesTaxAch.lblLegalName.Text" ), printFont1, System.Drawing.Brushes.Black, xPos, yPos );
		e.Graphics.DrawString( mContext.Enrollment.LegalName, printFont0, System.Drawing.Brushes.Black, valueXPos, yPos );
		yPos += lineHeight;

		e.Graphics.DrawString( ResourceHelper.GetString( "SalesTaxAch.lblSenderId.Text" ), printFont1, System.Drawing.Brushes.Black, xPos, yPos );
		e.Graphics.DrawString( mContext.Enrollment.SenderId, printFont0, System.Drawing.Brushes.Black, valueXPos, yPos );
		yPos += lineHeight;

		e.Graphics.DrawString( this.SubmissionDateLabel.Text, printFont1, System.Drawing.Brushes.Black, xPos, yPos );
		e.Graphics.DrawString( SubmissionDateValue.Text, printFont0, System.Drawing.Brushes.Black, valueXPos, yPos );
		yPos += lineHeight;

		e.Graphics.DrawString( this.FilingIdLabel.Text, printFont1, System.Drawing.Brushes.Black, xPos, yPos );
		e.Graphics.DrawString( FilingIdValue.Text, printFont1, System.Drawing.Brushes.Black, valueXPos, yPos );
		yPos += lineHeight;

		e.Graphics.DrawString( AgencyLabel.Text, printFont1, System.Drawing.Brushes.Black, xPos, yPos );
		e.Graphics.DrawString( AgencyValue.Text, printFont0, System.Drawing.Brushes.Black, valueXPos, yPos );
		yPos += lineHeight;

		e.Graphics.DrawString( this.SenderIdLabel.Text, printFont1, System.Drawing.Brushes.Black, xPos, yPos );
		e.Graphics.DrawString( SenderIdValue.Text, printFont0, System.Drawing.Brushes.Black, valueXPos, yPos );
		yPos += lineHeight;

		// DrawString given only a point does not wrap, so a long message runs on one line past the
		// right margin.
		e.Graphics.DrawString( this.MessageLabel.Text, printFont1, System.Drawing.Brushes.Black, xPos, yPos );

		// move it down so we're under the last string
		yPos += printFont1.GetHeight( e.Graphics );
		// These fonts are created again for every page printed, so they are released here at the
		// end of each call.
		printFont0.Dispose();
		printFont1.Dispose();
		printFont2.Dispose();
	}
	
	public override void AdjustLayout()
	{
		int reset;
		// For a details panel 200 high, reset is 210. Every moved control shifts up 210 and the
		// form shrinks by 210, which keeps their spacing.
		reset = detailsPanel.Size.Height + 10;	// plus some for padding
		printButton.Top  -= reset;
		closeButton.Top -= reset;
		beginPanel.Top -= reset;
		titlePanel.Top -= reset;
	
		// reduce overall size
		Height -= reset;
	}
	#endregion

	/// <summary> Initializes the form. </summary>
	private void InitializeComponent()
	{
		this.DetailsGroup = new System.Windows.Forms.GroupBox();
		this.ReferenceValue = new System.Windows.Forms.TextBox();
		this.ReferenceLabel = new System.Windows.Forms.Label();
		this.SenderIdValue = new System.Windows.Forms.TextBox();
		this.AgencyValue = new System.Windows.Forms.TextBox();
		this.FilingIdValue = new System.Windows.Forms.TextBox();
		this.SubmissionDateValue = new System.Windows.Forms.TextBox();
		this.SenderIdLabel = new System.Windows.Forms.Label();
		this.AgencyLabel = new System.Windows.Forms.Label();
		this.MessageLabel = new System.Windows.Forms.Label();
		this.SubmissionDateLabel = new System.Windows.Forms.Label();
		this.FilingIdLabel = new System.Windows.Forms.Label();
		this.DetailsGroup.SuspendLayout();
		this.SuspendLayout();
		// 
		// DetailsGroup
		// 
		this.DetailsGroup.Controls.Add(this.ReferenceValue);
		this.DetailsGroup.Controls.Add(this.ReferenceLabel);
		this.DetailsGroup.Controls.Add(this.SenderIdValue);
		this.DetailsGroup.Controls.Add(this.AgencyValue);
		this.DetailsGroup.Controls.Add(this.FilingIdValue);
		this.DetailsGroup.Controls.Add(this.SubmissionDateValue);
		this.DetailsGroup.Controls.Add(this.SenderIdLabel);
		this.DetailsGroup.Controls.Add(this.AgencyLabel);
		this.DetailsGroup.Controls.Add(this.SubmissionDateLabel);
		this.DetailsGroup.Controls.Add(this.MessageLabel);
		this.DetailsGroup.Controls.Add(this.FilingIdLabel);
		this.DetailsGroup.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
		this.DetailsGroup.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
		this.DetailsGroup.Location = new System.Drawing.Point( 6, 8 );
		this.DetailsGroup.Name = "groupBox1";
		this.DetailsGroup.Size = new System.Drawing.Size( 622, 224 );
		this.DetailsGroup.TabIndex = 21;
		this.DetailsGroup.TabStop = false;
		this.DetailsGroup.Text = "Sales Tax ACH Confirmation";
		// 
		// ReferenceValue
		// 
		this.ReferenceValue.BackColor = System.Drawing.Color.FromArgb( ((System.Byte)(232)), ((System.Byte)(237)), ((System.Byte)(240)) );
		this.ReferenceValue.BorderStyle = System.Windows.Forms.BorderStyle.None;
		this.ReferenceValue.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
		this.ReferenceValue.Location = new System.Drawing.Point( 264, 103 );
		this.ReferenceValue.Name = "txtFilingId";
		this.ReferenceValue.ReadOnly = true;
		this.ReferenceValue.Size = new System.Drawing.Size(343, 14);
		this.ReferenceValue.TabIndex = 29;
		this.ReferenceValue.TabStop = false;
		this.ReferenceValue.Text = "";
		// 
		// ReferenceLabel
		// 
		this.ReferenceLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
		this.ReferenceLabel.Location = new System.Drawing.Point( 24, 99 );
		this.ReferenceLabel.Name = "lblFilingStateName";
		this.ReferenceLabel.Size = new System.Drawing.Size(221, 18);
		this.ReferenceLabel.TabIndex = 28;
		this.ReferenceLabel.Text = "MO Department of Revenue:";
		this.ReferenceLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
		// 
		// SenderIdValue
		// 
		this.SenderIdValue.BackColor = System.Drawing.Color.FromArgb( ((System.Byte)(232)), ((System.Byte)(237)), ((System.Byte)(240)) );
		this.SenderIdValue.BorderStyle = System.Windows.Forms.BorderStyle.None;
		this.SenderIdValue.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
		this.SenderIdValue.Location = new System.Drawing.Point( 264, 84 );
		this.SenderIdValue.Name = "txtConfirmation";
		this.SenderIdValue.ReadOnly = true;
		this.SenderIdValue.Size = new System.Drawing.Size(343, 14);
		this.SenderIdValue.TabIndex = 27;
		this.SenderIdValue.TabStop = false;
		this.SenderIdValue.Text = "";
		// 
		// AgencyValue
		// 
		this.AgencyValue.BackColor = System.Drawing.Color.FromArgb( ((System.Byte)(232)), ((System.Byte)(237)), ((System.Byte)(240)) );
		this.AgencyValue.BorderStyle = System.Windows.Forms.BorderStyle.None;
		this.AgencyValue.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
		this.AgencyValue.Location = new System.Drawing.Point( 264, 160 );
		this.AgencyValue.Name = "txtAgencyName";
		this.AgencyValue.ReadOnly = true;
		this.AgencyValue.Size = new System.Drawing.Size(343, 14);
		this.AgencyValue.TabIndex = 26;
		this.AgencyValue.TabStop = false;
		this.AgencyValue.Text = "";
		// 
		// FilingIdValue
		// 
		this.FilingIdValue.BackColor = System.Drawing.Color.FromArgb( ((System.Byte)(232)), ((System.Byte)(237)), ((System.Byte)(240)) );
		this.FilingIdValue.BorderStyle = System.Windows.Forms.BorderStyle.None;
		this.FilingIdValue.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
		this.FilingIdValue.Location = new System.Drawing.Point( 264, 141 );
		this.FilingIdValue.Name = "txtSenderId";
		this.FilingIdValue.ReadOnly = true;
		this.FilingIdValue.Size = new System.Drawing.Size(343, 14);
		this.FilingIdValue.TabIndex = 25;
		this.FilingIdValue.TabStop = false;
		this.FilingIdValue.Text = "";
		// 
		// SubmissionDateValue
		// 
		this.SubmissionDateValue.BackColor = System.Drawing.Color.FromArgb( ((System.Byte)(232)), ((System.Byte)(237)), ((System.Byte)(240)) );
		this.SubmissionDateValue.BorderStyle = System.Windows.Forms.BorderStyle.None;
		this.SubmissionDateValue.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
		this.SubmissionDateValue.Location = new System.Drawing.Point( 264, 120 );
		this.SubmissionDateValue.Name = "txtPaymentDate";
		this.SubmissionDateValue.ReadOnly = true;
		this.SubmissionDateValue.Size = new System.Drawing.Size(343, 14);
		this.SubmissionDateValue.TabIndex = 24;
		this.SubmissionDateValue.TabStop = false;
		this.SubmissionDateValue.Text = "";
		// 
		// SenderIdLabel
		// 
		this.SenderIdLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
		this.SenderIdLabel.Location = new System.Drawing.Point( 24, 81 );
		this.SenderIdLabel.Name = "lblPaymentDate";
		this.SenderIdLabel.Size = new System.Drawing.Size(221, 19);
		this.SenderIdLabel.TabIndex = 22;
		this.SenderIdLabel.Text = "Sender ID:";
		this.SenderIdLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
		// 
		// AgencyLabel
		// 
		this.AgencyLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
		this.AgencyLabel.Location = new System.Drawing.Point( 24, 157 );
		this.AgencyLabel.Name = "lblSenderId";
		this.AgencyLabel.Size = new System.Drawing.Size(221, 19);
		this.AgencyLabel.TabIndex = 21;
		this.AgencyLabel.Text = "Agency:";
		this.AgencyLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
		// 
		// MessageLabel
		// 
		this.MessageLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
		this.MessageLabel.Location = new System.Drawing.Point( 19, 28 );
		this.MessageLabel.Name = "lblConfirmation";
		this.MessageLabel.Size = new System.Drawing.Size(589, 37);
		this.MessageLabel.TabIndex = 17;
		this.MessageLabel.Text = "This confirmation is your official record of your Sales Tax ACH request. Please p" +
			"rint this information for your records.";
		// 
		// SubmissionDateLabel
		// 
		this.SubmissionDateLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
		this.SubmissionDateLabel.Location = new System.Drawing.Point( 24, 120 );
		this.SubmissionDateLabel.Name = "lblLegalName";
		this.SubmissionDateLabel.Size = new System.Drawing.Size(221, 15);
		this.SubmissionDateLabel.TabIndex = 18;
		this.SubmissionDateLabel.Text = "Submission Date:";
		this.SubmissionDateLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
		// 
		// FilingIdLabel
		// 
		this.FilingIdLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
		this.FilingIdLabel.Location = new System.Drawing.Point( 14, 138 );
		this.FilingIdLabel.Name = "lblFilingId";
		this.FilingIdLabel.Size = new System.Drawing.Size(231, 18);
		this.FilingIdLabel.TabIndex = 19;
		this.FilingIdLabel.Text = "ACH ID:";
		this.FilingIdLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
		// 
		// EnrollmentForm
		// 
		this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
		this.ClientSize = new System.Drawing.Size( 634, 423 );
		this.Controls.Add( this.DetailsGroup );
		this.Name = "SalesTaxAch";
		this.Controls.SetChildIndex( this.DetailsGroup, 0 );
		this.DetailsGroup.ResumeLayout(false);
		this.ResumeLayout(false);
	}
}
