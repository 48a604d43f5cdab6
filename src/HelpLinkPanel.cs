/*
 * Turns the shared filing header form into a compact help dialog. Prepare hides the header group
 * and narrows the form. Initialize lets LoginPanel build the fields, then appends a clickable help
 * link and hides certain help links. Process rearranges the title and buttons after the base
 * layout. The nested handler opens a link's target when it is clicked.
 */
using System.Drawing;
using System.Windows.Forms;
using Intuit.Payroll.ServiceGateway.Util;

internal class HelpLinkPanel : LoginPanel
{
    private FilingHeaderForm headerForm;

    internal HelpLinkPanel(EfpTransactionWorkflow workflow) : base(workflow)
    {
        headerForm = new FilingHeaderForm(workflow);
        form = headerForm;
    }

    public override void Prepare()
    {
        FilingHeaderForm dialog = headerForm;
        dialog.Text = ResourceHelper.GetString("HELP_PANEL_TITLE");
        dialog.HeaderGroup.Visible = false;
        dialog.FieldsGroup.Location = new Point(dialog.HeaderGroup.Location.X, dialog.HeaderGroup.Location.Y);
        // Every width and right-hand button position drops by the same 80 pixels, so the buttons
        // stay aligned to the narrower form's right edge.
        int shrink = 80;
        dialog.Width -= shrink;
        dialog.FieldsGroup.Width -= shrink;
        dialog.HelpLinkLabel.Width -= shrink;
        dialog.ButtonPanel.Width -= shrink;
        dialog.OkButton.Left -= shrink;
        dialog.CancelBtn.Left -= shrink;
    }

    public override void Initialize()
    {
        LinkClickHandler handler = new LinkClickHandler();
        // base.Initialize runs first so the fields and their help links exist before the widths
        // and the hiding below act on them.
        base.Initialize();
        handler.OwnerForm = headerForm;
        handler.OwnerForm.HelpLinkLabel.Width = handler.OwnerForm.FieldsGroup.Width - 20;
        handler.OwnerForm.HeaderLabel.Width = handler.OwnerForm.FieldsGroup.Width - 20;

        LinkLabel helpLink = (LinkLabel)handler.OwnerForm.HelpLinkLabel;
        HelpItem helpItem = ResourceHelper.GetHelpItem("HELP_LINK_ITEM");
        int linkLength = helpItem.value.Length;
        helpLink.Text += ResourceHelper.GetString("HELP_LINK_SEPARATOR");
        // The link range starts right after the separator and spans only the appended item text.
        // For example, if the label holds 20 characters once the separator is added, the link
        // starts at 20 and is as long as the item's value.
        int linkStart = helpLink.Text.Length;
        helpLink.Text += helpItem.value;
        helpLink.Links.Add(linkStart, linkLength);
        // The target is stored on the first link, which the handler reads back when the label is
        // clicked.
        helpLink.Links[0].LinkData = helpItem.helplink;
        helpLink.LinkClicked += handler.OnLinkClicked;

        handler.OwnerForm.FieldsGroup.Text = string.Empty;
        foreach (Control control in handler.OwnerForm.FieldsGroup.Controls)
        {
            // The exact type test skips LinkLabel subclasses as well as other controls.
            if (control.GetType() != typeof(LinkLabel))
            {
                continue;
            }

            LinkLabel link = control as LinkLabel;
            // Any LinkLabel whose text equals one of three named help items is hidden, and the
            // items are looked up again for every link.
            HelpItem firstHidden = ResourceHelper.GetHelpItem("HIDDEN_HELP_ITEM_1");
            if (link.Text.Equals(firstHidden.value))
            {
                link.Visible = false;
            }

            HelpItem secondHidden = ResourceHelper.GetHelpItem("HIDDEN_HELP_ITEM_2");
            if (link.Text.Equals(secondHidden.value))
            {
                link.Visible = false;
            }

            HelpItem thirdHidden = ResourceHelper.GetHelpItem("HIDDEN_HELP_ITEM_3");
            if (link.Text.Equals(thirdHidden.value))
            {
                link.Visible = false;
            }
        }
    }

    public override void Process()
    {
        base.Process();
        FilingHeaderForm dialog = headerForm;
        dialog.Divider.Visible = false;
        dialog.TitleLabel.Top = 0;
        // This runs after the base layout, so these positions replace it. The title goes to the
        // top, the buttons 4 pixels under it, the panel ends 8 pixels under the buttons, and the
        // form height becomes the panel bottom plus the frame and caption height.
        dialog.TitleLabel.Width = dialog.FieldsGroup.Width - 20;
        dialog.TitleLabel.Height = 16;
        dialog.CancelBtn.Top = dialog.TitleLabel.Bottom + 4;
        dialog.OkButton.Top = dialog.CancelBtn.Top;
        dialog.ButtonPanel.Height = dialog.OkButton.Bottom + 8;
        dialog.Height = dialog.ButtonPanel.Bottom + (dialog.Height - dialog.ClientSize.Height);
        dialog.OkButton.Text = ResourceHelper.GetString("OK_BUTTON_TEXT");
    }

    private sealed class LinkClickHandler
    {
        public FilingHeaderForm OwnerForm;

        public void OnLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            LinkLabel linkLabel = sender as LinkLabel;
            // The link's LinkData, set in Initialize, is passed as a string to the help display
            // call together with the owner form.
            HtmlHelpApi.ShowHelp(OwnerForm, linkLabel, ResourceHelper.GetString("OPEN_BROWSER_TO_LINK"), e.Link.LinkData.ToString(), ResultStatus.Timeout);
        }
    }
}
