/*
 * Holds the state of one electronic payment, filing, enrollment or W-2 warehousing exchange and
 * sends it to the EFP service. Callers set SubmitMethod, Payment, Filing or Enrollment, and the
 * service and agency credentials, then call InitializeCredentials to pick an enrollment group and
 * its credential data from the rules broker. Each Submit method builds a request from the same
 * shared fields, times the call, and keeps only the first response. HasReportableError and
 * GetErrorMessage then read that stored response, and Reset clears the fields so the object can be
 * used for the next transaction.
 */
using System;
using Intuit.Payroll.ServiceGateway.Api;
using Intuit.Payroll.ServiceGateway.Util;
using Intuit.Payroll.ServiceGateway.Util.Diagnostics;
using Rules = Intuit.Payroll.Rules;

/// <summary>
/// This class contains gateway data accessed by various components throughout the UI.
/// </summary>
internal class EfpTransactionWorkflow
{
    // Constructor
    public EfpTransactionWorkflow() { errorMapper = new ErrorMessageMapper(this); }

    /// <summary>
    /// Sets the enrollment group that InitializeCredentials uses when SubmitMethod is
    /// RecordKind.Total, the one case that needs no payment, filing or enrollment.
    /// </summary>
    static EfpTransactionWorkflow()
    {
        defaultEnrollmentGroupId = "W2";
    }

    /// <summary>
    /// Clears every per-transaction field and sets SubmitMethod back to Unknown, so
    /// InitializeCredentials throws until a new method is set. ConfiguredWorkflow and the error
    /// mapper keep their values.
    /// </summary>
    public void Reset()
    {
        LastToken = 0;
        agencyCredentials = null;
        credentialData = null;
        enrollmentGroup = null;
        payment = null;
        enrollment = null;
        filing = null;
        serviceCredentials = null;
        transactionResponseList = null;
        transactionResponse = null;
        submitMethod = RecordKind.Unknown;
        isPending = false;
    }

    /// <summary>
    /// Hands the exception to the mapper built in the constructor, which was given this workflow.
    /// </summary>
    public NameValuePair MapException(GatewayException exception)
    {
        return errorMapper.CreateErrorMessage(exception);
    }

    public RecordKind SubmitMethod
    {
        get { return submitMethod; }
        set { submitMethod = value; }
    }

    public long LastToken
    {
        get { return lastToken; }
        set { lastToken = value; }
    }

    public WorkflowConfigFlags ConfiguredWorkflow
    {
        get { return configuredWorkflow; }
        set { configuredWorkflow = value; }
    }

    public IEFPPayment Payment
    {
        get { return payment; }
        set { payment = value; }
    }

    public IEFPEnrollment Enrollment
    {
        get { return enrollment; }
        set { enrollment = value; }
    }

    public Rules.Api.IEnrollmentGroup EnrollmentGroup
    {
        get { return enrollmentGroup; }
    }

    public IEFPFiling Filing
    {
        get { return filing; }
        set { filing = value; }
    }

    public Rules.Api.ICredentialData CredentialData
    {
        get { return credentialData; }
    }

    public IEFPAgencyCredentials AgencyCredentials
    {
        get { return agencyCredentials; }
        // Order matters: SenderEmail is copied only if ServiceCredentials was assigned before this
        // setter runs. Setting the service credentials afterwards leaves their sender email
        // unchanged.
        set
        {
            agencyCredentials = value;

            if (null != serviceCredentials)
            {
                // An empty or null agency email leaves any existing SenderEmail in place rather
                // than blanking it.
                if (false == String.IsNullOrEmpty(agencyCredentials.EmailAddress))
                    serviceCredentials.SenderEmail = agencyCredentials.EmailAddress;
            }
        }
    }

    public IEFPServiceCredentials ServiceCredentials
    {
        get { return serviceCredentials; }
        set { serviceCredentials = value; }
    }

    public IEFPTransactionResponse TransactionResponse
    {
        get { return transactionResponse; }
    }

    public bool IsPending
    {
        get { return isPending; }
        set { isPending = value; }
    }

