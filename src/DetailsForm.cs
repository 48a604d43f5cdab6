/*
 * Lays out a form over the workflow base form: two rows of caption and value labels, plus a
 * read-only notice box inside a panel. The constructor calls InitializeComponent first because the
 * controls it then adds to HeaderGroup are only created there.
 */
using System.ComponentModel;
using System.Drawing;

internal class DetailsForm : CredentialsForm
{
    internal System.Windows.Forms.Label LeftLabelTop;
    internal System.Windows.Forms.Label LeftLabelBottom;
    internal System.Windows.Forms.Label ValueLabelTop;
    internal System.Windows.Forms.Label ValueLabelBottom;
    internal System.Windows.Forms.Label RightValueLabelTop;
    internal System.Windows.Forms.Label MiddleLabelBottom;
    internal System.Windows.Forms.Label MiddleLabelTop;
    internal System.Windows.Forms.Label RightValueLabelBottom;
    internal System.Windows.Forms.Panel InfoPanel;
    internal System.Windows.Forms.TextBox InfoBox;

    public DetailsForm(EfpTransactionWorkflow workflow) : base(workflow)
    {
        InitializeComponent();
        HeaderGroup.Controls.Add(LeftLabelTop);
        HeaderGroup.Controls.Add(this.LeftLabelBottom);
        HeaderGroup.Controls.Add(this.ValueLabelTop);
        HeaderGroup.Controls.Add(ValueLabelBottom);
        HeaderGroup.Controls.Add(this.MiddleLabelTop);
        HeaderGroup.Controls.Add(this.MiddleLabelBottom);
        HeaderGroup.Controls.Add(RightValueLabelTop);
        HeaderGroup.Controls.Add(RightValueLabelBottom);
        HeaderGroup.Controls.Add(InfoPanel);
    }

