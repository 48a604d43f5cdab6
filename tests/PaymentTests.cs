using System;
using Intuit.Payroll.Gateway.UI.Api;
using Intuit.Payroll.ServiceGateway.Api;
using Xunit;

public class PaymentTests
{
    private static void SignPayment(PaymentDetailsForm form)
    {
        DialogDriver.Sign(form, "UserID", "acme2024", "DepositAccount", "Secret#2024", "MICRNumber", "Secret#2024");
    }

    [Fact]
    public void SubmitPaymentAnswersTheResponseShownOnTheReceipt()
    {
        string receiptFilingId = null;
        using (new DialogDriver()
            .On<PaymentDetailsForm>(SignPayment)
            .On<FilingSummaryForm>(receipt => { receiptFilingId = receipt.FilingIdBox.Text; receipt.pnlButton1.PerformClick(); }))
        {
            IEFPTransactionResponse response = new EFPTransactionProcessor().SubmitPayment(Samples.Service(), Samples.Payment());

            Assert.True(response.FilingId > 0);
            Assert.Equal(DateTime.Today, response.SubmissionDate.Date);
            Assert.Equal(response.FilingId.ToString(), receiptFilingId);
        }
    }
}
