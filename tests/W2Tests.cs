/*
 * Tests warehousing a W2 filing through the synchronous submit. A helper makes a one-year filing
 * that ends on a chosen day. The last argument decides whether the signing dialog is shown. One
 * response with a positive filing id is expected. A period that has not yet ended gives a warning
 * message. The same text must appear in the message dialog even on the silent path.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Intuit.Payroll.Gateway.UI.Api;
using Intuit.Payroll.ServiceGateway.Api;
using Xunit;

public class W2Tests
{
    /// <summary>
    /// The period starts a day after one year back, so a period ending yesterday starts exactly one
    /// year before today.
    /// </summary>
    private static IEFPFiling W2(DateTime periodEnd)
    {
        IEFPFiling filing = Samples.Filing();
        filing.FilingPeriodStart = periodEnd.AddYears(-1).AddDays(1);
        filing.FilingPeriodEnd = periodEnd;
        return filing;
    }

    [Fact]
    public void W2WithItsDialogIsSignedAndWarehousedWithoutReceipt()
    {
        IEFPFiling filing = W2(DateTime.Today.AddDays(-1));
        // The handler signs the header form with a user id and a signature.
        DialogDriver driver = new DialogDriver().On<FilingHeaderForm>(form => DialogDriver.Sign(form, "UserID", "acme2024", "Signature", "Pat Doe"));
        using (driver)
        {
            IEFPTransactionResponseList responses = new EFPTransactionProcessor().SyncSubmitW2ForWarehousing(Samples.Service(), filing, 0, false);

            Assert.Equal(1, responses.Count);
            Assert.True(responses.Item(0).FilingId > 0);
            // The submit sets the filing's template id itself, so the shared sample filing is
            // changed.
            Assert.Equal("W2", filing.FormTemplateId);
            // With the dialog path, only the header form may appear; no base form or message
            // dialog is shown.
            Assert.DoesNotContain(driver.Shown, form => form is BaseForm || form is MessageDialog);
        }
    }

    [Fact]
    public void SilentW2IsWarehousedWithoutAnyDialog()
    {
        DialogDriver driver = new DialogDriver();
        using (driver)
        {
            IEFPTransactionResponseList responses = new EFPTransactionProcessor().SyncSubmitW2ForWarehousing(Samples.Service(), W2(DateTime.Today.AddDays(-1)), 0, true);

            Assert.Equal(1, responses.Count);
            Assert.True(responses.Item(0).FilingId > 0);
            // The true flag skips the credentials form as well.
            Assert.DoesNotContain(driver.Shown, form => form is CredentialsForm || form is BaseForm || form is MessageDialog);
        }
    }

    [Fact]
    public void WarningOfAPeriodNotEndedReachesTheMessageDialog()
    {
        string shown = null;
        using (new DialogDriver().On<MessageDialog>(dialog => { shown = dialog.Controls.OfType<RichTextBox>().Single().Text; dialog.Close(); }))
        {
            // A period ending 30 days ahead has not ended, so a warning is expected even with the
            // true flag.
            IEFPTransactionResponseList responses = new EFPTransactionProcessor().SyncSubmitW2ForWarehousing(Samples.Service(), W2(DateTime.Today.AddDays(30)), 0, true);

            Assert.False(string.IsNullOrEmpty(responses.Item(0).Message));
            // The dialog shows exactly the response's message in its single rich text box.
            Assert.Equal(responses.Item(0).Message, shown);
        }
    }
}