    /// <summary>
    /// Needs Filing to be set, because the template is looked up by Filing.FormTemplateId through
    /// the rules broker's form rules.
    /// </summary>
    public Rules.Api.IRulesFormTemplate LoadFormTemplate()
    {
        // Find the form template of the filing
        Rules.Api.IFormRulesInfo objRuleSource = Rules.Api.RulesObjectBroker.GetInstance().GetFormRulesInfo();
        Rules.Api.IRulesFormTemplate formTemplateInfo = objRuleSource.GetFormTemplateByFormTemplateID(Filing.FormTemplateId);

        return formTemplateInfo;
    }

    #region -- RULESv1 API-based configuration management --
    /// <summary>
    /// Call after SubmitMethod and the matching Payment, Filing or Enrollment are set. The first
    /// switch picks where the enrollment group id comes from, and the second picks which credential
    /// data to load from that group.
    /// </summary>
    public void InitializeCredentials()
    {
        Instrumentation.WriteLine("", "");
        string enrollmentGroupId = string.Empty;

        switch (SubmitMethod)
        {
            // Begin reads the group id straight from the Enrollment, so Enrollment must be set
            // first.
            case RecordKind.Begin:
                enrollmentGroupId = GetEnrollmentEnrollmentGroupId();
                break;
            case RecordKind.End:
            case RecordKind.Detail:
            case RecordKind.Separator:
                // End, Detail and Separator take the group from the filing's form template, so
                // Filing must be set.
                enrollmentGroupId = GetFilingEnrollmentGroupId();
                break;
            case RecordKind.Header:
            case RecordKind.Footer:
                // Header and Footer take the group from the payment template, so Payment must be
                // set.
                enrollmentGroupId = GetPaymentEnrollmentGroupId();
                break;
            case RecordKind.Total:
                enrollmentGroupId = defaultEnrollmentGroupId;
                break;
            default:
                // Reached only for Unknown or any other unlisted kind, such as after Reset.
                throw new ValidationException("");
        }

        Rules.Api.IRulesInfo rulesInfo = Rules.Api.RulesObjectBroker.GetInstance().GetRulesInfo();
        enrollmentGroup = rulesInfo.GetEnrollmentGroup(enrollmentGroupId);

        // A group id that the rules data does not know yields null here, and this stops the run
        // before any credential data is read.
        if (null == enrollmentGroup)
            throw new ValidationException("" + enrollmentGroupId);

        // Needs no default, because the first switch has already thrown for every kind not listed
        // here. Only Begin loads enrollment credential data; every other kind loads the group's
        // regular credential data.
        switch (SubmitMethod)
        {
            case RecordKind.Begin:
                credentialData = enrollmentGroup.GetEnrollmentCredentialData();
                break;
            case RecordKind.End:
            case RecordKind.Header:
            case RecordKind.Detail:
            case RecordKind.Total:
            case RecordKind.Footer:
            case RecordKind.Separator:
                credentialData = enrollmentGroup.GetCredentialData();
                break;
        }

        Instrumentation.WriteLine("", "");
    }

    private string GetPaymentEnrollmentGroupId()
    {
        // Rejects a payment with no template id, or one whose text form is empty, before any rules
        // lookup.
        if (null == payment.PaymentTemplateId || payment.PaymentTemplateId.ToString().Equals(string.Empty))
            throw new ValidationException("");

        Rules.Api.IRulesInfo rulesInfo = Rules.Api.RulesObjectBroker.GetInstance().GetRulesInfo();
        Rules.Api.IRulesPaymentTemplate paymentTemplate = rulesInfo.GetPaymentTemplate(payment.PaymentTemplateId);
        Rules.Api.ISubmitMethod submitMethodInfo = paymentTemplate.GetSubmitMethod("");
        string enrollmentGroupId = submitMethodInfo.EnrollmentGroupID;

        // The template exists but names no enrollment group, so the agency id is appended to the
        // exception text.
        if (enrollmentGroupId.Equals(string.Empty))
            throw new ValidationException("" + paymentTemplate.AgencyID);

        return enrollmentGroupId;
    }

