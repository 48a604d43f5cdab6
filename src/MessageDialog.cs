/*
 * A fixed, always-on-top dialog shows the workflow's error message in a read-only rich text box.
 * The close button is also the AcceptButton, so pressing Enter closes the dialog.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

internal class MessageDialog : System.Windows.Forms.Form
{
	public MessageDialog(EfpTransactionWorkflow workflow)
	{
		InitializeComponent();
		
		// Set after InitializeComponent, because that method clears the text.
		messageBox.Text = workflow.GetErrorMessage();
	}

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

	private void InitializeComponent()
	{
		int NUM = 4;
		
		messageBox = new System.Windows.Forms.RichTextBox();
		closeButton = new System.Windows.Forms.Button();
		SuspendLayout();
		
		//initialize textbox
		messageBox.BackColor = System.Drawing.Color.FromArgb(232, 237, 240);
		messageBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
		messageBox.Font = new System.Drawing.Font(Module.a("", NUM), 8.25f, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, Convert.ToByte(0));
		messageBox.Location = new System.Drawing.Point(8, 16);
		messageBox.Name = Module.a("", NUM);
		messageBox.ReadOnly = true;
		messageBox.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Vertical;
		messageBox.Size = new System.Drawing.Size(488, 168);
		messageBox.TabIndex = 3;
		messageBox.Text = "";
		
		//initialize button
		closeButton.Location = new System.Drawing.Point(424, 192);
		closeButton.Name = Module.a("", NUM);
		closeButton.TabIndex = 4;
		closeButton.Text = Module.a("", NUM);
		closeButton.Click += new System.EventHandler(OnCloseButtonClick);

		//initialize form.
		AcceptButton = closeButton;
		AutoScaleBaseSize = new System.Drawing.Size(5, 13);
		BackColor = System.Drawing.Color.FromArgb(232, 237, 240);
		ClientSize = new System.Drawing.Size(506, 223);
		ControlBox = false;
		Controls.Add(closeButton);
		Controls.Add(messageBox);
		FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
		MaximizeBox = false;
		MinimizeBox = false;
		Name = Module.a("", NUM);
		ShowInTaskbar = false;
		StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
		Text = Module.a("", NUM);
		TopMost = true;

		//resume
		ResumeLayout(false);
	}
	
	private void OnCloseButtonClick(object sender, System.EventArgs e)
	{
		//close
		Close();
	}

    private System.Windows.Forms.RichTextBox messageBox;
	
    private System.Windows.Forms.Button closeButton;
	
    private System.ComponentModel.Container components;
}
