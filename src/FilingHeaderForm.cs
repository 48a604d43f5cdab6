/*
 * Builds eight unfilled labels: name, ID, status and date captions, each with an empty value label
 * beside it. The constructor then places them inside HeaderGroup, which comes from the
 * CredentialsForm base.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

internal class FilingHeaderForm : CredentialsForm
{
	internal System.Windows.Forms.Label NameLabel;
	internal System.Windows.Forms.Label NameValue;
	internal System.Windows.Forms.Label IdLabel;
	internal System.Windows.Forms.Label IdValue;
	internal System.Windows.Forms.Label DateValue;
	internal System.Windows.Forms.Label DateLabel;
	internal System.Windows.Forms.Label StatusValue;
	internal System.Windows.Forms.Label StatusLabel;
	private System.ComponentModel.Container components;

	public FilingHeaderForm( EfpTransactionWorkflow context ) : base( context )
	{
		InitializeComponent();
		// InitializeComponent never adds these labels to the form's own Controls, so they appear
		// only through HeaderGroup. Their Locations are therefore offsets inside that group, and
		// the value labels stay empty until other code fills them.
		HeaderGroup.Controls.Add( NameLabel );
		HeaderGroup.Controls.Add( NameValue );
		HeaderGroup.Controls.Add( IdLabel );
		HeaderGroup.Controls.Add( IdValue );
		HeaderGroup.Controls.Add( StatusLabel );
		HeaderGroup.Controls.Add( StatusValue );
		HeaderGroup.Controls.Add( DateLabel );
		HeaderGroup.Controls.Add( DateValue );
	}

	protected override void Dispose( bool disposing )
	{
		if( disposing && components != null )
		{
			components.Dispose();
		}
		base.Dispose( disposing );
	}

	private void InitializeComponent()
	{
		this.NameLabel = new System.Windows.Forms.Label();
		this.NameValue = new System.Windows.Forms.Label();
		this.IdLabel = new System.Windows.Forms.Label();
		this.IdValue = new System.Windows.Forms.Label();
		this.DateValue = new System.Windows.Forms.Label();
		this.DateLabel = new System.Windows.Forms.Label();
		this.StatusValue = new System.Windows.Forms.Label();
		this.StatusLabel = new System.Windows.Forms.Label();
		// 
		// NameLabel
		// 
		this.NameLabel.Location = new System.Drawing.Point( 16, 24 );
		this.NameLabel.Name = "NameLabel";
		this.NameLabel.Size = new System.Drawing.Size( 72, 16 );
		this.NameLabel.TabIndex = 0;
		this.NameLabel.Text = "Name:";
		this.NameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
		// 
		// NameValue
		// 
		this.NameValue.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (Byte)( 0 ) ) );
		this.NameValue.Location = new System.Drawing.Point( 96, 24 );
		this.NameValue.Name = "NameValue";
		this.NameValue.Size = new System.Drawing.Size( 224, 16 );
		this.NameValue.TabIndex = 1;
		this.NameValue.Text = "";
		this.NameValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// IdLabel
		// 
		this.IdLabel.Location = new System.Drawing.Point( 16, 48 );
		this.IdLabel.Name = "IdLabel";
		this.IdLabel.Size = new System.Drawing.Size( 72, 16 );
		this.IdLabel.TabIndex = 2;
		this.IdLabel.Text = "ID:";
		this.IdLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
		// 
		// IdValue
		// 
		this.IdValue.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (Byte)( 0 ) ) );
		this.IdValue.Location = new System.Drawing.Point( 96, 48 );
		this.IdValue.Name = "IdValue";
		this.IdValue.Size = new System.Drawing.Size( 224, 16 );
		this.IdValue.TabIndex = 3;
		this.IdValue.Text = "";
		this.IdValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// DateValue
		// 
		this.DateValue.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (Byte)( 0 ) ) );
		this.DateValue.Location = new System.Drawing.Point( 440, 48 );
		this.DateValue.Name = "DateValue";
		this.DateValue.Size = new System.Drawing.Size( 224, 16 );
		this.DateValue.TabIndex = 7;
		this.DateValue.Text = "";
		this.DateValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// DateLabel
		// 
		this.DateLabel.Location = new System.Drawing.Point( 360, 48 );
		this.DateLabel.Name = "DateLabel";
		this.DateLabel.Size = new System.Drawing.Size( 72, 16 );
		this.DateLabel.TabIndex = 6;
		this.DateLabel.Text = "Date:";
		this.DateLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
		// 
		// StatusValue
		// 
		this.StatusValue.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (Byte)( 0 ) ) );
		this.StatusValue.Location = new System.Drawing.Point( 440, 24 );
		this.StatusValue.Name = "StatusValue";
		this.StatusValue.Size = new System.Drawing.Size( 224, 16 );
		this.StatusValue.TabIndex = 5;
		this.StatusValue.Text = "";
		this.StatusValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// StatusLabel
		// 
		this.StatusLabel.Location = new System.Drawing.Point( 336, 24 );
		this.StatusLabel.Name = "StatusLabel";
		this.StatusLabel.Size = new System.Drawing.Size( 96, 16 );
		this.StatusLabel.TabIndex = 4;
		this.StatusLabel.Text = "Status:";
		this.StatusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
		// 
		// FilingHeaderForm
		// 
		this.AutoScaleBaseSize = new System.Drawing.Size( 5, 14 );
		this.ClientSize = new System.Drawing.Size( 706, 451 );
		this.Name = "FilingHeaderForm";
		this.Text = "FilingHeaderForm";
	}
}
