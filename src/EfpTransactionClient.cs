/// <summary>
/// Drives electronic payment, filing, enrollment and W-2 warehousing submissions from the desktop
/// side around one shared workflow object. Most public entries reset that workflow, record the
/// submission kind, make sure a network connection exists, load their inputs and ask the user to
/// confirm on a verification screen. A private Process helper then shows a progress form, calls the
/// matching workflow submit method and usually shows a receipt form; batch entries given a positive
/// last token first pull earlier transactions through ProcessSynchronization. Gateway exceptions
/// are logged and rethrown by the helpers (apart from one validation case), then caught by the
/// entry, mapped by the workflow's MapException and shown as a notice, and the entry still returns
/// what it gathered.
/// </summary>
class EfpTransactionClient {
    /// <summary>
    /// Single workflow reused by every call; each entry calls Reset on it before loading new
    /// inputs, and every private helper reads the values the entry stored here.
    /// </summary>
    private EfpTransactionWorkflow workflow;
    /// <summary>
    /// Resource keys for the re-enroll notice, assigned by the static constructor and looked up
    /// through ResourceHelper.GetString; maskedMessageKey replaces messageKey only for the Total
    /// submit kind.
    /// </summary>
    private static readonly string titleKey;
    private static readonly string messageKey;
    private static readonly string maskedMessageKey;
    /// <summary>
    /// Creates the workflow once; it lives as long as this client and is shared by all later calls.
    /// </summary>
    public EfpTransactionClient() {
        workflow = new EfpTransactionWorkflow();
    }
    /// <summary>
    /// Returns true at once when WinInet reports a live connection; otherwise it logs and offers
    /// dial-up, and a false result makes the caller return before any service call.
    /// </summary>
    private bool EnsureConnection() {
        if (!Intuit.Payroll.ServiceGateway.Util.WinInetWrapper.IsConnectedToInternet()) {
            Intuit.Payroll.ServiceGateway.Util.Instrumentation.WriteLine("Network connection is not available", "Network connection is not available");
            return this.TryDialConnection();
        }
        return true;
    }
    private bool TryDialConnection() {
        // Any answer other than Yes, including closing the box, counts as declining and returns
        // false without dialing.
        if (System.Windows.Forms.MessageBox.Show("Network connection is not available. Do you want to dial the connection (using dialup)?", "Network connection is not available. Do you want to dial the connection (using dialup)?", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) != System.Windows.Forms.DialogResult.Yes) {
            return false;
        }
        // connection starts at zero and is filled by InternetDial through the ref argument.
        int connection = 0;
        int result = Intuit.Payroll.ServiceGateway.Util.WinInetWrapper.InternetDial(System.IntPtr.Zero, "", 8192, ref connection, 0);
        // A nonzero result is treated as a failed dial: the user sees the re-enroll notice and the
        // caller gets false.
        if (result != 0) {
            this.ShowReEnrollNotice();
            return false;
        }
        return true;
    }
    /// <summary>
    /// Reads SubmitMethod, which is why most entries set it before calling EnsureConnection; only
    /// SubmitW2ForWarehousing sets Total, which swaps in the masked-account message while the title
    /// stays the same.
    /// </summary>
    private void ShowReEnrollNotice() {
        string title = Intuit.Payroll.ServiceGateway.Util.ResourceHelper.GetString(titleKey);
        string message = Intuit.Payroll.ServiceGateway.Util.ResourceHelper.GetString(messageKey);
        if (this.workflow.SubmitMethod == RecordKind.Total) {
            message = Intuit.Payroll.ServiceGateway.Util.ResourceHelper.GetString(maskedMessageKey);
        }
        new NoticeDialog(new NameValuePair(title, message)).ShowDialog();
    }
    /// <summary>
    /// InitializeCredentials runs before the factory builds the dialog, so the screen is built from
    /// prepared credentials.
    /// </summary>
    private bool ShowVerificationScreen() {
        this.workflow.InitializeCredentials();
        HandlerFactory2 factory = HandlerFactory2.GetInstance();
        IDialogResultProvider dialog = factory.CreateHandler(this.workflow);
        // A null handler counts as confirmed; only a non-null dialog whose result is not OK
        // returns false and stops the submission.
        if (dialog != null && dialog.GetDialogResult() != System.Windows.Forms.DialogResult.OK) {
            Intuit.Payroll.ServiceGateway.Util.Instrumentation.WriteLine("EV Screen Cancelled By USER", "EV Screen Cancelled By USER");
            return false;
        }
        return true;
    }
    /// <summary>
    /// Used with || in SubmitW2ForWarehousing: when signNow is true it stores new agency
    /// credentials signed at the current local time and returns true, so the verification screen is
    /// skipped; when false it changes nothing and returns false, so the screen runs.
    /// </summary>
    private bool PrepareAgencyCredentials(bool signNow) {
        if (signNow) {
            var agencyCredentials = new Intuit.Payroll.ServiceGateway.Api.EFPAgencyCredentials();
            agencyCredentials.DateSigned = System.DateTime.Now;
            this.workflow.AgencyCredentials = agencyCredentials;
        }
        return signNow;
    }
    /// <summary>
    /// Returns null when there is no connection, when the user cancels verification, or when a
    /// gateway error was shown as a notice; otherwise the response from ProcessPayment.
    /// </summary>
    public Intuit.Payroll.ServiceGateway.Api.IEFPTransactionResponse SubmitPayment(Intuit.Payroll.ServiceGateway.Api.IEFPServiceCredentials credentials, Intuit.Payroll.ServiceGateway.Api.IEFPPayment payment) {
        Intuit.Payroll.ServiceGateway.Util.Instrumentation.WriteLine("Single transaction cannot be processed.", "Single transaction cannot be processed.");
        // Reset and SubmitMethod come before EnsureConnection because a failed dial calls
        // ShowReEnrollNotice, which picks its message from SubmitMethod.
        this.workflow.Reset();
        this.workflow.SubmitMethod = RecordKind.Header;
        if (!this.EnsureConnection())
            return null;
        this.workflow.Payment = payment;
        this.workflow.ServiceCredentials = credentials;
        Intuit.Payroll.ServiceGateway.Api.IEFPTransactionResponse response = null;
        if (this.ShowVerificationScreen()) {
            try {
                response = this.ProcessPayment();
            }
            catch (Intuit.Payroll.ServiceGateway.Api.GatewayException e) {
                // The exception is not rethrown, so besides the notice the caller sees failure
                // only as a null response.
                new NoticeDialog(this.workflow.MapException(e)).ShowDialog();
            }
        }
        Intuit.Payroll.ServiceGateway.Util.Instrumentation.WriteLine("Single transaction cannot be processed.", "Single transaction cannot be processed.");
        return response;
    }
    /// <summary>
    /// Shows a progress form, submits through the workflow, shows a MessageDialog when the workflow
    /// flags a reportable error, then a receipt form that HandlerFactory builds from the same
    /// workflow state. The receipt still follows a reportable error, since only a GatewayException
    /// leaves the try block.
    /// </summary>
    private Intuit.Payroll.ServiceGateway.Api.IEFPTransactionResponse ProcessPayment() {
        Intuit.Payroll.ServiceGateway.Api.IEFPTransactionResponse response = null;
        ProgressForm progress = null;
        try {
            progress = new ProgressForm();
            progress.Show();
            response = this.workflow.SubmitPayment();
            if (this.workflow.HasReportableError()) {
                MessageDialog messageDialog = new MessageDialog(this.workflow);
                messageDialog.ShowDialog();
            }
            HandlerFactory factory = HandlerFactory.GetInstance();
            BaseForm receipt = factory.CreateHandler(this.workflow);
            receipt.ShowDialog();
        }
        catch (Intuit.Payroll.ServiceGateway.Api.GatewayException e) {
            // On a gateway error the progress form is closed here and the exception rethrown,
            // leaving mapping and display to the entry method.
            Intuit.Payroll.ServiceGateway.Util.Instrumentation.WriteLine(e.Message, "Start: PayrollGateway.UI.UiClient5c3358 - ProcessPayment()");
            if (progress != null)
                progress.Close();
            throw;
        }
        return response;
    }
    /// <summary>
    /// Returns null only when no connection is available; a cancelled verification gives an empty
    /// list.
    /// </summary>
    public Intuit.Payroll.ServiceGateway.Api.IEFPTransactionResponseList SubmitPaymentBatch(Intuit.Payroll.ServiceGateway.Api.IEFPServiceCredentials credentials, Intuit.Payroll.ServiceGateway.Api.IEFPPayment payment, long lastToken) {
        Intuit.Payroll.ServiceGateway.Util.Instrumentation.WriteLine("Single transaction cannot be processed.", "Single transaction cannot be processed.");
        this.workflow.Reset();
        this.workflow.SubmitMethod = RecordKind.Header;
        if (!this.EnsureConnection())
            return null;
        this.workflow.Payment = payment;
        this.workflow.ServiceCredentials = credentials;
        this.workflow.LastToken = lastToken;
        Intuit.Payroll.ServiceGateway.Api.IEFPTransactionResponseList responses = new Intuit.Payroll.ServiceGateway.Api.EFPTransactionResponseList();
        if (this.ShowVerificationScreen()) {
            // A positive lastToken first fetches earlier transactions and the new payment response
            // is appended to that list; with lastToken 0 or below the list starts empty and holds
            // at most the one payment response.
            if (lastToken > 0L) {
                try {
                    responses = this.ProcessSynchronization();
                }
                catch (Intuit.Payroll.ServiceGateway.Api.GatewayException e) {
                    // A failed synchronization returns a new empty list and no payment is
                    // attempted.
                    new NoticeDialog(this.workflow.MapException(e)).ShowDialog();
                    return new Intuit.Payroll.ServiceGateway.Api.EFPTransactionResponseList();
                }
            }
            try {
                // If the payment fails, the notice is shown and the list still holds the
                // synchronized entries without a new response.
                Intuit.Payroll.ServiceGateway.Api.IEFPTransactionResponse response = this.ProcessPayment();
                responses.Add(response);
            }
            catch (Intuit.Payroll.ServiceGateway.Api.GatewayException e) {
                Intuit.Payroll.ServiceGateway.Util.Instrumentation.WriteLine("Multi Batch transaction cannot be processed.", "Multi Batch transaction cannot be processed.");
                new NoticeDialog(this.workflow.MapException(e)).ShowDialog();
            }
        }
        Intuit.Payroll.ServiceGateway.Util.Instrumentation.WriteLine("Single transaction cannot be processed", "Single transaction cannot be processed");
        return responses;
    }
    /// <summary>
    /// Returns null when there is no connection or the user cancels verification; otherwise a
    /// result whose StoreCredential echoes the workflow's IsPending and, when true, carries the
    /// workflow's agency credentials.
    /// </summary>
    public Intuit.Payroll.ServiceGateway.Api.IEFPTransactionCredRespList SubmitPaymentWithCredentials(Intuit.Payroll.ServiceGateway.Api.IEFPServiceCredentials credentials, Intuit.Payroll.ServiceGateway.Api.IEFPPayment payment, Intuit.Payroll.ServiceGateway.Api.IEFPAgencyCredentials agencyCredentials, bool isPending, long lastToken) {
        Intuit.Payroll.ServiceGateway.Util.Instrumentation.WriteLine("Create low value pay key transaction cannot be processed.", "Create low value pay key transaction cannot be processed.");
        this.workflow.Reset();
        this.workflow.SubmitMethod = RecordKind.Footer;
        if (!this.EnsureConnection())
            return null;
        this.workflow.Payment = payment;
        this.workflow.ServiceCredentials = credentials;
        this.workflow.LastToken = lastToken;
        this.workflow.IsPending = isPending;
        // Agency credentials are taken only for a pending submission; otherwise the argument is
        // ignored.
        if (isPending)
            this.workflow.AgencyCredentials = agencyCredentials;
        Intuit.Payroll.ServiceGateway.Api.IEFPTransactionCredRespList result = null;
        if (this.ShowVerificationScreen()) {
            result = new Intuit.Payroll.ServiceGateway.Api.EFPTransactionCredRespList();
            // Read from the workflow after ShowVerificationScreen has run, so the result reports
            // the workflow's values at this point rather than the arguments.
            result.StoreCredential = this.workflow.IsPending;
            if (result.StoreCredential)
                result.AgencyCredentials = this.workflow.AgencyCredentials;
            if (lastToken > 0L) {
                try {
                    result.TransactionResponseList = this.ProcessSynchronization();
                }
                catch (Intuit.Payroll.ServiceGateway.Api.GatewayException e) {
                    // Unlike the list-returning batch entries, a failed synchronization returns
                    // the result object with its credential fields already set, and no payment is
                    // sent.
                    new NoticeDialog(this.workflow.MapException(e)).ShowDialog();
                    return result;
                }
            }
            try {
                Intuit.Payroll.ServiceGateway.Api.IEFPTransactionResponse response = null;
                response = this.ProcessPayment();
                // The response is appended to the list set by synchronization, or to the list the
                // new result object starts with when lastToken is not positive.
                result.TransactionResponseList.Add(response);
            }
            catch (Intuit.Payroll.ServiceGateway.Api.GatewayException e) {
                Intuit.Payroll.ServiceGateway.Util.Instrumentation.WriteLine("Multi Batch transaction cannot be processed.", "Multi Batch transaction cannot be processed.");
                new NoticeDialog(this.workflow.MapException(e)).ShowDialog();
            }
        }
        Intuit.Payroll.ServiceGateway.Util.Instrumentation.WriteLine("Multi Batch transaction cannot be processed.", "Multi Batch transaction cannot be processed.");
        return result;
    }
    /// <summary>
    /// Only synchronizes, with no verification screen and no submission. The connection is checked
    /// before Reset, so a failed dial's notice reads whatever SubmitMethod the workflow holds then,
    /// and this entry returns an empty list rather than null.
    /// </summary>
    public Intuit.Payroll.ServiceGateway.Api.IEFPTransactionResponseList FetchTransactionList(Intuit.Payroll.ServiceGateway.Api.IEFPServiceCredentials credentials, long lastToken) {
        if (!this.EnsureConnection())
            return new Intuit.Payroll.ServiceGateway.Api.EFPTransactionResponseList();
        Intuit.Payroll.ServiceGateway.Util.Instrumentation.WriteLine("Api cannot be called", "Api cannot be called");
        this.workflow.Reset();
        this.workflow.ServiceCredentials = credentials;
        this.workflow.LastToken = lastToken;
        Intuit.Payroll.ServiceGateway.Api.IEFPTransactionResponseList responses = null;
        try {
            // With lastToken 0 a ValidationException is absorbed inside ProcessSynchronization and
            // null comes back; other gateway errors show a notice and also leave null.
            responses = this.ProcessSynchronization();
        }
        catch (Intuit.Payroll.ServiceGateway.Api.GatewayException e) {
            new NoticeDialog(this.workflow.MapException(e)).ShowDialog();
        }
        Intuit.Payroll.ServiceGateway.Util.Instrumentation.WriteLine("Api cannot be called", "Api cannot be called");
        return responses;
    }
    /// <summary>
    /// Shows a progress form and asks the workflow for transactions using the stored LastToken.
    /// </summary>
    private Intuit.Payroll.ServiceGateway.Api.IEFPTransactionResponseList ProcessSynchronization() {
        Intuit.Payroll.ServiceGateway.Api.IEFPTransactionResponseList responses = null;
        ProgressForm progress = null;
        try {
            progress = new ProgressForm();
            progress.Show();
            responses = this.workflow.SynchronizeTransactions();
        }
        catch (Intuit.Payroll.ServiceGateway.Api.GatewayException e) {
            Intuit.Payroll.ServiceGateway.Util.Instrumentation.WriteLine(e.Message, "Start: PayrollGateway.UI.UiClient5c3358 - ProcessPayment()");
            if (progress != null)
                progress.Close();
            // A ValidationException is absorbed only when LastToken is 0, and the method returns
            // null; for example FetchTransactionList with lastToken 0 gets null, while with
            // lastToken 5 the same error is rethrown. The batch entries call this only with a
            // positive token, so for them every gateway error is rethrown.
            if (!(e is Intuit.Payroll.ServiceGateway.Api.ValidationException) || this.workflow.LastToken != 0L)
                throw;
        }
        return responses;
    }
    /// <summary>
    /// Same sequence as SubmitPayment with the enrollment loaded and the Begin kind; returns null
    /// on no connection, cancellation or a shown gateway error.
    /// </summary>
    public Intuit.Payroll.ServiceGateway.Api.IEFPTransactionResponse SubmitEnrollment(Intuit.Payroll.ServiceGateway.Api.IEFPServiceCredentials credentials, Intuit.Payroll.ServiceGateway.Api.IEFPEnrollment enrollment) {
        Intuit.Payroll.ServiceGateway.Util.Instrumentation.WriteLine("Processing single pending enrollment is not allowed.", "Processing single pending enrollment is not allowed.");
        this.workflow.Reset();
        this.workflow.SubmitMethod = RecordKind.Begin;
        if (!this.EnsureConnection())
            return null;
        this.workflow.Enrollment = enrollment;
        this.workflow.ServiceCredentials = credentials;
        Intuit.Payroll.ServiceGateway.Api.IEFPTransactionResponse response = null;
        if (this.ShowVerificationScreen()) {
            try {
                response = this.ProcessEnrollment();
            }
            catch (Intuit.Payroll.ServiceGateway.Api.GatewayException e) {
                new NoticeDialog(this.workflow.MapException(e)).ShowDialog();
            }
        }
        Intuit.Payroll.ServiceGateway.Util.Instrumentation.WriteLine("Processing single pending enrollment is not allowed.", "Processing single pending enrollment is not allowed.");
        return response;
    }
    /// <summary>
    /// Like ProcessPayment but without the reportable-error check: the receipt form follows the
    /// submit directly.
    /// </summary>
    private Intuit.Payroll.ServiceGateway.Api.IEFPTransactionResponse ProcessEnrollment() {
        Intuit.Payroll.ServiceGateway.Api.IEFPTransactionResponse response = null;
        ProgressForm progress = null;
        try {
            progress = new ProgressForm();
            progress.Show();
            response = this.workflow.SubmitEnrollment();
            HandlerFactory factory = HandlerFactory.GetInstance();
            BaseForm receipt = factory.CreateHandler(this.workflow);
            receipt.ShowDialog();
        }
        catch (Intuit.Payroll.ServiceGateway.Api.GatewayException e) {
            Intuit.Payroll.ServiceGateway.Util.Instrumentation.WriteLine(e.Message, "Start: PayrollGateway.UI.UiClient5c3358 - ProcessPayment()");
            if (progress != null)
                progress.Close();
            throw;
        }
        return response;
    }
    /// <summary>
    /// Filing counterpart of SubmitPayment using the End kind and ProcessFiling; the same null
    /// cases apply.
    /// </summary>
    public Intuit.Payroll.ServiceGateway.Api.IEFPTransactionResponse SubmitFiling(Intuit.Payroll.ServiceGateway.Api.IEFPServiceCredentials credentials, Intuit.Payroll.ServiceGateway.Api.IEFPFiling filing) {
        Intuit.Payroll.ServiceGateway.Util.Instrumentation.WriteLine("Single filing transaction cannot be processed.", "Single filing transaction cannot be processed.");
        this.workflow.Reset();
        this.workflow.SubmitMethod = RecordKind.End;
        if (!this.EnsureConnection())
            return null;
        this.workflow.Filing = filing;
        this.workflow.ServiceCredentials = credentials;
        Intuit.Payroll.ServiceGateway.Api.IEFPTransactionResponse response = null;
        if (this.ShowVerificationScreen()) {
            try {
                response = this.ProcessFiling();
            }
            catch (Intuit.Payroll.ServiceGateway.Api.GatewayException e) {
                new NoticeDialog(this.workflow.MapException(e)).ShowDialog();
            }
        }
        Intuit.Payroll.ServiceGateway.Util.Instrumentation.WriteLine("Single filing transaction cannot be processed.", "Single filing transaction cannot be processed.");
        return response;
    }
    /// <summary>
    /// Mirrors ProcessPayment step for step, calling the workflow's SubmitFiling; a reportable
    /// error shows a MessageDialog before the receipt.
    /// </summary>
    private Intuit.Payroll.ServiceGateway.Api.IEFPTransactionResponse ProcessFiling() {
        Intuit.Payroll.ServiceGateway.Api.IEFPTransactionResponse response = null;
        ProgressForm progress = null;
        try {
            progress = new ProgressForm();
            progress.Show();
            response = this.workflow.SubmitFiling();
            if (this.workflow.HasReportableError()) {
                MessageDialog messageDialog = new MessageDialog(this.workflow);
                messageDialog.ShowDialog();
            }
            HandlerFactory factory = HandlerFactory.GetInstance();
            BaseForm receipt = factory.CreateHandler(this.workflow);
            receipt.ShowDialog();
        }
        catch (Intuit.Payroll.ServiceGateway.Api.GatewayException e) {
            Intuit.Payroll.ServiceGateway.Util.Instrumentation.WriteLine(e.Message, "Start: PayrollGateway.UI.UiClient5c3358 - ProcessPayment()");
            if (progress != null)
                progress.Close();
            throw;
        }
        return response;
    }
    /// <summary>
    /// Follows SubmitPaymentBatch: null without a connection, an empty list after cancellation or a
    /// failed synchronization, otherwise the synchronized entries plus the filing response when it
    /// succeeds.
    /// </summary>
    public Intuit.Payroll.ServiceGateway.Api.IEFPTransactionResponseList SubmitFilingBatch(Intuit.Payroll.ServiceGateway.Api.IEFPServiceCredentials credentials, Intuit.Payroll.ServiceGateway.Api.IEFPFiling filing, long lastToken) {
        Intuit.Payroll.ServiceGateway.Util.Instrumentation.WriteLine("Single filing transaction cannot be processed.", "Single filing transaction cannot be processed.");
        this.workflow.Reset();
        this.workflow.SubmitMethod = RecordKind.End;
        if (!this.EnsureConnection())
            return null;
        this.workflow.Filing = filing;
        this.workflow.ServiceCredentials = credentials;
        this.workflow.LastToken = lastToken;
        Intuit.Payroll.ServiceGateway.Api.IEFPTransactionResponseList responses = new Intuit.Payroll.ServiceGateway.Api.EFPTransactionResponseList();
        if (this.ShowVerificationScreen()) {
            if (lastToken > 0L) {
                try {
                    responses = this.ProcessSynchronization();
                }
                catch (Intuit.Payroll.ServiceGateway.Api.GatewayException e) {
                    new NoticeDialog(this.workflow.MapException(e)).ShowDialog();
                    return new Intuit.Payroll.ServiceGateway.Api.EFPTransactionResponseList();
                }
            }
            try {
                Intuit.Payroll.ServiceGateway.Api.IEFPTransactionResponse response = this.ProcessFiling();
                responses.Add(response);
            }
            catch (Intuit.Payroll.ServiceGateway.Api.GatewayException e) {
                new NoticeDialog(this.workflow.MapException(e)).ShowDialog();
            }
        }
        Intuit.Payroll.ServiceGateway.Util.Instrumentation.WriteLine("Single filing transaction cannot be processed", "Single filing transaction cannot be processed");
        return responses;
    }
    /// <summary>
    /// Follows SubmitPaymentWithCredentials but loads a filing, uses the Separator kind and submits
    /// through ProcessFiling; the same null and partial-result cases apply.
    /// </summary>
    public Intuit.Payroll.ServiceGateway.Api.IEFPTransactionCredRespList SubmitFilingWithCredentials(Intuit.Payroll.ServiceGateway.Api.IEFPServiceCredentials credentials, Intuit.Payroll.ServiceGateway.Api.IEFPFiling filing, Intuit.Payroll.ServiceGateway.Api.IEFPAgencyCredentials agencyCredentials, bool isPending, long lastToken) {
        Intuit.Payroll.ServiceGateway.Util.Instrumentation.WriteLine("Create low value pay key transaction cannot be processed.", "Create low value pay key transaction cannot be processed.");
        this.workflow.Reset();
        this.workflow.SubmitMethod = RecordKind.Separator;
        if (!this.EnsureConnection())
            return null;
        this.workflow.Filing = filing;
        this.workflow.ServiceCredentials = credentials;
        this.workflow.LastToken = lastToken;
        this.workflow.IsPending = isPending;
        if (isPending)
            this.workflow.AgencyCredentials = agencyCredentials;
        Intuit.Payroll.ServiceGateway.Api.IEFPTransactionCredRespList result = null;
        if (this.ShowVerificationScreen()) {
            result = new Intuit.Payroll.ServiceGateway.Api.EFPTransactionCredRespList();
            result.StoreCredential = this.workflow.IsPending;
            if (result.StoreCredential)
                result.AgencyCredentials = this.workflow.AgencyCredentials;
            if (lastToken > 0L) {
                try {
                    result.TransactionResponseList = this.ProcessSynchronization();
                }
                catch (Intuit.Payroll.ServiceGateway.Api.GatewayException e) {
                    new NoticeDialog(this.workflow.MapException(e)).ShowDialog();
                    return result;
                }
            }
            try {
                Intuit.Payroll.ServiceGateway.Api.IEFPTransactionResponse response = null;
                response = this.ProcessFiling();
                result.TransactionResponseList.Add(response);
            }
            catch (Intuit.Payroll.ServiceGateway.Api.GatewayException e) {
                new NoticeDialog(this.workflow.MapException(e)).ShowDialog();
            }
        }
        Intuit.Payroll.ServiceGateway.Util.Instrumentation.WriteLine("Single transaction cannot be processed", "Single transaction cannot be processed");
        return result;
    }
    /// <summary>
    /// Both parts of paymentAndFiling go into the workflow and are sent in one
    /// ProcessPaymentAndFiling call after the optional synchronization; the Detail kind is shared
    /// with SubmitPaymentAndFiling.
    /// </summary>
    public Intuit.Payroll.ServiceGateway.Api.IEFPTransactionResponseList SubmitPaymentAndFilingBatch(Intuit.Payroll.ServiceGateway.Api.IEFPServiceCredentials credentials, Intuit.Payroll.ServiceGateway.Api.IEFPPaymentAndFiling paymentAndFiling, long lastToken) {
        Intuit.Payroll.ServiceGateway.Util.Instrumentation.WriteLine("Multi batch transaction with filing transaction cannot be processed.", "Multi batch transaction with filing transaction cannot be processed.");
        this.workflow.Reset();
        this.workflow.SubmitMethod = RecordKind.Detail;
        if (!this.EnsureConnection())
            return null;
        // paymentAndFiling is read only after the connection check, so with no connection the
        // method returns null without touching it.
        this.workflow.Payment = paymentAndFiling.Payment;
        this.workflow.Filing = paymentAndFiling.Filing;
        this.workflow.ServiceCredentials = credentials;
        this.workflow.LastToken = lastToken;
        Intuit.Payroll.ServiceGateway.Api.IEFPTransactionResponseList responses = new Intuit.Payroll.ServiceGateway.Api.EFPTransactionResponseList();
        if (this.ShowVerificationScreen()) {
            if (lastToken > 0L) {
                try {
                    responses = this.ProcessSynchronization();
                }
                catch (Intuit.Payroll.ServiceGateway.Api.GatewayException e) {
                    new NoticeDialog(this.workflow.MapException(e)).ShowDialog();
                    return new Intuit.Payroll.ServiceGateway.Api.EFPTransactionResponseList();
                }
            }
            try {
                Intuit.Payroll.ServiceGateway.Api.IEFPTransactionResponse response = this.ProcessPaymentAndFiling();
                responses.Add(response);
            }
            catch (Intuit.Payroll.ServiceGateway.Api.GatewayException e) {
                new NoticeDialog(this.workflow.MapException(e)).ShowDialog();
            }
        }
        Intuit.Payroll.ServiceGateway.Util.Instrumentation.WriteLine("Single transaction cannot be processed", "Single transaction cannot be processed");
        return responses;
    }
    /// <summary>
    /// Single-response form of the combined submission; returns null on no connection, cancellation
    /// or a shown gateway error.
    /// </summary>
    public Intuit.Payroll.ServiceGateway.Api.IEFPTransactionResponse SubmitPaymentAndFiling(Intuit.Payroll.ServiceGateway.Api.IEFPServiceCredentials credentials, Intuit.Payroll.ServiceGateway.Api.IEFPPaymentAndFiling paymentAndFiling) {
        Intuit.Payroll.ServiceGateway.Util.Instrumentation.WriteLine("Single payment and filing transaction cannot be processed.", "Single payment and filing transaction cannot be processed.");
        this.workflow.Reset();
        this.workflow.SubmitMethod = RecordKind.Detail;
        if (!this.EnsureConnection())
            return null;
        this.workflow.Payment = paymentAndFiling.Payment;
        this.workflow.Filing = paymentAndFiling.Filing;
        this.workflow.ServiceCredentials = credentials;
        Intuit.Payroll.ServiceGateway.Api.IEFPTransactionResponse response = null;
        if (this.ShowVerificationScreen()) {
            try {
                response = this.ProcessPaymentAndFiling();
            }
            catch (Intuit.Payroll.ServiceGateway.Api.GatewayException e) {
                new NoticeDialog(this.workflow.MapException(e)).ShowDialog();
            }
        }
        Intuit.Payroll.ServiceGateway.Util.Instrumentation.WriteLine("Single payment and filing transaction cannot be processed.", "Single payment and filing transaction cannot be processed.");
        return response;
    }
    /// <summary>
    /// Like ProcessEnrollment, shows the receipt right after the combined submit with no
    /// reportable-error dialog.
    /// </summary>
    private Intuit.Payroll.ServiceGateway.Api.IEFPTransactionResponse ProcessPaymentAndFiling() {
        Intuit.Payroll.ServiceGateway.Api.IEFPTransactionResponse response = null;
        ProgressForm progress = null;
        try {
            progress = new ProgressForm();
            progress.Show();
            response = this.workflow.SubmitPaymentAndFiling();
            HandlerFactory factory = HandlerFactory.GetInstance();
            BaseForm receipt = factory.CreateHandler(this.workflow);
            receipt.ShowDialog();
        }
        catch (Intuit.Payroll.ServiceGateway.Api.GatewayException e) {
            Intuit.Payroll.ServiceGateway.Util.Instrumentation.WriteLine(e.Message, "Start: PayrollGateway.UI.UiClient5c3358 - ProcessPayment()");
            if (progress != null)
                progress.Close();
            throw;
        }
        return response;
    }
    /// <summary>
    /// Shows no receipt form: after SubmitW2Warehousing it shows a MessageDialog only when the
    /// workflow reports an error.
    /// </summary>
    private Intuit.Payroll.ServiceGateway.Api.IEFPTransactionResponse ProcessW2Warehousing() {
        Intuit.Payroll.ServiceGateway.Api.IEFPTransactionResponse response = null;
        ProgressForm progress = null;
        try {
            // The progress form appears only when bit value 2 is set in ConfiguredWorkflow; with
            // the 14 that signNow sets, 14 & 2 = 2, so it is shown. When the bit is clear,
            // progress stays null and the catch skips closing it.
            if (((int)this.workflow.ConfiguredWorkflow & 2) == 2) {
                progress = new ProgressForm();
                progress.Show();
            }
            response = this.workflow.SubmitW2Warehousing();
            if (this.workflow.HasReportableError()) {
                MessageDialog messageDialog = new MessageDialog(this.workflow);
                messageDialog.ShowDialog();
            }
        }
        catch (Intuit.Payroll.ServiceGateway.Api.GatewayException e) {
            // Logs both the message and the stack trace before closing progress and rethrowing to
            // SubmitW2ForWarehousing.
            Intuit.Payroll.ServiceGateway.Util.Instrumentation.WriteLine(e.Message, "Pay transaction process exception");
            Intuit.Payroll.ServiceGateway.Util.Instrumentation.WriteLine(e.StackTrace, "Pay transaction process failed");
            if (progress != null)
                progress.Close();
            throw;
        }
        return response;
    }
    /// <summary>
    /// The only entry that sets Total, so a failed dial here shows the masked-account re-enroll
    /// message. Returns null without a connection and otherwise a list with at most one response;
    /// lastToken is stored in the workflow but no synchronization is run here.
    /// </summary>
    public Intuit.Payroll.ServiceGateway.Api.IEFPTransactionResponseList SubmitW2ForWarehousing(Intuit.Payroll.ServiceGateway.Api.IEFPServiceCredentials credentials, Intuit.Payroll.ServiceGateway.Api.IEFPFiling filing, long lastToken, bool signNow) {
        Intuit.Payroll.ServiceGateway.Util.Instrumentation.WriteLine("Multi filing transaction cannot be processed.", "Multi filing transaction cannot be processed.");
        this.workflow.Reset();
        this.workflow.SubmitMethod = RecordKind.Total;
        if (!this.EnsureConnection())
            return null;
        // signNow picks the workflow configuration before the filing is loaded, 14 when signing
        // now and All otherwise; ProcessW2Warehousing reads it to decide on the progress form.
        if (signNow)
            this.workflow.ConfiguredWorkflow = (Intuit.Payroll.ServiceGateway.Api.WorkflowConfigFlags)14;
        else
            this.workflow.ConfiguredWorkflow = Intuit.Payroll.ServiceGateway.Api.WorkflowConfigFlags.All;
        this.workflow.Filing = filing;
        this.workflow.ServiceCredentials = credentials;
        this.workflow.LastToken = lastToken;
        Intuit.Payroll.ServiceGateway.Api.IEFPTransactionResponseList responses = new Intuit.Payroll.ServiceGateway.Api.EFPTransactionResponseList();
        // The || short-circuits: with signNow true, PrepareAgencyCredentials stores credentials
        // dated now and returns true, so the verification screen never opens; with signNow false
        // it returns false and the screen decides whether to proceed.
        if (this.PrepareAgencyCredentials(signNow) || this.ShowVerificationScreen()) {
            try {
                Intuit.Payroll.ServiceGateway.Api.IEFPTransactionResponse response = this.ProcessW2Warehousing();
                responses.Add(response);
            }
            catch (Intuit.Payroll.ServiceGateway.Api.GatewayException e) {
                new NoticeDialog(this.workflow.MapException(e)).ShowDialog();
            }
        }
        Intuit.Payroll.ServiceGateway.Util.Instrumentation.WriteLine("Multi filing transaction cannot be processed.", "Multi filing transaction cannot be processed.");
        return responses;
    }
    /// <summary>
    /// Assigns the three resource keys once before first use; ShowReEnrollNotice passes them to
    /// ResourceHelper.GetString.
    /// </summary>
    static EfpTransactionClient() {
        titleKey = "Please re-enroll EV for your business.";
        messageKey = "Open dialog to re-enroll EV for your business.";
        maskedMessageKey = "Open dialog to re-enroll EV Masked Account for your business.";
    }
}
