/*
 * Covers filing submissions, alone and combined with a payment, in their plain, Sync and
 * WithCredential forms. Every test signs the filing summary through a DialogDriver handler. Tests
 * that check a receipt read the values beside its captions and click its close button. The Sync
 * tests submit twice and pass the first id as the token to show which earlier transactions come
 * back with the new one.
 */
using System;
using Intuit.Payroll.Gateway.UI.Api;
using Intuit.Payroll.ServiceGateway.Api;
using Xunit;

public class FilingTests
{
    private static void SignFiling(FilingSummaryLayout form)
    {
        DialogDriver.Sign(form, "Name", "Dana Smith", "TaxpayerID", "24680", "CTBRP", "24680", "EmailAddress", "dana@acmetools.example");
    }

    [Fact]
    public void SubmitFilingAnswersTheResponseShownOnTheFilingReceipt()
    {
        string receiptFilingId = null, formName = null;
        using (new DialogDriver()
            .On<FilingSummaryLayout>(SignFiling)
            .On<FilingReceiptForm>(receipt => { receiptFilingId = DialogDriver.Beside(receipt, "Filing ID:"); formName = DialogDriver.Beside(receipt, "Form Name:"); receipt.closeButton.PerformClick(); }))
        {
            IEFPTransactionResponse response = new EFPTransactionProcessor().SubmitFiling(Samples.Service(), Samples.Filing());

            Assert.True(response.FilingId > 0);
            // The submission date is compared by day only, so its time of day may be anything.
            Assert.Equal(DateTime.Today, response.SubmissionDate.Date);
            Assert.Equal(response.FilingId.ToString(), receiptFilingId);
            // Only the start of the form name is fixed, in line with the sample filing's form
            // template id.
            Assert.StartsWith("Form 941", formName);
        }
    }

    [Fact]
    public void SyncSubmitFilingAnswersTheTransactionsAfterTheTokenThenTheNewOne()
    {
        using (new DialogDriver().On<FilingSummaryLayout>(SignFiling))
        {
            EFPTransactionProcessor processor = new EFPTransactionProcessor();
            long first = processor.SubmitFiling(Samples.Service(), Samples.Filing()).FilingId;
            long second = processor.SubmitFiling(Samples.Service(), Samples.Filing()).FilingId;

            // With the first id as token, the list holds the second filing and then the new one,
            // whose id is larger than any before it.
            IEFPTransactionResponseList list = processor.SyncSubmitFiling(Samples.Service(), Samples.Filing(), first);

            Assert.Equal(2, list.Count);
            Assert.Equal(second, list.Item(0).FilingId);
            Assert.True(list.Item(1).FilingId > second);
        }
    }

    [Fact]
    public void SyncSubmitFilingWithCredentialLeftUncheckedStoresNoCredentials()
    {
        using (new DialogDriver().On<FilingSummaryLayout>(SignFiling))
        {
            // With no remembered credentials, storing turned off and a token of 0, the answer
            // keeps storing off, carries no credentials and lists only the new filing.
            IEFPTransactionCredRespList list = new EFPTransactionProcessor().SyncSubmitFilingWithCredential(Samples.Service(), Samples.Filing(), null, false, 0);

            Assert.False(list.StoreCredential);
            Assert.Null(list.AgencyCredentials);
            Assert.Equal(1, list.TransactionResponseList.Count);
            Assert.True(list.TransactionResponseList.Item(0).FilingId > 0);
        }
    }

    [Fact]
    public void SubmitPaymentAndFilingAnswersTheResponseShownOnItsReceipt()
    {
        string receiptFilingId = null, amount = null, routing = null, legalName = null;
        using (new DialogDriver()
            .On<FilingSummaryLayout>(form =>
            {
                // Read while the summary is open and before it is signed.
                amount = DialogDriver.Beside(form, "Amount:");
                routing = DialogDriver.Beside(form, "Routing Number:");
                legalName = DialogDriver.Beside(form, "Company:");
                SignFiling(form);
            })
            .On<FilingSummaryForm2>(receipt => { receiptFilingId = DialogDriver.Beside(receipt, "Filing ID:"); receipt.closeButton.PerformClick(); }))
        {
            IEFPFiling filing = Samples.Filing(true);
            // Raising the filing's total above the payment's 2481.00 shows that the summary takes
            // its amount from the filing.
            filing.PaymentInformation.PaymentAmountTotal = 2481.55;
            IEFPTransactionResponse response = new EFPTransactionProcessor().SubmitPaymentAndFiling(Samples.Service(), Samples.Payment(), filing);

            Assert.True(response.FilingId > 0);
            Assert.Equal(response.FilingId.ToString(), receiptFilingId);
            Assert.Contains("2,481.55", amount);
            Assert.Equal("011000015", routing);
            // The company line shows the filing's LegalName rather than the payment's taxpayer
            // name.
            Assert.Equal("Acme Tools LLC", legalName);
        }
    }

    [Fact]
    public void SyncSubmitPaymentAndFilingAnswersTheTransactionsAfterTheTokenThenTheNewOne()
    {
        using (new DialogDriver().On<FilingSummaryLayout>(SignFiling))
        {
            EFPTransactionProcessor processor = new EFPTransactionProcessor();
            long first = processor.SubmitPaymentAndFiling(Samples.Service(), Samples.Payment(), Samples.Filing(true)).FilingId;
            long second = processor.SubmitPaymentAndFiling(Samples.Service(), Samples.Payment(), Samples.Filing(true)).FilingId;

            IEFPTransactionResponseList list = processor.SyncSubmitPaymentAndFiling(Samples.Service(), Samples.Payment(), Samples.Filing(true), first);

            Assert.Equal(2, list.Count);
            Assert.Equal(second, list.Item(0).FilingId);
            Assert.True(list.Item(1).FilingId > second);
        }
    }
}