    private string GetFilingEnrollmentGroupId()
    {
        // Runs the same checks as the payment path, but on the filing's form template id, before
        // LoadFormTemplate uses it.
        if (null == filing.FormTemplateId || filing.FormTemplateId.ToString().Equals(string.Empty))
            throw new ValidationException("");

        Rules.Api.IRulesFormTemplate formTemplate = LoadFormTemplate();
        Rules.Api.IFormSubmitMethod submitMethodInfo = formTemplate.GetSubmitMethod("");
        string enrollmentGroupId = submitMethodInfo.EnrollmentGroupID;

        if (enrollmentGroupId.Equals(string.Empty))
            throw new ValidationException("" + formTemplate.AgencyID);

        return enrollmentGroupId;
    }

    /// <summary>
    /// Unlike the payment and filing paths, there is no empty check here; an empty or null id fails
    /// later as an unknown group.
    /// </summary>
    private string GetEnrollmentEnrollmentGroupId()
    {
        return enrollment.EnrollmentGroupId;
    }

    /// <summary>
    /// Builds a payment-only request from the current Payment, AgencyCredentials and
    /// ServiceCredentials, and sends it synchronously.
    /// </summary>
    public Intuit.Payroll.ServiceGateway.Api.IEFPTransactionResponse SubmitPayment()
    {
        Instrumentation.WriteLine("", "");
        IEFPTransactionRequest transactionRequest = BuildPaymentRequest();
        IEFPService service = EFPObjectBroker.GetInstance().GetEFPService();

        // Times only the service call. Request building is left out, so the logged milliseconds
        // cover the round trip alone.
        Timer transactionTimer = new Timer();
        transactionTimer.Start();
        IEFPTransactionResponseList result = service.Submit(transactionRequest);
        transactionTimer.Stop();
        // Only the first response is kept for HasReportableError and GetErrorMessage. An empty
        // list stores null, which makes HasReportableError return false.
        transactionResponse = result.Count > 0 ? result.Item(0) : null;

        Instrumentation.WriteLine("", "", transactionTimer.TotalMilliseconds);
        return transactionResponse;
    }

    /// <summary>
    /// Asks the service for transactions after LastToken. The list is stored separately from
    /// transactionResponse, so the error checks ignore it, and LastToken is not advanced here.
    /// </summary>
    public Intuit.Payroll.ServiceGateway.Api.IEFPTransactionResponseList SynchronizeTransactions()
    {
        Instrumentation.WriteLine("", "");
        IEFPSynchronizeRequest request = new EFPSynchronizeRequest();
        request.LastToken = LastToken;
        request.ServiceCredentials = ServiceCredentials;

        IEFPService service = EFPObjectBroker.GetInstance().GetEFPService();
        transactionResponseList = service.Synchronize(request);

        return transactionResponseList;
    }

    private IEFPTransactionRequest BuildPaymentRequest()
    {
        IEFPTransactionRequest result = new EFPTransactionRequest();
        IEFPPaymentTransaction payment = new EFPPaymentTransaction() { Payment = Payment };

        // Only for templates the resolver accepts, the due date is recalculated and written onto
        // the Payment object that the workflow itself holds.
        if (PaymentDateResolver.IsValid(Payment.PaymentTemplateId))
        {
            EFPPayment PaymentImplementation = Payment as EFPPayment;

            // The due date can only be set on the concrete EFPPayment type, so any other
            // IEFPPayment implementation stops the build here.
            if (null == PaymentImplementation)
                throw new NullReferenceException("PaymentImplementation");

            DateTime DueDate = PaymentDateResolver.GetPaymentDueDate(Payment);

            // MinValue means no date was resolved, and the caller's existing DueDate is kept.
            if (DueDate != DateTime.MinValue)
                PaymentImplementation.DueDate = DueDate;
            
            // The cast returns the same object as Payment, so this assigns the reference already
            // set above.
            payment.Payment = PaymentImplementation;
        }

        // Every payment, filing and enrollment request asks for email notification. W-2
        // warehousing sets it to false instead.
        payment.TransactionHeader.AgencyCredentials = AgencyCredentials;
        payment.TransactionHeader.RequestsEmailNotification = true;

        result.PaymentTransaction = payment;
        result.ServiceCredentials = ServiceCredentials;

        return result;
    }

