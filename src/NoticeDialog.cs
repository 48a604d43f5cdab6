/*
 * Shows a fixed-size notice with a problem line and a solution line taken from one name-value
 * pair, along with an image, an OK button and a help link. The constructor builds the controls
 * through InitializeComponent and only then fills the two read-only text boxes, prefixing the
 * pair's name and value with resource prefixes. OK, which is also the accept button, closes the
 * form. The link opens an HTML help topic whose caption and topic keys come from resources.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using Intuit.Payroll.ServiceGateway.Util;

internal class NoticeDialog : System.Windows.Forms.Form
{
	private System.Windows.Forms.Button okButton;
	private System.Windows.Forms.PictureBox dialogImage;
	private System.Windows.Forms.RichTextBox reasonText;
	private System.Windows.Forms.RichTextBox reasonCode;
	private System.Windows.Forms.LinkLabel moreInfo;
	/// <summary>
	/// Required designer variable.
	/// </summary>
	private System.ComponentModel.Container components = null;

	#region NoticeDialog
	public NoticeDialog (NameValuePair pair)
	{
		//
		// Required for Windows Form Designer support
		//
		InitializeComponent();

		// This must follow InitializeComponent, which creates both text boxes and sets their Text
		// to empty.
		reasonCode.Text	= ResIDs.PROBLEM_PREFIX + pair.Name;
		reasonText.Text = ResIDs.SOLUTION_PREFIX + pair.Value;
	}
	#endregion NoticeDialog

	#region Dispose
	/// <summary>
	/// Clean up any resources being used.
	/// </summary>
	protected override void Dispose (bool disposing)
	{
		// The components container is disposed only on an explicit Dispose, not from the
		// finalizer, while base.Dispose takes care of the child controls.
		if (disposing)
		{
			if (components != null)
			{
				components.Dispose();
			}
		}
		base.Dispose(disposing);
	}

	#endregion Dispose

	#region InitializeComponent
	/// <summary>
	/// Required method for Designer support - do not modify
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent()
	{
		ResourceManager resources = new ResourceManager(typeof (NoticeDialog));
		this.okButton = new System.Windows.Forms.Button();
		this.dialogImage = new System.Windows.Forms.PictureBox();
		this.reasonCode = new System.Windows.Forms.RichTextBox();
		this.reasonText = new System.Windows.Forms.RichTextBox();
		this.moreInfo = new System.Windows.Forms.LinkLabel();
		this.SuspendLayout();
		//
		// okButton
		//
		this.okButton.Location = new System.Drawing.Point(456, 188);
		this.okButton.Name = "okButton";
		this.okButton.TabIndex = 0;
		this.okButton.Text = "OK";
		this.okButton.Click += new System.EventHandler (this.okButton_Click);
		//
		// dialogImage
		//
		this.dialogImage.Image = ((System.Drawing.Image) (resources.GetObject ("dialogImage.Image")));
		this.dialogImage.Location = new System.Drawing.Point(16, 16);
		this.dialogImage.Name = "dialogImage";
		this.dialogImage.Size = new System.Drawing.Size(40, 40);
		this.dialogImage.TabIndex = 1;
		this.dialogImage.TabStop = false;
		//
		// reasonCode
		//
		this.reasonCode.BackColor = System.Drawing.Color.FromArgb(((byte) (232)), ((byte) (237)), ((byte) (240)));
		this.reasonCode.BorderStyle = System.Windows.Forms.BorderStyle.None;
		this.reasonCode.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
		this.reasonCode.Location = new System.Drawing.Point(64, 16);
		this.reasonCode.Name = "reasonCode";
		this.reasonCode.ReadOnly = true;
		this.reasonCode.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Vertical;
		this.reasonCode.Size = new System.Drawing.Size(472, 48);
		this.reasonCode.TabIndex = 2;
		this.reasonCode.Text = "";
		//
		// reasonText
		//
		this.reasonText.BackColor = System.Drawing.Color.FromArgb(((byte) (232)), ((byte) (237)), ((byte) (240)));
		this.reasonText.BorderStyle = System.Windows.Forms.BorderStyle.None;
		this.reasonText.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
		this.reasonText.Location = new System.Drawing.Point(64, 72);
		this.reasonText.Name = "reasonText";
		this.reasonText.ReadOnly = true;
		this.reasonText.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Vertical;
		this.reasonText.Size = new System.Drawing.Size(472, 104);
		this.reasonText.TabIndex = 3;
		this.reasonText.Text = "";
		//
		// moreInfo
		//
		this.moreInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
		this.moreInfo.Location = new System.Drawing.Point(8, 192);
		this.moreInfo.Name = "moreInfo";
		this.moreInfo.Size = new System.Drawing.Size(136, 16);
		this.moreInfo.TabIndex = 4;
		this.moreInfo.TabStop = true;
		this.moreInfo.Text = "4";
		this.moreInfo.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler (this.moreInfo_LinkClicked);
		//
		// NoticeDialog
		//
		this.AcceptButton = this.okButton;
		this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
		this.BackColor = System.Drawing.Color.FromArgb(((byte) (232)), ((byte) (237)), ((byte) (240)));
		this.ClientSize = new System.Drawing.Size(546, 221);
		this.ControlBox = false;
		this.Controls.Add(this.moreInfo);
		this.Controls.Add(this.reasonText);
		this.Controls.Add(this.reasonCode);
		this.Controls.Add(this.dialogImage);
		this.Controls.Add(this.okButton);
		this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.Name = "ProcessPayScheduleFiledDialog";
		this.ShowInTaskbar = false;
		this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
		this.Text = "660";
		this.ResumeLayout(false);
	}

	#endregion InitializeComponent
	#region okButton_Click
	private void okButton_Click (object sender, System.EventArgs e)
	{
		Close();
	}

	#endregion okButton_Click
	#region moreInfo_LinkClicked

	private void moreInfo_LinkClicked (object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
	{
		// The cast relies on this handler being attached only to a LinkLabel, as
		// InitializeComponent does for moreInfo. The link is passed to ShowHelp along with this
		// form.
		LinkLabel link = (LinkLabel) sender;

		HtmlHelpApi.ShowHelp (this,
			link,
			ResourceHelper.GetString(ResIDs.HELP_CAPTION_KEY),
			ResourceHelper.GetString(ResIDs.HELP_TOPIC_KEY),
			ResultStatus.Timeout);
	}

	#endregion moreInfo_LinkClicked
}
