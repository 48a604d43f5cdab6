/*
 * Turns a gateway failure into a problem and solution pair of user-facing texts, returned as a
 * NameValuePair with the problem as the name and the solution as the value. If the exception
 * already carries its own problem and solution messages, those are logged and passed through
 * unchanged. Otherwise the error type selects a pair of resource keys, which
 * ResourceHelper.GetString resolves to text. For several error types the chosen pair also depends
 * on the workflow's current SubmitMethod record kind, read at the moment of the call.
 */
using Intuit.Payroll.ServiceGateway.Api;
using Intuit.Payroll.ServiceGateway.Util;

internal class ErrorMessageMapper
{
    /// <summary>
    /// Category passed with every Instrumentation.WriteLine call in this class, so all of its trace
    /// lines share one category.
    /// </summary>
    private const string TraceCategory = "ErrorMessageMapper";

    /// <summary>
    /// Resource keys for the problem half of each pair; none is shown to the user directly, each is
    /// resolved through ResourceHelper.GetString. A key with ".Total" is chosen only when the
    /// workflow's SubmitMethod is RecordKind.Total.
    /// </summary>
    private static readonly string BankAccountProblem = "EFPError.BankAccount.Problem";
    private static readonly string BankAccountTotalProblem = "EFPError.BankAccount.Total.Problem";
    private static readonly string TaxDataNotFoundProblem = "EFPError.TaxDataNotFound.Problem";
    private static readonly string RoutingNumberProblem = "EFPError.RoutingNumber.Problem";
    private static readonly string ProductNotSupportedProblem = "EFPError.ProductNotSupported.Problem";
    private static readonly string ProductNotSupportedTotalProblem = "EFPError.ProductNotSupported.Total.Problem";
    private static readonly string ConnectionProblem = "EFPError.Connection.Problem";
    private static readonly string UnidentifiedHeaderProblem = "EFPError.Unidentified.Header.Problem";
    private static readonly string UnidentifiedEndProblem = "EFPError.Unidentified.End.Problem";
    private static readonly string UnidentifiedDetailProblem = "EFPError.Unidentified.Detail.Problem";
    private static readonly string AccountSuspendedProblem = "EFPError.AccountSuspended.Problem";
    private static readonly string AccountSuspendedHeaderProblem = "EFPError.AccountSuspended.Header.Problem";
    private static readonly string AccountSuspendedEndProblem = "EFPError.AccountSuspended.End.Problem";
    private static readonly string AccountSuspendedBeginProblem = "EFPError.AccountSuspended.Begin.Problem";
    private static readonly string AccountSuspendedDetailProblem = "EFPError.AccountSuspended.Detail.Problem";
    private static readonly string AccountSuspendedTotalProblem = "EFPError.AccountSuspended.Total.Problem";
    private static readonly string GenericProblem = "EFPError.Generic.Problem";
    private static readonly string RehireBlockedProblem = "EFPError.RehireBlocked.Problem";
    private static readonly string RehireBlockedTotalProblem = "EFPError.RehireBlocked.Total.Problem";
    private static readonly string ApprovalRequiredProblem = "EFPError.ApprovalRequired.Problem";
    private static readonly string LegalPendingProblem = "EFPError.LegalPending.Problem";
    private static readonly string LegalPendingTotalProblem = "EFPError.LegalPending.Total.Problem";
    private static readonly string PayDatesRemovedProblem = "EFPError.PayDatesRemoved.Problem";
    private static readonly string NoSubscriptionProblem = "EFPError.NoSubscription.Problem";
    private static readonly string InsufficientPermissionsProblem = "EFPError.InsufficientPermissions.Problem";