    /// <summary>
    /// Works like SubmitPayment but sends the payment and the filing together in one transaction.
    /// </summary>
    public Intuit.Payroll.ServiceGateway.Api.IEFPTransactionResponse SubmitPaymentAndFiling()
    {
        Instrumentation.WriteLine("", "");
        IEFPTransactionRequest transactionRequest = BuildPaymentAndFilingRequest();
        IEFPService service = EFPObjectBroker.GetInstance().GetEFPService();

        Timer transactionTimer = new Timer();
        transactionTimer.Start();
        IEFPTransactionResponseList result = service.Submit(transactionRequest);
        transactionTimer.Stop();
        transactionResponse = result.Count > 0 ? result.Item(0) : null;

        Instrumentation.WriteLine("", "", transactionTimer.TotalMilliseconds);
        return transactionResponse;
    }

    private IEFPTransactionRequest BuildPaymentAndFilingRequest()
    {
        IEFPTransactionRequest result = new EFPTransactionRequest();
        IEFPPaymentAndFilingTransaction paymentFilingTransaction = new EFPPaymentAndFilingTransaction() { Payment = Payment };

        if (PaymentDateResolver.IsValid(Payment.PaymentTemplateId))
        {
            EFPPayment PaymentImplementation = Payment as EFPPayment;

            if (null == PaymentImplementation)
                throw new NullReferenceException("PaymentImplementation");

            DateTime DueDate = PaymentDateResolver.GetPaymentDueDate(Payment);

            if (DueDate != DateTime.MinValue)
                PaymentImplementation.DueDate = DueDate;

            paymentFilingTransaction.Payment = PaymentImplementation;
        }

        // The filing is attached as is; only the payment gets due-date handling.
        paymentFilingTransaction.Filing = Filing;
        paymentFilingTransaction.TransactionHeader.AgencyCredentials = AgencyCredentials;
        paymentFilingTransaction.TransactionHeader.RequestsEmailNotification = true;
            
        result.PaymentAndFilingTransaction = paymentFilingTransaction;
        result.ServiceCredentials = ServiceCredentials;

        return result;
    }

    /// <summary>
    /// Builds the enrollment request inline rather than through a builder method, then submits it
    /// and keeps only the first response, in the same way as the other submit methods.
    /// </summary>
    public Intuit.Payroll.ServiceGateway.Api.IEFPTransactionResponse SubmitEnrollment()
    {
        Instrumentation.WriteLine("", "");
        IEFPEnrollmentTransaction enrollmentTransaction = new EFPEnrollmentTransaction();
        enrollmentTransaction.Enrollment = Enrollment;

        enrollmentTransaction.TransactionHeader.AgencyCredentials = AgencyCredentials;
        enrollmentTransaction.TransactionHeader.RequestsEmailNotification = true;

        IEFPTransactionRequest request = new EFPTransactionRequest();
        request.EnrollmentTransaction = enrollmentTransaction;
        request.ServiceCredentials = ServiceCredentials;

        IEFPService service = EFPObjectBroker.GetInstance().GetEFPService();

        Timer transactionTimer = new Timer();
        transactionTimer.Start();
        IEFPTransactionResponseList result = service.Submit(request);
        transactionTimer.Stop();

        transactionResponse = result.Count > 0 ? result.Item(0) : null;

        Instrumentation.WriteLine("", "", transactionTimer.TotalMilliseconds);
        return transactionResponse;
    }

    public Intuit.Payroll.ServiceGateway.Api.IEFPTransactionResponse SubmitFiling()
    {
        Instrumentation.WriteLine("", "");
        IEFPTransactionRequest transactionRequest = BuildFilingRequest();
        IEFPService service = EFPObjectBroker.GetInstance().GetEFPService();

        Timer transactionTimer = new Timer();
        transactionTimer.Start();
        IEFPTransactionResponseList result = service.Submit(transactionRequest);
        transactionTimer.Stop();
        transactionResponse = result.Count > 0 ? result.Item(0) : null;

        Instrumentation.WriteLine("", "", transactionTimer.TotalMilliseconds);
        return transactionResponse;
    }

    /// <summary>
    /// Sends the Filing unchanged with the agency and service credentials; no date resolution
    /// applies here.
    /// </summary>
    private IEFPTransactionRequest BuildFilingRequest()
    {
        IEFPFilingTransaction filingTransaction = new EFPFilingTransaction();
        filingTransaction.Filing = Filing;

        filingTransaction.TransactionHeader.AgencyCredentials = AgencyCredentials;
        filingTransaction.TransactionHeader.RequestsEmailNotification = true;

        IEFPTransactionRequest request = new EFPTransactionRequest();
        request.FilingTransaction = filingTransaction;
        request.ServiceCredentials = ServiceCredentials;

        return request;
    }

