/*
 * Shows a finished transaction's receipt in three steps. Initialize copies the workflow's response
 * message into the details label and calls LoadFilingData, Process calls SetFormTitle, and
 * Complete calls AdjustLayout. Subclasses fill in content through those empty virtual hooks, in
 * that order.
 */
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
	internal Label detailsLabel;
	internal Panel detailsPanel;
	internal Button printButton;
	internal Button closeButton;
	internal Panel beginPanel;
	internal Panel titlePanel;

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
		// mContext.TransactionResponse must be set before Initialize runs, because its message is
		// read here.
		detailsLabel.Text = mContext.TransactionResponse.Message;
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
		// Pages are drawn only by the PrintPage hook, so with the base hook nothing is drawn.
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
		this.detailsLabel = new Label();
		this.detailsPanel = new Panel();
		this.printButton = new Button();
		this.closeButton = new Button();
		this.beginPanel = new Panel();
		this.titlePanel = new Panel();

		this.detailsLabel.Location = new Point(8, 8);
		this.detailsLabel.Size = new Size(598, 44);
		this.detailsLabel.Name = "detailsLabel";
		this.detailsPanel.BorderStyle = BorderStyle.Fixed3D;
		this.detailsPanel.Controls.Add(this.detailsLabel);
		this.detailsPanel.Location = new Point(10, 240);
		this.detailsPanel.Size = new Size(614, 60);
		this.detailsPanel.Name = "detailsPanel";

		this.btnBegin.Location = new Point(0, 0);
		this.btnBegin.Size = new Size(160, 23);
		this.btnBegin.Name = "btnBegin";
		this.btnBegin.Text = "Done";
		this.btnBegin.Click += new EventHandler(OnCloseClick);
		this.beginPanel.Controls.Add(this.btnBegin);
		this.beginPanel.Location = new Point(10, 312);
		this.beginPanel.Size = new Size(160, 23);
		this.beginPanel.Name = "beginPanel";

		this.printButton.Location = new Point(464, 312);
		this.printButton.Size = new Size(75, 23);
		this.printButton.Name = "printButton";
		this.printButton.Text = "Print";
		this.printButton.Click += new EventHandler(OnPrintClick);

		this.closeButton.DialogResult = DialogResult.OK;
		this.closeButton.Location = new Point(549, 312);
		this.closeButton.Size = new Size(75, 23);
		this.closeButton.Name = "closeButton";
		this.closeButton.Text = "Close";

		this.formTitle.Location = new Point(0, 0);
		this.formTitle.Size = new Size(614, 20);
		this.formTitle.Name = "formTitle";
		this.titlePanel.Controls.Add(this.formTitle);
		this.titlePanel.Location = new Point(10, 347);
		this.titlePanel.Size = new Size(614, 20);
		this.titlePanel.Name = "titlePanel";

		this.AcceptButton = this.closeButton;
		this.CancelButton = this.closeButton;
		this.BackColor = Color.FromArgb(232, 237, 240);
		this.ClientSize = new Size(634, 380);
		this.Controls.Add(this.detailsPanel);
		this.Controls.Add(this.beginPanel);
		this.Controls.Add(this.printButton);
		this.Controls.Add(this.closeButton);
		this.Controls.Add(this.titlePanel);
		this.FormBorderStyle = FormBorderStyle.FixedDialog;
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.ShowInTaskbar = false;
		this.StartPosition = FormStartPosition.CenterScreen;
	}
}
