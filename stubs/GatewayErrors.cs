// Stand-in for the outside payroll gateway API: the errors the gateway raises.
using System;

namespace Intuit.Payroll.ServiceGateway.Api
{
    public enum EFPErrorType
    {
        ErrorNotIdentified,
        InvalidRoutingNumber,
        IvalidBankAccountNumber,
        TaxDataNotFound,
        PayrollProductNotSupported,
        ConnectionServerProblem,
        EmployeeRehireBlocked,
        GetApprovalRequiredComment,
        NoEFPSubscription,
        InsufficientPermissions,
        OneOrMoreScheduledPayDatesRemoved,
        AccountSuspended,
        LegalPendingMandatoryError
    }

    public class GatewayException : Exception
    {
        public GatewayException(string message)
            : this(message, EFPErrorType.ErrorNotIdentified)
        {
        }

        public GatewayException(string message, EFPErrorType errorType)
            : this(message, errorType, null, null)
        {
        }

        /// <summary>An error that carries its own texts for the user.</summary>
        public GatewayException(string message, EFPErrorType errorType, string userProblemMessage, string userSolutionMessage)
            : base(message)
        {
            ErrorType = errorType;
            ErrorCode = "EFP" + ((int)errorType).ToString("000");
            UserProblemMessage = userProblemMessage;
            UserSolutionMessage = userSolutionMessage;
        }

        public EFPErrorType ErrorType { get; }

        public string ErrorCode { get; }

        public string UserProblemMessage { get; }

        public string UserSolutionMessage { get; }

        public bool HasProblemSolutionMessages
        {
            get { return !string.IsNullOrEmpty(UserProblemMessage) && !string.IsNullOrEmpty(UserSolutionMessage); }
        }
    }

    /// <summary>A request the gateway refuses before doing anything with it.</summary>
    public class ValidationException : GatewayException
    {
        public ValidationException(string message)
            : base(message)
        {
        }
    }
}
