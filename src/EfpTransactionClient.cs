class EfpTransactionClient {
    private EfpTransactionWorkflow workflow;
    private static readonly string titleKey;
    private static readonly string messageKey;
    private static readonly string maskedMessageKey;
    public EfpTransactionClient() {
        workflow = new EfpTransactionWorkflow();
    }
    private bool EnsureConnection() {
        if (!Intuit.Payroll.ServiceGateway.Util.WinInetWrapper.IsConnectedToInternet()) {
            Intuit.Payroll.ServiceGateway.Util.Instrumentation.WriteLine("Network connection is not available", "Network connection is not available");
            return this.TryDialConnection();
        }
        return true;
    }
    private bool TryDialConnection() {
        if (System.Windows.Forms.MessageBox.Show("Network connection is not available. Do you want to dial the connection (using dialup)?", "Network connection is not available. Do you want to dial the connection (using dialup)?", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) != System.Windows.Forms.DialogResult.Yes) {
            return false;
        }
        int connection = 0;
        int k = Intuit.Payroll.ServiceGateway.Util.WinInetWrapper.InternetDial(System.IntPtr.Zero, "", 8192, ref connection, 0);
        if (k != 0) {
            this.ShowReEnrollNotice();
            return false;
        }
        return true;
    }
    private void ShowReEnrollNotice() {
        string h = Intuit.Payroll.ServiceGateway.Util.ResourceHelper.GetString(titleKey);
        string p = Intuit.Payroll.ServiceGateway.Util.ResourceHelper.GetString(messageKey);
        if (this.workflow.SubmitMethod == RecordKind.Total) {
            p = Intuit.Payroll.ServiceGateway.Util.ResourceHelper.GetString(maskedMessageKey);
        }
        new NoticeDialog(new NameValuePair(h, p)).ShowDialog();
    }
    private bool ShowVerificationScreen() {
        this.workflow.InitializeCredentials();
        HandlerFactory2 h = HandlerFactory2.GetInstance();
        IDialogResultProvider k = h.CreateHandler(this.workflow);
        if (k != null && k.GetDialogResult() != System.Windows.Forms.DialogResult.OK) {
            Intuit.Payroll.ServiceGateway.Util.Instrumentation.WriteLine("EV Screen Cancelled By USER", "EV Screen Cancelled By USER");
            return false;
        }
        return true;
    }
    private bool PrepareAgencyCredentials(bool signNow) {
        if (signNow) {
            var h = new Intuit.Payroll.ServiceGateway.Api.EFPAgencyCredentials();
            h.DateSigned = System.DateTime.Now;
            this.workflow.AgencyCredentials = h;
        }
        return signNow;
    }
    public Intuit.Payroll.ServiceGateway.Api.IEFPTransactionResponse SubmitPayment(Intuit.Payroll.ServiceGateway.Api.IEFPServiceCredentials credentials, Intuit.Payroll.ServiceGateway.Api.IEFPPayment payment) {
        Intuit.Payroll.ServiceGateway.Util.Instrumentation.WriteLine("Single transaction cannot be processed.", "Single transaction cannot be processed.");
        this.workflow.Reset();
        this.workflow.SubmitMethod = RecordKind.Header;
        if (!this.EnsureConnection())
            return null;
        this.workflow.Payment = payment;
        this.workflow.ServiceCredentials = credentials;
        Intuit.Payroll.ServiceGateway.Api.IEFPTransactionResponse h = null;
        if (this.ShowVerificationScreen()) {
            try {
                h = this.ProcessPayment();
            }
            catch (Intuit.Payroll.ServiceGateway.Api.GatewayException k) {
                new NoticeDialog(this.workflow.MapException(k)).ShowDialog();
            }
        }
        Intuit.Payroll.ServiceGateway.Util.Instrumentation.WriteLine("Single transaction cannot be processed.", "Single transaction cannot be processed.");
        return h;
    }
    private Intuit.Payroll.ServiceGateway.Api.IEFPTransactionResponse ProcessPayment() {
        Intuit.Payroll.ServiceGateway.Api.IEFPTransactionResponse h = null;
        ProgressForm k = null;
        try {
            k = new ProgressForm();
            k.Show();
            h = this.workflow.SubmitPayment();
            if (this.workflow.HasReportableError()) {
                MessageDialog p = new MessageDialog(this.workflow);
                p.ShowDialog();
            }
            HandlerFactory h2 = HandlerFactory.GetInstance();
            BaseForm k2 = h2.CreateHandler(this.workflow);
            k2.ShowDialog();
        }
        catch (Intuit.Payroll.ServiceGateway.Api.GatewayException k3) {
            Intuit.Payroll.ServiceGateway.Util.Instrumentation.WriteLine(k3.Message, "Start: PayrollGateway.UI.UiClient5c3358 - ProcessPayment()");
            if (k != null)
                k.Close();
            throw;
        }
        return h;
    }
    public Intuit.Payroll.ServiceGateway.Api.IEFPTransactionResponseList SubmitPaymentBatch(Intuit.Payroll.ServiceGateway.Api.IEFPServiceCredentials credentials, Intuit.Payroll.ServiceGateway.Api.IEFPPayment payment, long lastToken) {
        Intuit.Payroll.ServiceGateway.Util.Instrumentation.WriteLine("Single transaction cannot be processed.", "Single transaction cannot be processed.");
        this.workflow.Reset();
        this.workflow.SubmitMethod = RecordKind.Header;
        if (!this.EnsureConnection())
            return null;
        this.workflow.Payment = payment;
        this.workflow.ServiceCredentials = credentials;
        this.workflow.LastToken = lastToken;
        Intuit.Payroll.ServiceGateway.Api.IEFPTransactionResponseList k = new Intuit.Payroll.ServiceGateway.Api.EFPTransactionResponseList();
        if (this.ShowVerificationScreen()) {
            if (lastToken > 0L) {
                try {
                    k = this.ProcessSynchronization();
                }
                catch (Intuit.Payroll.ServiceGateway.Api.GatewayException h2) {
                    new NoticeDialog(this.workflow.MapException(h2)).ShowDialog();
                    return new Intuit.Payroll.ServiceGateway.Api.EFPTransactionResponseList();
                }
            }
            try {
                Intuit.Payroll.ServiceGateway.Api.IEFPTransactionResponse h = this.ProcessPayment();
                k.Add(h);
            }
            catch (Intuit.Payroll.ServiceGateway.Api.GatewayException h3) {
                Intuit.Payroll.ServiceGateway.Util.Instrumentation.WriteLine("Multi Batch transaction cannot be processed.", "Multi Batch transaction cannot be processed.");
                new NoticeDialog(this.workflow.MapException(h3)).ShowDialog();
            }
        }
        Intuit.Payroll.ServiceGateway.Util.Instrumentation.WriteLine("Single transaction cannot be processed", "Single transaction cannot be processed");
        return k;
    }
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
        if (isPending)
            this.workflow.AgencyCredentials = agencyCredentials;
        Intuit.Payroll.ServiceGateway.Api.IEFPTransactionCredRespList k = null;
        if (this.ShowVerificationScreen()) {
            k = new Intuit.Payroll.ServiceGateway.Api.EFPTransactionCredRespList();
            k.StoreCredential = this.workflow.IsPending;
            if (k.StoreCredential)
                k.AgencyCredentials = this.workflow.AgencyCredentials;
            if (lastToken > 0L) {
                try {
                    k.TransactionResponseList = this.ProcessSynchronization();
                }
                catch (Intuit.Payroll.ServiceGateway.Api.GatewayException h2) {
                    new NoticeDialog(this.workflow.MapException(h2)).ShowDialog();
                    return k;
                }
            }
            try {
                Intuit.Payroll.ServiceGateway.Api.IEFPTransactionResponse h = null;
                h = this.ProcessPayment();
                k.TransactionResponseList.Add(h);
            }
            catch (Intuit.Payroll.ServiceGateway.Api.GatewayException h3) {
                Intuit.Payroll.ServiceGateway.Util.Instrumentation.WriteLine("Multi Batch transaction cannot be processed.", "Multi Batch transaction cannot be processed.");
                new NoticeDialog(this.workflow.MapException(h3)).ShowDialog();
            }
        }
        Intuit.Payroll.ServiceGateway.Util.Instrumentation.WriteLine("Multi Batch transaction cannot be processed.", "Multi Batch transaction cannot be processed.");
        return k;
    }
    public Intuit.Payroll.ServiceGateway.Api.IEFPTransactionResponseList FetchTransactionList(Intuit.Payroll.ServiceGateway.Api.IEFPServiceCredentials credentials, long lastToken) {
        if (!this.EnsureConnection())
            return new Intuit.Payroll.ServiceGateway.Api.EFPTransactionResponseList();
        Intuit.Payroll.ServiceGateway.Util.Instrumentation.WriteLine("Api cannot be called", "Api cannot be called");
        this.workflow.Reset();
        this.workflow.ServiceCredentials = credentials;
        this.workflow.LastToken = lastToken;
        Intuit.Payroll.ServiceGateway.Api.IEFPTransactionResponseList h = null;
        try {
            h = this.ProcessSynchronization();
        }
        catch (Intuit.Payroll.ServiceGateway.Api.GatewayException h2) {
            new NoticeDialog(this.workflow.MapException(h2)).ShowDialog();
        }
        Intuit.Payroll.ServiceGateway.Util.Instrumentation.WriteLine("Api cannot be called", "Api cannot be called");
        return h;
    }
    private Intuit.Payroll.ServiceGateway.Api.IEFPTransactionResponseList ProcessSynchronization() {
        Intuit.Payroll.ServiceGateway.Api.IEFPTransactionResponseList h = null;
        ProgressForm k = null;
        try {
            k = new ProgressForm();
            k.Show();
            h = this.workflow.SynchronizeTransactions();
        }
        catch (Intuit.Payroll.ServiceGateway.Api.GatewayException k2) {
            Intuit.Payroll.ServiceGateway.Util.Instrumentation.WriteLine(k2.Message, "Start: PayrollGateway.UI.UiClient5c3358 - ProcessPayment()");
            if (k != null)
                k.Close();
            if (!(k2 is Intuit.Payroll.ServiceGateway.Api.ValidationException) || this.workflow.LastToken != 0L)
                throw;
        }
        return h;
    }
    public Intuit.Payroll.ServiceGateway.Api.IEFPTransactionResponse SubmitEnrollment(Intuit.Payroll.ServiceGateway.Api.IEFPServiceCredentials credentials, Intuit.Payroll.ServiceGateway.Api.IEFPEnrollment enrollment) {
        Intuit.Payroll.ServiceGateway.Util.Instrumentation.WriteLine("Processing single pending enrollment is not allowed.", "Processing single pending enrollment is not allowed.");
        this.workflow.Reset();
        this.workflow.SubmitMethod = RecordKind.Begin;
        if (!this.EnsureConnection())
            return null;
        this.workflow.Enrollment = enrollment;
        this.workflow.ServiceCredentials = credentials;
        Intuit.Payroll.ServiceGateway.Api.IEFPTransactionResponse h = null;
        if (this.ShowVerificationScreen()) {
            try {
                h = this.ProcessEnrollment();
            }
            catch (Intuit.Payroll.ServiceGateway.Api.GatewayException k) {
                new NoticeDialog(this.workflow.MapException(k)).ShowDialog();
            }
        }
        Intuit.Payroll.ServiceGateway.Util.Instrumentation.WriteLine("Processing single pending enrollment is not allowed.", "Processing single pending enrollment is not allowed.");
        return h;
    }
    private Intuit.Payroll.ServiceGateway.Api.IEFPTransactionResponse ProcessEnrollment() {
        Intuit.Payroll.ServiceGateway.Api.IEFPTransactionResponse h = null;
        ProgressForm k = null;
        try {
            k = new ProgressForm();
            k.Show();
            h = this.workflow.SubmitEnrollment();
            HandlerFactory h2 = HandlerFactory.GetInstance();
            BaseForm k2 = h2.CreateHandler(this.workflow);
            k2.ShowDialog();
        }
        catch (Intuit.Payroll.ServiceGateway.Api.GatewayException k3) {
            Intuit.Payroll.ServiceGateway.Util.Instrumentation.WriteLine(k3.Message, "Start: PayrollGateway.UI.UiClient5c3358 - ProcessPayment()");
            if (k != null)
                k.Close();
            throw;
        }
        return h;
    }
    public Intuit.Payroll.ServiceGateway.Api.IEFPTransactionResponse SubmitFiling(Intuit.Payroll.ServiceGateway.Api.IEFPServiceCredentials credentials, Intuit.Payroll.ServiceGateway.Api.IEFPFiling filing) {
        Intuit.Payroll.ServiceGateway.Util.Instrumentation.WriteLine("Single filing transaction cannot be processed.", "Single filing transaction cannot be processed.");
        this.workflow.Reset();
        this.workflow.SubmitMethod = RecordKind.End;
        if (!this.EnsureConnection())
            return null;
        this.workflow.Filing = filing;
        this.workflow.ServiceCredentials = credentials;
        Intuit.Payroll.ServiceGateway.Api.IEFPTransactionResponse h = null;
        if (this.ShowVerificationScreen()) {
            try {
                h = this.ProcessFiling();
            }
            catch (Intuit.Payroll.ServiceGateway.Api.GatewayException k) {
                new NoticeDialog(this.workflow.MapException(k)).ShowDialog();
            }
        }
        Intuit.Payroll.ServiceGateway.Util.Instrumentation.WriteLine("Single filing transaction cannot be processed.", "Single filing transaction cannot be processed.");
        return h;
    }
    private Intuit.Payroll.ServiceGateway.Api.IEFPTransactionResponse ProcessFiling() {
        Intuit.Payroll.ServiceGateway.Api.IEFPTransactionResponse h = null;
        ProgressForm k = null;
        try {
            k = new ProgressForm();
            k.Show();
            h = this.workflow.SubmitFiling();
            if (this.workflow.HasReportableError()) {
                MessageDialog p = new MessageDialog(this.workflow);
                p.ShowDialog();
            }
            HandlerFactory h2 = HandlerFactory.GetInstance();
            BaseForm k2 = h2.CreateHandler(this.workflow);
            k2.ShowDialog();
        }
        catch (Intuit.Payroll.ServiceGateway.Api.GatewayException k3) {
            Intuit.Payroll.ServiceGateway.Util.Instrumentation.WriteLine(k3.Message, "Start: PayrollGateway.UI.UiClient5c3358 - ProcessPayment()");
            if (k != null)
                k.Close();
            throw;
        }
        return h;
    }
    public Intuit.Payroll.ServiceGateway.Api.IEFPTransactionResponseList SubmitFilingBatch(Intuit.Payroll.ServiceGateway.Api.IEFPServiceCredentials credentials, Intuit.Payroll.ServiceGateway.Api.IEFPFiling filing, long lastToken) {
        Intuit.Payroll.ServiceGateway.Util.Instrumentation.WriteLine("Single filing transaction cannot be processed.", "Single filing transaction cannot be processed.");
        this.workflow.Reset();
        this.workflow.SubmitMethod = RecordKind.End;
        if (!this.EnsureConnection())
            return null;
        this.workflow.Filing = filing;
        this.workflow.ServiceCredentials = credentials;
        this.workflow.LastToken = lastToken;
        Intuit.Payroll.ServiceGateway.Api.IEFPTransactionResponseList k = new Intuit.Payroll.ServiceGateway.Api.EFPTransactionResponseList();
        if (this.ShowVerificationScreen()) {
            if (lastToken > 0L) {
                try {
                    k = this.ProcessSynchronization();
                }
                catch (Intuit.Payroll.ServiceGateway.Api.GatewayException h2) {
                    new NoticeDialog(this.workflow.MapException(h2)).ShowDialog();
                    return new Intuit.Payroll.ServiceGateway.Api.EFPTransactionResponseList();
                }
            }
            try {
                Intuit.Payroll.ServiceGateway.Api.IEFPTransactionResponse h = this.ProcessFiling();
                k.Add(h);
            }
            catch (Intuit.Payroll.ServiceGateway.Api.GatewayException h3) {
                new NoticeDialog(this.workflow.MapException(h3)).ShowDialog();
            }
        }
        Intuit.Payroll.ServiceGateway.Util.Instrumentation.WriteLine("Single filing transaction cannot be processed", "Single filing transaction cannot be processed");
        return k;
    }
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
        Intuit.Payroll.ServiceGateway.Api.IEFPTransactionCredRespList k = null;
        if (this.ShowVerificationScreen()) {
            k = new Intuit.Payroll.ServiceGateway.Api.EFPTransactionCredRespList();
            k.StoreCredential = this.workflow.IsPending;
            if (k.StoreCredential)
                k.AgencyCredentials = this.workflow.AgencyCredentials;
            if (lastToken > 0L) {
                try {
                    k.TransactionResponseList = this.ProcessSynchronization();
                }
                catch (Intuit.Payroll.ServiceGateway.Api.GatewayException h2) {
                    new NoticeDialog(this.workflow.MapException(h2)).ShowDialog();
                    return k;
                }
            }
            try {
                Intuit.Payroll.ServiceGateway.Api.IEFPTransactionResponse h = null;
                h = this.ProcessFiling();
                k.TransactionResponseList.Add(h);
            }
            catch (Intuit.Payroll.ServiceGateway.Api.GatewayException h3) {
                new NoticeDialog(this.workflow.MapException(h3)).ShowDialog();
            }
        }
        Intuit.Payroll.ServiceGateway.Util.Instrumentation.WriteLine("Single transaction cannot be processed", "Single transaction cannot be processed");
        return k;
    }
    public Intuit.Payroll.ServiceGateway.Api.IEFPTransactionResponseList SubmitPaymentAndFilingBatch(Intuit.Payroll.ServiceGateway.Api.IEFPServiceCredentials credentials, Intuit.Payroll.ServiceGateway.Api.IEFPPaymentAndFiling paymentAndFiling, long lastToken) {
        Intuit.Payroll.ServiceGateway.Util.Instrumentation.WriteLine("Multi batch transaction with filing transaction cannot be processed.", "Multi batch transaction with filing transaction cannot be processed.");
        this.workflow.Reset();
        this.workflow.SubmitMethod = RecordKind.Detail;
        if (!this.EnsureConnection())
            return null;
        this.workflow.Payment = paymentAndFiling.Payment;
        this.workflow.Filing = paymentAndFiling.Filing;
        this.workflow.ServiceCredentials = credentials;
        this.workflow.LastToken = lastToken;
        Intuit.Payroll.ServiceGateway.Api.IEFPTransactionResponseList k = new Intuit.Payroll.ServiceGateway.Api.EFPTransactionResponseList();
        if (this.ShowVerificationScreen()) {
            if (lastToken > 0L) {
                try {
                    k = this.ProcessSynchronization();
                }
                catch (Intuit.Payroll.ServiceGateway.Api.GatewayException h2) {
                    new NoticeDialog(this.workflow.MapException(h2)).ShowDialog();
                    return new Intuit.Payroll.ServiceGateway.Api.EFPTransactionResponseList();
                }
            }
            try {
                Intuit.Payroll.ServiceGateway.Api.IEFPTransactionResponse h = this.ProcessPaymentAndFiling();
                k.Add(h);
            }
            catch (Intuit.Payroll.ServiceGateway.Api.GatewayException h3) {
                new NoticeDialog(this.workflow.MapException(h3)).ShowDialog();
            }
        }
        Intuit.Payroll.ServiceGateway.Util.Instrumentation.WriteLine("Single transaction cannot be processed", "Single transaction cannot be processed");
        return k;
    }
    public Intuit.Payroll.ServiceGateway.Api.IEFPTransactionResponse SubmitPaymentAndFiling(Intuit.Payroll.ServiceGateway.Api.IEFPServiceCredentials credentials, Intuit.Payroll.ServiceGateway.Api.IEFPPaymentAndFiling paymentAndFiling) {
        Intuit.Payroll.ServiceGateway.Util.Instrumentation.WriteLine("Single payment and filing transaction cannot be processed.", "Single payment and filing transaction cannot be processed.");
        this.workflow.Reset();
        this.workflow.SubmitMethod = RecordKind.Detail;
        if (!this.EnsureConnection())
            return null;
        this.workflow.Payment = paymentAndFiling.Payment;
        this.workflow.Filing = paymentAndFiling.Filing;
        this.workflow.ServiceCredentials = credentials;
        Intuit.Payroll.ServiceGateway.Api.IEFPTransactionResponse h = null;
        if (this.ShowVerificationScreen()) {
            try {
                h = this.ProcessPaymentAndFiling();
            }
            catch (Intuit.Payroll.ServiceGateway.Api.GatewayException k) {
                new NoticeDialog(this.workflow.MapException(k)).ShowDialog();
            }
        }
        Intuit.Payroll.ServiceGateway.Util.Instrumentation.WriteLine("Single payment and filing transaction cannot be processed.", "Single payment and filing transaction cannot be processed.");
        return h;
    }
    private Intuit.Payroll.ServiceGateway.Api.IEFPTransactionResponse ProcessPaymentAndFiling() {
        Intuit.Payroll.ServiceGateway.Api.IEFPTransactionResponse h = null;
        ProgressForm k = null;
        try {
            k = new ProgressForm();
            k.Show();
            h = this.workflow.SubmitPaymentAndFiling();
            HandlerFactory h2 = HandlerFactory.GetInstance();
            BaseForm k2 = h2.CreateHandler(this.workflow);
            k2.ShowDialog();
        }
        catch (Intuit.Payroll.ServiceGateway.Api.GatewayException k3) {
            Intuit.Payroll.ServiceGateway.Util.Instrumentation.WriteLine(k3.Message, "Start: PayrollGateway.UI.UiClient5c3358 - ProcessPayment()");
            if (k != null)
                k.Close();
            throw;
        }
        return h;
    }
    private Intuit.Payroll.ServiceGateway.Api.IEFPTransactionResponse ProcessW2Warehousing() {
        Intuit.Payroll.ServiceGateway.Api.IEFPTransactionResponse h = null;
        ProgressForm k = null;
        try {
            if (((int)this.workflow.ConfiguredWorkflow & 2) == 2) {
                k = new ProgressForm();
                k.Show();
            }
            h = this.workflow.SubmitW2Warehousing();
            if (this.workflow.HasReportableError()) {
                MessageDialog k2 = new MessageDialog(this.workflow);
                k2.ShowDialog();
            }
        }
        catch (Intuit.Payroll.ServiceGateway.Api.GatewayException k3) {
            Intuit.Payroll.ServiceGateway.Util.Instrumentation.WriteLine(k3.Message, "Pay transaction process exception");
            Intuit.Payroll.ServiceGateway.Util.Instrumentation.WriteLine(k3.StackTrace, "Pay transaction process failed");
            if (k != null)
                k.Close();
            throw;
        }
        return h;
    }
    public Intuit.Payroll.ServiceGateway.Api.IEFPTransactionResponseList SubmitFilingBatchConditional(Intuit.Payroll.ServiceGateway.Api.IEFPServiceCredentials credentials, Intuit.Payroll.ServiceGateway.Api.IEFPFiling filing, long lastToken, bool signNow) {
        Intuit.Payroll.ServiceGateway.Util.Instrumentation.WriteLine("Multi filing transaction cannot be processed.", "Multi filing transaction cannot be processed.");
        this.workflow.Reset();
        this.workflow.SubmitMethod = RecordKind.Total;
        if (!this.EnsureConnection())
            return null;
        if (signNow)
            this.workflow.ConfiguredWorkflow = (Intuit.Payroll.ServiceGateway.Api.WorkflowConfigFlags)14;
        else
            this.workflow.ConfiguredWorkflow = unchecked((Intuit.Payroll.ServiceGateway.Api.WorkflowConfigFlags)(-1));
        this.workflow.Filing = filing;
        this.workflow.ServiceCredentials = credentials;
        this.workflow.LastToken = lastToken;
        Intuit.Payroll.ServiceGateway.Api.IEFPTransactionResponseList k = new Intuit.Payroll.ServiceGateway.Api.EFPTransactionResponseList();
        if (this.PrepareAgencyCredentials(signNow) || this.ShowVerificationScreen()) {
            try {
                Intuit.Payroll.ServiceGateway.Api.IEFPTransactionResponse h = this.ProcessW2Warehousing();
                k.Add(h);
            }
            catch (Intuit.Payroll.ServiceGateway.Api.GatewayException h2) {
                new NoticeDialog(this.workflow.MapException(h2)).ShowDialog();
            }
        }
        Intuit.Payroll.ServiceGateway.Util.Instrumentation.WriteLine("Multi filing transaction cannot be processed.", "Multi filing transaction cannot be processed.");
        return k;
    }
    static EfpTransactionClient() {
        titleKey = "Please re-enroll EV for your business.";
        messageKey = "Open dialog to re-enroll EV for your business.";
        maskedMessageKey = "Open dialog to re-enroll EV Masked Account for your business.";
    }
}