    /// <summary>
    /// Solution keys, one for each problem key above with the same name apart from the ".Solution"
    /// ending; each return pairs a problem key with its matching solution key.
    /// </summary>
    private static readonly string BankAccountSolution = "EFPError.BankAccount.Solution";
    private static readonly string BankAccountTotalSolution = "EFPError.BankAccount.Total.Solution";
    private static readonly string TaxDataNotFoundSolution = "EFPError.TaxDataNotFound.Solution";
    private static readonly string RoutingNumberSolution = "EFPError.RoutingNumber.Solution";
    private static readonly string ProductNotSupportedSolution = "EFPError.ProductNotSupported.Solution";
    private static readonly string ProductNotSupportedTotalSolution = "EFPError.ProductNotSupported.Total.Solution";
    private static readonly string ConnectionSolution = "EFPError.Connection.Solution";
    private static readonly string UnidentifiedHeaderSolution = "EFPError.Unidentified.Header.Solution";
    private static readonly string UnidentifiedEndSolution = "EFPError.Unidentified.End.Solution";
    private static readonly string UnidentifiedDetailSolution = "EFPError.Unidentified.Detail.Solution";
    private static readonly string AccountSuspendedSolution = "EFPError.AccountSuspended.Solution";
    private static readonly string AccountSuspendedHeaderSolution = "EFPError.AccountSuspended.Header.Solution";
    private static readonly string AccountSuspendedEndSolution = "EFPError.AccountSuspended.End.Solution";
    private static readonly string AccountSuspendedBeginSolution = "EFPError.AccountSuspended.Begin.Solution";
    private static readonly string AccountSuspendedDetailSolution = "EFPError.AccountSuspended.Detail.Solution";
    private static readonly string AccountSuspendedTotalSolution = "EFPError.AccountSuspended.Total.Solution";
    private static readonly string GenericSolution = "EFPError.Generic.Solution";
    private static readonly string RehireBlockedSolution = "EFPError.RehireBlocked.Solution";
    private static readonly string RehireBlockedTotalSolution = "EFPError.RehireBlocked.Total.Solution";
    private static readonly string ApprovalRequiredSolution = "EFPError.ApprovalRequired.Solution";
    private static readonly string LegalPendingSolution = "EFPError.LegalPending.Solution";
    private static readonly string LegalPendingTotalSolution = "EFPError.LegalPending.Total.Solution";
    private static readonly string PayDatesRemovedSolution = "EFPError.PayDatesRemoved.Solution";
    private static readonly string NoSubscriptionSolution = "EFPError.NoSubscription.Solution";
    private static readonly string InsufficientPermissionsSolution = "EFPError.InsufficientPermissions.Solution";

    /// <summary>
    /// Workflow whose SubmitMethod is read on each mapping, so the same exception can map to
    /// different texts as the workflow moves between record kinds.
    /// </summary>
    private EfpTransactionWorkflow _workflow;

    /// <summary>
    /// The workflow is stored as given; it is first used when an error type that checks
    /// SubmitMethod is mapped, and a null workflow only fails at that point.
    /// </summary>
    public ErrorMessageMapper(EfpTransactionWorkflow workflow)
    {
        _workflow = workflow;
    }

