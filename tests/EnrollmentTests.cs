/*
 * Drives the enrollment calls of the transaction processor and of the enrollment facade through
 * their dialogs. Each test registers DialogDriver handlers that sign the details form, read what
 * the receipt shows and close it. It then compares the captured texts with the response the call
 * returns. The captured values are checked only after the submit call has returned.
 */
using System;
using Intuit.Payroll.Gateway.UI.Api;
using Intuit.Payroll.ServiceGateway.Api;
using Xunit;

public class EnrollmentTests
{
    private static void SignEnrollment(DetailsForm form)
    {
        // The arguments after the form come in pairs, a field id and then its value; this set is
        // shared by the tests that sign a CompanyID enrollment.
        DialogDriver.Sign(form, "CompanyID", "2024-01-15", "EnrollmentGroupID", "CA1234", "Url", "https://acmetools.example", "RoutingNumber", "10.0.0.1");
    }

    [Fact]
    public void SubmitEnrollmentShowsTheEnrollmentAndAnswersTheConfirmedResponse()
    {
        // These stay null unless the matching handler runs, so a dialog that never opens makes the
        // asserts below fail.
        string senderShown = null, receiptFilingId = null, senderOnReceipt = null;
        using (new DialogDriver()
            .On<DetailsForm>(form => { senderShown = form.ValueLabelTop.Text; SignEnrollment(form); })
            .On<EnrollmentForm>(receipt => { receiptFilingId = receipt.FilingIdValue.Text; senderOnReceipt = DialogDriver.Beside(receipt, "Sender ID:"); receipt.closeButton.PerformClick(); }))
        {
            EFPTransactionProcessor processor = new EFPTransactionProcessor();
            IEFPEnrollment enrollment = processor.CreateEFPEnrollment();
            enrollment.EnrollmentGroupId = "CompanyID";
            enrollment.AgencyDescription = "Internal Revenue Service";
            enrollment.SenderId = "ACME001";
            IEFPTransactionResponse response = processor.SubmitEnrollment(Samples.Service(), enrollment);

            // The top value label of the details form shows the SenderId set on the enrollment,
            // and the receipt repeats it beside its Sender ID caption.
            Assert.Equal("ACME001", senderShown);
            Assert.True(response.FilingId > 0);
            Assert.Equal(response.FilingId.ToString(), receiptFilingId);
            Assert.Equal("ACME001", senderOnReceipt);
        }
    }

    [Fact]
    public void AnEnrollmentFormWithoutLoginOrEnrollTextStillShowsItsFields()
    {
        using (new DialogDriver().On<DetailsForm>(form => DialogDriver.Sign(form, "UserID", "acme2024")))
        {
            EFPTransactionProcessor processor = new EFPTransactionProcessor();
            IEFPEnrollment enrollment = processor.CreateEFPEnrollment();
            // Only UserID is filled in for this group and no receipt handler is registered; the
            // test passes as long as the call still answers a positive filing id.
            enrollment.EnrollmentGroupId = "STATE_EFT";
            enrollment.AgencyDescription = "California EDD";

            Assert.True(processor.SubmitEnrollment(Samples.Service(), enrollment).FilingId > 0);
        }
    }

    [Fact]
    public void EnrollmentFacadeSubmitsTheHeaderAndBodyAsOneEnrollment()
    {
        string agencyOnReceipt = null;
        using (new DialogDriver()
            .On<DetailsForm>(SignEnrollment)
            .On<EnrollmentForm>(receipt => { agencyOnReceipt = DialogDriver.Beside(receipt, "Agency:"); receipt.closeButton.PerformClick(); }))
        {
            IEFPEnrollmentFacade facade = EFPGatewayObjectBroker.GetInstance().EFPEnrollmentFacade();
            EFPEnrollmentRequestHeader header = new EFPEnrollmentRequestHeader { ServiceCredentials = Samples.Service(), EnrollmentGroupId = "CompanyID", AgencyDescription = "Internal Revenue Service", SenderId = "ACME001" };
            // The header carries what the processor test sets on the enrollment object, while the
            // body goes in as a separate XML string.
            IEFPTransactionResponse response = facade.SubmitEnrollment(header, "<enrollment/>");

            Assert.True(response.FilingId > 0);
            Assert.Equal("Internal Revenue Service", agencyOnReceipt);
        }
    }
}
