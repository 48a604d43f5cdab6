using System;
using System.Drawing;
using System.Windows.Forms;

internal class MessageDialog : System.Windows.Forms.Form
{
	public MessageDialog(EfpTransactionWorkflow workflow)
	{
		InitializeComponent();
		
		textBox1.Text = workflow.GetErrorMessage();
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing)
		{
			if (component != null)
			{
				component.Dispose();
			}
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		int NUM = 4;
		
		textBox1 = new System.Windows.Forms.RichTextBox();
		closeButton = new System.Windows.Forms.Button();
		SuspendLayout();
		
		//initialize textbox
		textBox1.BackColor = System.Drawing.Color.FromArgb(232, 237, 240);
		textBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
		textBox1.Font = new System.Drawing.Font(Module.a("", NUM), 8.25f, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, Convert.ToByte(0));
		textBox1.Location = new System.Drawing.Point(8, 16);
		textBox1.Name = Module.a("", NUM);
		textBox1.ReadOnly = true;
		textBox1.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Vertical;
		textBox1.Size = new System.Drawing.Size(488, 168);
		textBox1.TabIndex = 3;
		textBox1.Text = "";
		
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
		Controls.Add(textBox1);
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

    private System.Windows.Forms.RichTextBox textBox1;
	
    private System.Windows.Forms.Button closeButton;
	
    private System.ComponentModel.Container component;
}