    private void InitializeComponent()
    {
        int key = 16;
        LeftLabelTop = new System.Windows.Forms.Label();
        this.LeftLabelBottom = new System.Windows.Forms.Label();
        this.ValueLabelTop = new System.Windows.Forms.Label();
        ValueLabelBottom = new System.Windows.Forms.Label();
        RightValueLabelBottom = new System.Windows.Forms.Label();
        RightValueLabelTop = new System.Windows.Forms.Label();
        this.MiddleLabelBottom = new System.Windows.Forms.Label();
        this.MiddleLabelTop = new System.Windows.Forms.Label();
        InfoBox = new System.Windows.Forms.TextBox();
        InfoPanel = new System.Windows.Forms.Panel();
        InfoPanel.SuspendLayout();
        // 
        // LeftLabelTop
        // 
        LeftLabelTop.Location = new System.Drawing.Point(16, 56);
        LeftLabelTop.Name = Module.a("511", key);
        LeftLabelTop.Size = new System.Drawing.Size(100, 16);
        LeftLabelTop.TabIndex = 0;
        LeftLabelTop.Text = Module.a("     Backup Directory:", key);
        LeftLabelTop.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        // 
        // LeftLabelBottom
        // 
        this.LeftLabelBottom.Location = new System.Drawing.Point(16, 80);
        this.LeftLabelBottom.Name = Module.a("535", key);
        this.LeftLabelBottom.Size = new System.Drawing.Size(100, 16);
        this.LeftLabelBottom.TabIndex = 1;
        this.LeftLabelBottom.Text = Module.a("Last Backup File:   ", key);
        this.LeftLabelBottom.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        // 
        // ValueLabelTop
        // 
        this.ValueLabelTop.Font = new System.Drawing.Font(Module.a("552", key), 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.ValueLabelTop.Location = new System.Drawing.Point(128, 56);
        this.ValueLabelTop.Name = Module.a("568", key);
        this.ValueLabelTop.Size = new System.Drawing.Size(144, 16);
        this.ValueLabelTop.TabIndex = 2;
        this.ValueLabelTop.Text = Module.a("          Backups", key);
        this.ValueLabelTop.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // ValueLabelBottom
        // 
        ValueLabelBottom.Font = new System.Drawing.Font(Module.a("591", key), 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        ValueLabelBottom.Location = new System.Drawing.Point(128, 80);
        ValueLabelBottom.Name = Module.a("607", key);
        ValueLabelBottom.Size = new System.Drawing.Size(144, 16);
        ValueLabelBottom.TabIndex = 3;
        ValueLabelBottom.Text = Module.a("   data_backup.zip", key);
        ValueLabelBottom.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // RightValueLabelBottom
        // 
        RightValueLabelBottom.Font = new System.Drawing.Font(Module.a("630", key), 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        RightValueLabelBottom.Location = new System.Drawing.Point(448, 80);
        RightValueLabelBottom.Name = Module.a("646", key);
        RightValueLabelBottom.Size = new System.Drawing.Size(144, 16);
        RightValueLabelBottom.TabIndex = 7;
        RightValueLabelBottom.Text = Module.a("            Yes", key);
        RightValueLabelBottom.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // RightValueLabelTop
        // 
        RightValueLabelTop.Font = new System.Drawing.Font(Module.a("665", key), 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        RightValueLabelTop.Location = new System.Drawing.Point(448, 56);
        RightValueLabelTop.Name = Module.a("681", key);
        RightValueLabelTop.Size = new System.Drawing.Size(224, 16);
        RightValueLabelTop.TabIndex = 6;
        RightValueLabelTop.Text = Module.a("       03/18/2009 04:38:09 PM", key);
        RightValueLabelTop.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // MiddleLabelBottom
        // 
        this.MiddleLabelBottom.Location = new System.Drawing.Point(336, 80);
        this.MiddleLabelBottom.Name = Module.a("716", key);
        this.MiddleLabelBottom.Size = new System.Drawing.Size(100, 16);
        this.MiddleLabelBottom.TabIndex = 5;
        this.MiddleLabelBottom.Text = Module.a("Backup Required:   ", key);
        this.MiddleLabelBottom.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        // 
        // MiddleLabelTop
        // 
        this.MiddleLabelTop.Location = new System.Drawing.Point(336, 56);
        this.MiddleLabelTop.Name = Module.a("747", key);
        this.MiddleLabelTop.Size = new System.Drawing.Size(100, 16);
        this.MiddleLabelTop.TabIndex = 4;
        this.MiddleLabelTop.Text = Module.a("Backup Created On:  ", key);
        this.MiddleLabelTop.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        // 
        // InfoBox
        // 
        InfoBox.BackColor = System.Drawing.SystemColors.Info;
        InfoBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
        InfoBox.ForeColor = System.Drawing.SystemColors.WindowText;
        InfoBox.Location = new System.Drawing.Point(8, 8);
        InfoBox.Name = Module.a("777", key);
        InfoBox.ReadOnly = true;
        InfoBox.Size = new System.Drawing.Size(624, 14);
        InfoBox.TabIndex = 8;
        InfoBox.Text = Module.a("Please Backup Immediately To Prevent Loss Of Data (Backup Is Required Every 12 Hours.)", key);
        // 
        // InfoPanel
        // 
        InfoPanel.BackColor = System.Drawing.SystemColors.Info;
        InfoPanel.Controls.Add(InfoBox);
        InfoPanel.Location = new System.Drawing.Point(24, 16);
        InfoPanel.Name = Module.a("813", key);
        InfoPanel.Size = new System.Drawing.Size(640, 32);
        InfoPanel.TabIndex = 0;

        // 
        // DetailsForm
        // 
        AutoScaleBaseSize = new System.Drawing.Size(5, 14);
        ClientSize = new System.Drawing.Size(706, 408);
        this.Name = Module.a("880", key);
        this.Text = Module.a("888", key);
        InfoPanel.ResumeLayout(false);
    }
}