    /// <summary>
    /// Result name is the problem text and value is the solution text. Messages the exception
    /// supplies itself take priority; the switch is used only when there are none, and anything it
    /// does not list falls through to the generic pair.
    /// </summary>
    public NameValuePair CreateErrorMessage(GatewayException gatewayException)
    {
        // Traces the flag value before it is tested, so the log shows which path was taken.
        Instrumentation.WriteLine(c.gz("bjvgUmfJj~}u`q0iex{`f{wm4~e{ogc6ap~eel|3=") + gatewayException.HasProblemSolutionMessages, TraceCategory);
        // When the exception has its own messages, the error type and workflow are never examined
        // and no resource lookup happens.
        if (gatewayException.HasProblemSolutionMessages)
        {
            Instrumentation.WriteLine(c.gz("bjvgUmfJj~}u`q0iex{`f{wm4`~s{jqf|1cz@cofajs7") + gatewayException.UserProblemMessage, TraceCategory);
            Instrumentation.WriteLine(c.gz("bjvgUmfJj~}u`q0iex{`f{wm4`~s{jqf|1cz@{aczoqe") + gatewayException.UserSolutionMessage, TraceCategory);
            Instrumentation.WriteLine(c.gz("bjvgUmfJj~}u`q0iex{`f{wm4oUnqbc{`f1`cB19D3") + gatewayException.ErrorCode, TraceCategory);
            Instrumentation.WriteLine(c.gz("bjvgUmfJj~}u`q0iex{`f{wm4~Q{xmbraZ}d{j1cz@") + gatewayException.ErrorType.ToString(), TraceCategory);
            // This trace has no value appended and marks that the exception's own messages are
            // being returned.
            Instrumentation.WriteLine(c.gz("bjvgUUN~eXfafenkZd`j~eXq}`j7"), TraceCategory);
            return new NameValuePair(gatewayException.UserProblemMessage, gatewayException.UserSolutionMessage);
        }
        // Each listed case returns, so control reaches the statement after the switch only for
        // error types not listed here.
        switch (gatewayException.ErrorType)
        {
            case EFPErrorType.EmployeeRehireBlocked:
            {
                // Every record kind other than Total, Begin and Header included, gets the plain
                // RehireBlocked pair.
                if (_workflow.SubmitMethod != RecordKind.Total)
                {
                    // The exception's Message is appended directly to the resolved problem text,
                    // with no separator added here, so any spacing must come from the resource
                    // text. Only this case, the routing-number case and the fallback after the
                    // switch append it.
                    return new NameValuePair(ResourceHelper.GetString(RehireBlockedProblem) + gatewayException.Message, ResourceHelper.GetString(RehireBlockedSolution));
                }
                return new NameValuePair(ResourceHelper.GetString(RehireBlockedTotalProblem) + gatewayException.Message, ResourceHelper.GetString(RehireBlockedTotalSolution));
            }
            case EFPErrorType.InvalidRoutingNumber:
            {
                return new NameValuePair(ResourceHelper.GetString(RoutingNumberProblem) + gatewayException.Message, ResourceHelper.GetString(RoutingNumberSolution));
            }
            case EFPErrorType.IvalidBankAccountNumber:
            {
                if (_workflow.SubmitMethod != RecordKind.Total)
                {
                    // Unlike the rehire case, the exception's Message is not shown here; the text
                    // comes from resources alone.
                    return new NameValuePair(ResourceHelper.GetString(BankAccountProblem), ResourceHelper.GetString(BankAccountSolution));
                }
                return new NameValuePair(ResourceHelper.GetString(BankAccountTotalProblem), ResourceHelper.GetString(BankAccountTotalSolution));
            }
            case EFPErrorType.TaxDataNotFound:
            {
                return new NameValuePair(ResourceHelper.GetString(TaxDataNotFoundProblem), ResourceHelper.GetString(TaxDataNotFoundSolution));
            }
            case EFPErrorType.PayrollProductNotSupported:
            {
                if (_workflow.SubmitMethod != RecordKind.Total)
                {
                    return new NameValuePair(ResourceHelper.GetString(ProductNotSupportedProblem), ResourceHelper.GetString(ProductNotSupportedSolution));
                }
                return new NameValuePair(ResourceHelper.GetString(ProductNotSupportedTotalProblem), ResourceHelper.GetString(ProductNotSupportedTotalSolution));
            }
            case EFPErrorType.ConnectionServerProblem:
            {
                return new NameValuePair(ResourceHelper.GetString(ConnectionProblem), ResourceHelper.GetString(ConnectionSolution));
            }
            case EFPErrorType.ErrorNotIdentified:
            {
                // Read once into a local so that all the comparisons below test the same value.
                RecordKind kind = _workflow.SubmitMethod;
                // End and Separator share one pair, and Header and Footer share another; the order
                // of these tests does not matter because the groups do not overlap.
                if (kind == RecordKind.End || kind == RecordKind.Separator)
                {
                    return new NameValuePair(ResourceHelper.GetString(UnidentifiedEndProblem), ResourceHelper.GetString(UnidentifiedEndSolution));
                }
                if (kind == RecordKind.Header || kind == RecordKind.Footer)
                {
                    return new NameValuePair(ResourceHelper.GetString(UnidentifiedHeaderProblem), ResourceHelper.GetString(UnidentifiedHeaderSolution));
                }
                if (kind == RecordKind.Detail)
                {
                    return new NameValuePair(ResourceHelper.GetString(UnidentifiedDetailProblem), ResourceHelper.GetString(UnidentifiedDetailSolution));
                }
                // Begin, Total and any other kind not tested above land here and get the generic
                // pair, and unlike the fallback after the switch no exception Message is appended.
                // For example, ErrorNotIdentified while SubmitMethod is Begin gives GenericProblem
                // with nothing added.
                return new NameValuePair(ResourceHelper.GetString(GenericProblem), ResourceHelper.GetString(GenericSolution));
            }
            case EFPErrorType.GetApprovalRequiredComment:
            {
                return new NameValuePair(ResourceHelper.GetString(ApprovalRequiredProblem), ResourceHelper.GetString(ApprovalRequiredSolution));
            }
            case EFPErrorType.NoEFPSubscription:
            {
                return new NameValuePair(ResourceHelper.GetString(NoSubscriptionProblem), ResourceHelper.GetString(NoSubscriptionSolution));
            }
            case EFPErrorType.InsufficientPermissions:
            {
                return new NameValuePair(ResourceHelper.GetString(InsufficientPermissionsProblem), ResourceHelper.GetString(InsufficientPermissionsSolution));
            }
            case EFPErrorType.OneOrMoreScheduledPayDatesRemoved:
            {
                return new NameValuePair(ResourceHelper.GetString(PayDatesRemovedProblem), ResourceHelper.GetString(PayDatesRemovedSolution));
            }
            case EFPErrorType.AccountSuspended:
            {
                // Unlike the unidentified case, Begin and Total have their own pairs here, so, for
                // example, an AccountSuspended error while SubmitMethod is Begin gives the
                // AccountSuspendedBegin pair rather than a generic one.
                RecordKind kind = _workflow.SubmitMethod;
                if (kind == RecordKind.Header || kind == RecordKind.Footer)
                {
                    return new NameValuePair(ResourceHelper.GetString(AccountSuspendedHeaderProblem), ResourceHelper.GetString(AccountSuspendedHeaderSolution));
                }
                if (kind == RecordKind.End || kind == RecordKind.Separator)
                {
                    return new NameValuePair(ResourceHelper.GetString(AccountSuspendedEndProblem), ResourceHelper.GetString(AccountSuspendedEndSolution));
                }
                if (kind == RecordKind.Begin)
                {
                    return new NameValuePair(ResourceHelper.GetString(AccountSuspendedBeginProblem), ResourceHelper.GetString(AccountSuspendedBeginSolution));
                }
                if (kind == RecordKind.Detail)
                {
                    return new NameValuePair(ResourceHelper.GetString(AccountSuspendedDetailProblem), ResourceHelper.GetString(AccountSuspendedDetailSolution));
                }
                if (kind == RecordKind.Total)
                {
                    return new NameValuePair(ResourceHelper.GetString(AccountSuspendedTotalProblem), ResourceHelper.GetString(AccountSuspendedTotalSolution));
                }
                // Reached only for a record kind other than Header, Footer, End, Separator, Begin,
                // Detail or Total.
                return new NameValuePair(ResourceHelper.GetString(AccountSuspendedProblem), ResourceHelper.GetString(AccountSuspendedSolution));
            }
            case EFPErrorType.LegalPendingMandatoryError:
            {
                // Same choice as the rehire case, but with no exception Message appended: Total
                // gives the LegalPendingTotal pair, and any other kind gives the plain pair.
                if (_workflow.SubmitMethod != RecordKind.Total)
                {
                    return new NameValuePair(ResourceHelper.GetString(LegalPendingProblem), ResourceHelper.GetString(LegalPendingSolution));
                }
                return new NameValuePair(ResourceHelper.GetString(LegalPendingTotalProblem), ResourceHelper.GetString(LegalPendingTotalSolution));
            }
        }
        // Fallback for every error type the switch does not list. The exception's Message is
        // appended to the generic problem text so that the specific detail still reaches the user.
        return new NameValuePair(ResourceHelper.GetString(GenericProblem) + gatewayException.Message, ResourceHelper.GetString(GenericSolution));
    }
}
