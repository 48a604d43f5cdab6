/*
 * Checks the failure paths. It tests how the workflow turns a gateway error type and a record kind
 * into problem and solution resource texts, and how a refused payment ends in a notice dialog with
 * a null response. It also tests how Synchronize answers the transactions recorded after a token,
 * and how a W2 call behaves when the test thread has no network.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Intuit.Payroll.Gateway.UI.Api;
using Intuit.Payroll.ServiceGateway.Api;
using Intuit.Payroll.ServiceGateway.Util;
using Xunit;

public class ErrorTests
{
    [Theory]
    [InlineData(EFPErrorType.EmployeeRehireBlocked, "Header", "RehireBlocked")]
    [InlineData(EFPErrorType.EmployeeRehireBlocked, "Total", "RehireBlocked.Total")]
    [InlineData(EFPErrorType.IvalidBankAccountNumber, "Footer", "BankAccount")]
    [InlineData(EFPErrorType.IvalidBankAccountNumber, "Total", "BankAccount.Total")]
    [InlineData(EFPErrorType.PayrollProductNotSupported, "Detail", "ProductNotSupported")]
    [InlineData(EFPErrorType.PayrollProductNotSupported, "Total", "ProductNotSupported.Total")]
    [InlineData(EFPErrorType.ErrorNotIdentified, "Separator", "Unidentified.End")]
    [InlineData(EFPErrorType.ErrorNotIdentified, "Footer", "Unidentified.Header")]
    [InlineData(EFPErrorType.ErrorNotIdentified, "Detail", "Unidentified.Detail")]
    [InlineData(EFPErrorType.ErrorNotIdentified, "Total", "Generic")]
    [InlineData(EFPErrorType.AccountSuspended, "Header", "AccountSuspended.Header")]
    [InlineData(EFPErrorType.AccountSuspended, "End", "AccountSuspended.End")]
    [InlineData(EFPErrorType.AccountSuspended, "Begin", "AccountSuspended.Begin")]
    [InlineData(EFPErrorType.AccountSuspended, "Detail", "AccountSuspended.Detail")]
    [InlineData(EFPErrorType.AccountSuspended, "Total", "AccountSuspended.Total")]
    [InlineData(EFPErrorType.AccountSuspended, "Unknown", "AccountSuspended")]
    [InlineData(EFPErrorType.LegalPendingMandatoryError, "Begin", "LegalPending")]
    [InlineData(EFPErrorType.LegalPendingMandatoryError, "Total", "LegalPending.Total")]
    public void AGatewayErrorGetsTheTextsOfItsKindOfTransaction(EFPErrorType type, string kind, string key)
    {
        // Each row pairs an error type and a kind with the expected key. RehireBlocked,
        // BankAccount and ProductNotSupported single out only Total, and every other kind uses
        // their plain key. AccountSuspended has a text per kind and falls back to its plain key
        // for Unknown, while ErrorNotIdentified with Total uses Generic.
        EfpTransactionWorkflow workflow = new EfpTransactionWorkflow();
        // Enum.Parse throws for a name that is not a RecordKind member, so every kind in the rows,
        // Unknown included, must be one.
        workflow.SubmitMethod = (RecordKind)Enum.Parse(typeof(RecordKind), kind);

        NameValuePair texts = workflow.MapException(new GatewayException("refused", type));

        // Problem only has to begin with the resource text, which leaves room for anything
        // MapException appends, while Solution must match exactly.
        Assert.StartsWith(ResourceHelper.GetString("EFPError." + key + ".Problem"), texts.Name);
        Assert.Equal(ResourceHelper.GetString("EFPError." + key + ".Solution"), texts.Value);
    }

    [Theory]
    [InlineData("941_DEPOSIT", "011000016", "EFPError.RoutingNumber.Problem")]
    [InlineData("NO_SUCH_TEMPLATE", "011000015", "UNHANDLED_ERROR_PROBLEM_KEY")]
    public void AFailedPaymentEndsInANoticeAndAnswersNothing(string template, string routing, string problemKey)
    {
        string problem = null;
        Image image = null;
        using (new DialogDriver()
            .On<PaymentDetailsForm>(Sign)
            .On<NoticeDialog>(notice => { problem = notice.Controls["reasonCode"].Text; image = ((PictureBox)notice.Controls["dialogImage"]).Image; notice.Close(); }))
        {
            // The first row differs from a good sample payment only in its routing number and
            // expects the routing-number problem. The second names a template the rules do not
            // know and expects the unhandled-error text.
            IEFPTransactionResponse response = new EFPTransactionProcessor().SubmitPayment(Samples.Service(), Samples.Payment(template, routing));

            Assert.Null(response);
            Assert.StartsWith(ResIDs.PROBLEM_PREFIX + ResourceHelper.GetString(problemKey), problem);
            Assert.NotNull(image);
        }
    }

    [Fact]
    public void SynchronizeAnswersTheTransactionsRecordedAfterTheToken()
    {
        EFPTransactionProcessor processor = new EFPTransactionProcessor();
        using (new DialogDriver().On<PaymentDetailsForm>(Sign))
        {
            long first = processor.SubmitPayment(Samples.Service(), Samples.Payment()).FilingId;
            long second = processor.SubmitPayment(Samples.Service(), Samples.Payment()).FilingId;

            // A token one below the first id makes both new payments come back, in the order they
            // were submitted.
            IEFPTransactionResponseList list = processor.Synchronize(Samples.Service(), first - 1);

            Assert.Equal(new[] { first, second }, Enumerable.Range(0, list.Count).Select(i => list.Item(i).FilingId));
        }
    }

    [Fact]
    public void WithoutNetworkAW2CallOffersToDialAndShowsTheReEnrollNoticeWhenDialingFails()
    {
        string notice = null;
        using (new DialogDriver()
            .On<NoticeDialog>(dialog => { notice = dialog.Controls["reasonText"].Text; dialog.Close(); })
            .On<Form>(question => question.DialogResult = DialogResult.Yes))
        {
            // open keeps a handle to this thread's network namespace so the finally block can
            // return to it through setns. unshare must return 0 before the W2 call is made, which
            // then runs without the usual network, as the test's name says.
            int home = open("/proc/thread-self/ns/net", 0);
            Assert.Equal(0, unshare(0x40000000));
            try
            {
                Assert.Null(new EFPTransactionProcessor().SyncSubmitW2ForWarehousing(Samples.Service(), Samples.Filing(), 0, true));
            }
            finally
            {
                setns(home, 0x40000000);
            }
        }
        // Checked after the driver is disposed and the thread is back in its own namespace; the
        // reason text must be the solution prefix followed by the re-enroll resource.
        Assert.Equal(ResIDs.SOLUTION_PREFIX + ResourceHelper.GetString("Open dialog to re-enroll EV Masked Account for your business."), notice);
    }

    [DllImport("libc")]
    private static extern int open(string path, int flags);

    [DllImport("libc")]
    private static extern int unshare(int flags);

    [DllImport("libc")]
    private static extern int setns(int fd, int nstype);

    private static void Sign(PaymentDetailsForm form)
    {
        DialogDriver.Sign(form, "UserID", "acme2024", "DepositAccount", "Secret#2024", "MICRNumber", "Secret#2024");
    }
}