    /// <summary>
    /// Submits a W-2 warehousing transaction.
    /// </summary>
    public Intuit.Payroll.ServiceGateway.Api.IEFPTransactionResponse SubmitW2Warehousing()
    {
        Instrumentation.WriteLine("", "");
        IEFPTransactionRequest transactionRequest = BuildW2WarehousingRequest();
        IEFPService service = EFPObjectBroker.GetInstance().GetEFPService();

        Timer transactionTimer = new Timer();
        transactionTimer.Start();
        IEFPTransactionResponseList result = service.Submit(transactionRequest);
        transactionTimer.Stop();
        transactionResponse = result.Count > 0 ? result.Item(0) : null;

        Instrumentation.WriteLine("", "", transactionTimer.TotalMilliseconds);
        return transactionResponse;
    }

    /// <summary>
    /// Builds the W-2 warehousing transaction request.
    /// </summary>
    private IEFPTransactionRequest BuildW2WarehousingRequest()
    {
        IEFPW2WarehousingTransaction w2WarehousingTransaction = new EFPW2WarehousingTransaction();
        
        // These assignments change the shared Filing object itself, so after the build the
        // workflow's Filing keeps these fixed values for any later call.
        Filing.AgencyCode = "IP";
        Filing.FrequencyId = "RELEASE";
        Filing.FormTemplateId = "W2";
        Filing.AgencyDescription = "iPayroll";

        w2WarehousingTransaction.Filing = Filing;

        w2WarehousingTransaction.TransactionHeader.AgencyCredentials = AgencyCredentials;
        // Only warehousing carries ConfiguredWorkflow, which defaults to every flag set unless a
        // caller narrows it.
        w2WarehousingTransaction.ConfiguredWorkflow = ConfiguredWorkflow;
        w2WarehousingTransaction.TransactionHeader.RequestsEmailNotification = false;

        IEFPTransactionRequest request = new EFPTransactionRequest();
        request.W2WarehousingTransaction = w2WarehousingTransaction;
        request.ServiceCredentials = ServiceCredentials;

        return request;
    }
    #endregion

    public bool HasReportableError()
    {
        if (null != transactionResponse)
            if ((transactionResponse.Message != null) && (transactionResponse.Message.Length > 1))
                return IsIgnoredMessage(transactionResponse.Message) == false;
    
        return false;
    }

    /// <summary>
    /// Returns an empty string when HasReportableError is false, so callers can test the result for
    /// emptiness instead of null.
    /// </summary>
    public string GetErrorMessage()
    {
        string errorOrWarningResult = string.Empty;

        if (HasReportableError())
            errorOrWarningResult = transactionResponse.Message;
        
        return errorOrWarningResult;
    }

    private static bool IsIgnoredMessage(string message)
    {
        // The third argument makes the comparison case-insensitive, so a message that differs from
        // ignoredMessage only in letter case is still ignored.
        return string.Compare(message, ignoredMessage, true) == 0;
    }

    private ErrorMessageMapper errorMapper;
    private IEFPPayment payment;
    private IEFPEnrollment enrollment;
    private IEFPFiling filing;
    private IEFPServiceCredentials serviceCredentials;
    private IEFPTransactionResponse transactionResponse;
    /// <summary>
    /// Filled only by SynchronizeTransactions and cleared by Reset.
    /// </summary>
    private IEFPTransactionResponseList transactionResponseList;
    private Rules.Api.IEnrollmentGroup enrollmentGroup;
    private Rules.Api.ICredentialData credentialData;
    private IEFPAgencyCredentials agencyCredentials = null;
    private long lastToken;
    private RecordKind submitMethod;
    private bool isPending = false;
    private static readonly string defaultEnrollmentGroupId;
    private static readonly string ignoredMessage;
    /// <summary>
    /// The bitwise complement of the zero value turns on every bit, so a new workflow starts with
    /// all configured-workflow flags enabled.
    /// </summary>
    private WorkflowConfigFlags configuredWorkflow = ~default(WorkflowConfigFlags);
}
