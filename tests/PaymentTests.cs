/*
 * Covers payment submissions through the processor: the plain call and its receipt, and the Sync
 * form that answers the transactions after a token. It also covers the WithCredential form, which
 * opens with remembered credentials, and cancelling, which must leave nothing recorded.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Intuit.Payroll.Gateway.UI.Api;
using Intuit.Payroll.ServiceGateway.Api;
using Xunit;

public class PaymentTests
{
    private static void SignPayment(PaymentDetailsForm form)
    {
        // The same field values are used by Sign in ErrorTests.
        DialogDriver.Sign(form, "UserID", "acme2024", "DepositAccount", "Secret#2024", "MICRNumber", "Secret#2024");
    }

    [Fact]
    public void SubmitPaymentAnswersTheResponseShownOnTheReceipt()
    {
        string receiptFilingId = null, routing = null;
        using (new DialogDriver()
            .On<PaymentDetailsForm>(form => { routing = DialogDriver.Beside(form, "Routing Number:"); SignPayment(form); })
            .On<FilingSummaryForm>(receipt => { receiptFilingId = receipt.FilingIdBox.Text; receipt.closeButton.PerformClick(); }))
        {
            IEFPTransactionResponse response = new EFPTransactionProcessor().SubmitPayment(Samples.Service(), Samples.Payment());

            Assert.True(response.FilingId > 0);
            Assert.Equal(DateTime.Today, response.SubmissionDate.Date);
            Assert.Equal(response.FilingId.ToString(), receiptFilingId);
            // The details form shows the routing number of the sample's bank account.
            Assert.Equal("011000015", routing);
        }
    }

    [Fact]
    public void SyncSubmitPaymentAnswersTheTransactionsAfterTheTokenThenTheNewOne()
    {
        using (new DialogDriver().On<PaymentDetailsForm>(SignPayment))
        {
            EFPTransactionProcessor processor = new EFPTransactionProcessor();
            long first = processor.SubmitPayment(Samples.Service(), Samples.Payment()).FilingId;
            long second = processor.SubmitPayment(Samples.Service(), Samples.Payment()).FilingId;

            IEFPTransactionResponseList list = processor.SyncSubmitPayment(Samples.Service(), Samples.Payment(), first);

            Assert.Equal(2, list.Count);
            Assert.Equal(second, list.Item(0).FilingId);
            Assert.True(list.Item(1).FilingId > second);
        }
    }

    [Fact]
    public void SyncSubmitPaymentWithCredentialOpensWithTheRememberedOnesAndAnswersTheEnteredOnes()
    {
        string shownUserId = null;
        bool boxChecked = false;
        using (new DialogDriver().On<PaymentDetailsForm>(form =>
        {
            // Read before signing, so these show the state the form opened with.
            shownUserId = form.FieldsGroup.Controls.Find("UserID", true)[0].Text;
            boxChecked = form.FieldsGroup.Controls.OfType<CheckBox>().Single().Checked;
            DialogDriver.Sign(form, "UserID", "other2024");
        }))
        {
            EFPAgencyCredentials remembered = new EFPAgencyCredentials { UserID = "acme2024", Password = "Secret#2024", Title = "Owner" };

            // Storing is requested and token 0 is passed, so the list should hold just this
            // payment.
            IEFPTransactionCredRespList list = new EFPTransactionProcessor().SyncSubmitPaymentWithCredential(Samples.Service(), Samples.Payment(), remembered, true, 0);

            Assert.Equal("acme2024", shownUserId);
            Assert.True(boxChecked);
            Assert.True(list.StoreCredential);
            // Only UserID was retyped, so the answered password is still the remembered one.
            Assert.Equal("other2024", list.AgencyCredentials.UserID);
            Assert.Equal("Secret#2024", list.AgencyCredentials.Password);
            Assert.Equal(1, list.TransactionResponseList.Count);
        }
    }

    [Fact]
    public void CancelAnswersNothingAndSubmitsNothing()
    {
        EFPTransactionProcessor processor = new EFPTransactionProcessor();
        long token;
        using (new DialogDriver().On<PaymentDetailsForm>(SignPayment))
        {
            token = processor.SubmitPayment(Samples.Service(), Samples.Payment()).FilingId;
        }
        // A second driver cancels every details form; the signed payment before it only supplies
        // the token.
        using (new DialogDriver().On<PaymentDetailsForm>(form => form.CancelBtn.PerformClick()))
        {
            Assert.Null(processor.SubmitPayment(Samples.Service(), Samples.Payment()));
            // Empty lists after the token show that none of the cancelled calls recorded a
            // transaction.
            Assert.Equal(0, processor.SyncSubmitPayment(Samples.Service(), Samples.Payment(), token).Count);
            Assert.Null(processor.SyncSubmitPaymentWithCredential(Samples.Service(), Samples.Payment(), null, false, token));
            Assert.Equal(0, processor.Synchronize(Samples.Service(), token).Count);
        }
    }
}
