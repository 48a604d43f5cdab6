using System;
using System.Drawing;
using System.Windows.Forms;
using Intuit.Payroll.ServiceGateway.Api;

/// <summary>
/// Progress bar screen for showing gateway tranasaction progress
/// </summary>
internal class ProgressForm : System.Windows.Forms.Form
{
	private System.Windows.Forms.ProgressBar progressBar;
	private System.Windows.Forms.Label lblTitle;
	private System.ComponentModel.Container components = null;

	public ProgressForm()
	{
		InitializeComponent();

		// Gateway progress delegate
		if ( null == ActiveForm )
			this.TopLevel = true;
		else
		{
			Owner = ActiveForm;
			Owner.Enabled = false;
		}
		EFPEventMediator.GetInstance().GatewayProgress += new GatewayProgressEvent( this.NotificationHandler );
	}

	/// <summary> Clean up any resources being used. </summary>
	protected override void Dispose( bool disposing )
	{
		if ( disposing )
			if ( components != null ) components.Dispose();

		base.Dispose( disposing );
	}

	#region Windows Form Designer generated code

	private void InitializeComponent()
	{
		this.progressBar = new System.Windows.Forms.ProgressBar();
		this.lblTitle = new System.Windows.Forms.Label();
		this.SuspendLayout();

		//
		// progressBar
		//
		this.progressBar.Location = new System.Drawing.Point( 85, 59 );
		this.progressBar.Name = "progressBar";
		this.progressBar.Size = new System.Drawing.Size(240, 24);
		this.progressBar.TabIndex = 0;

		//
		// lblTitle
		//
		this.lblTitle.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
		this.lblTitle.Location = new System.Drawing.Point( 9, 19 );
		this.lblTitle.Name = "lblTitle";
		this.lblTitle.Size = new System.Drawing.Size(392, 24);
		this.lblTitle.TabIndex = 2;
		this.lblTitle.Text = "Your request is being processed. Please wait...";
		this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

		//
		// ProgressForm
		//
		this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
		this.BackColor = System.Drawing.Color.FromArgb( ((System.Byte)(232)), ((System.Byte)(237)), ((System.Byte)(240)) );
		this.ClientSize = new System.Drawing.Size(410, 102);
		this.ControlBox = false;
		this.Controls.Add(this.lblTitle);
		this.Controls.Add(this.progressBar);
		this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.Name = "ProgressForm";
		this.ShowInTaskbar = false;
		this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
		this.Closed += new System.EventHandler( ProgressForm_Closed );
		this.ResumeLayout(false);
	}
	#endregion

	#region Gateway progress delegate handlers
	/// <summary> Re-enables the owner and unhooks the progress event on close. </summary>
	private void ProgressForm_Closed( object sender, EventArgs e)
	{
		if ( null != this.Owner )
		{
			this.Owner.Enabled = true;
			this.Owner.Activate();
			this.Owner.RemoveOwnedForm( this );
		}

		// Unhook the events
		EFPEventMediator.GetInstance().GatewayProgress -= new GatewayProgressEvent( this.NotificationHandler );
	}

	/// <summary> Decouples the notification handler from eventhandler </summary>
	private void NotificationHandler( EFPProgressEventArgs e )
	{
		this.NotificationHandler( e.Complete, e.PercentComplete, e.Message );
	}

	// Define a delegate type
	private delegate void UpdateProgressHandler( bool complete, int progress, string message );
	
	/// <summary> Gateway notification handler for progress updates </summary>
	/// <param name="complete"> TRUE if transaction is complete </param>
	/// <param name="progress"> Percentage complete </param>
	/// <param name="message"> Progress message </param>
	private void NotificationHandler( bool complete, int progress, string message )
	{
		if ( this.progressBar.InvokeRequired )
		{
			this.progressBar.Invoke( 
					new UpdateProgressHandler( this.NotificationHandler ), 
					new object[] {complete, progress, message} );
		}
		else
		{
			this.progressBar.Value = progress;
			this.Update();
			if ( complete ) 
			{
				Close();
			}
		}
	}
	#endregion
}
