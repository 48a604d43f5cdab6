using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

/// <summary>
/// The receipt shown after a transaction: the subclass's details at the top, the response's
/// message below them, then the Print and Close buttons and the title.
/// </summary>
internal class BaseForm : Form
{
	internal EfpTransactionWorkflow mContext;
	internal System.ComponentModel.IContainer components;

	internal Label formTitle;
	internal Button btnBegin;
	internal Label nflDetailsLabel;
	internal Panel pnlDetails;
	internal Button pnlButton;
	internal Button pnlButton1;
	internal Panel pnl;
	internal Panel pnlNeeded;

	public BaseForm(EfpTransactionWorkflow context)
	{
		mContext = context;
		InitializeComponent();
	}

	public virtual void LoadFilingData()
	{
	}

	public virtual void SetFormTitle()
	{
	}

	public virtual void PrintPage(object sender, PrintPageEventArgs e)
	{
	}

	public virtual void AdjustLayout()
	{
	}

	public void Initialize()
	{
		nflDetailsLabel.Text = mContext.TransactionResponse.Message;
		LoadFilingData();
	}

	public void Process()
	{
		SetFormTitle();
	}

	public void Complete()
	{
		AdjustLayout();
	}

	private void OnPrintClick(object sender, EventArgs e)
	{
		PrintDocument document = new PrintDocument();
		document.PrintPage += new PrintPageEventHandler(PrintPage);
		PrintDialog dialog = new PrintDialog();
		dialog.Document = document;
		if (dialog.ShowDialog(this) == DialogResult.OK)
		{
			document.Print();
		}
	}

	private void OnCloseClick(object sender, EventArgs e)
	{
		Close();
	}

	private void InitializeComponent()
	{
		this.formTitle = new Label();
		this.btnBegin = new Button();
		this.nflDetailsLabel = new Label();
		this.pnlDetails = new Panel();
		this.pnlButton = new Button();
		this.pnlButton1 = new Button();
		this.pnl = new Panel();
		this.pnlNeeded = new Panel();

		this.nflDetailsLabel.Location = new Point(8, 8);
		this.nflDetailsLabel.Size = new Size(598, 44);
		this.nflDetailsLabel.Name = "nflDetailsLabel";
		this.pnlDetails.BorderStyle = BorderStyle.Fixed3D;
		this.pnlDetails.Controls.Add(this.nflDetailsLabel);
		this.pnlDetails.Location = new Point(10, 240);
		this.pnlDetails.Size = new Size(614, 60);
		this.pnlDetails.Name = "pnlDetails";

		this.btnBegin.Location = new Point(0, 0);
		this.btnBegin.Size = new Size(160, 23);
		this.btnBegin.Name = "btnBegin";
		this.btnBegin.Text = "Done";
		this.btnBegin.Click += new EventHandler(OnCloseClick);
		this.pnl.Controls.Add(this.btnBegin);
		this.pnl.Location = new Point(10, 312);
		this.pnl.Size = new Size(160, 23);
		this.pnl.Name = "pnl";

		this.pnlButton.Location = new Point(464, 312);
		this.pnlButton.Size = new Size(75, 23);
		this.pnlButton.Name = "pnlButton";
		this.pnlButton.Text = "Print";
		this.pnlButton.Click += new EventHandler(OnPrintClick);

		this.pnlButton1.DialogResult = DialogResult.OK;
		this.pnlButton1.Location = new Point(549, 312);
		this.pnlButton1.Size = new Size(75, 23);
		this.pnlButton1.Name = "pnlButton1";
		this.pnlButton1.Text = "Close";

		this.formTitle.Location = new Point(0, 0);
		this.formTitle.Size = new Size(614, 20);
		this.formTitle.Name = "formTitle";
		this.pnlNeeded.Controls.Add(this.formTitle);
		this.pnlNeeded.Location = new Point(10, 347);
		this.pnlNeeded.Size = new Size(614, 20);
		this.pnlNeeded.Name = "pnlNeeded";

		this.AcceptButton = this.pnlButton1;
		this.CancelButton = this.pnlButton1;
		this.BackColor = Color.FromArgb(232, 237, 240);
		this.ClientSize = new Size(634, 380);
		this.Controls.Add(this.pnlDetails);
		this.Controls.Add(this.pnl);
		this.Controls.Add(this.pnlButton);
		this.Controls.Add(this.pnlButton1);
		this.Controls.Add(this.pnlNeeded);
		this.FormBorderStyle = FormBorderStyle.FixedDialog;
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.ShowInTaskbar = false;
		this.StartPosition = FormStartPosition.CenterScreen;
	}
}
