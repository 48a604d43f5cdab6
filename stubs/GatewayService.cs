// Stand-in for the outside payroll gateway service (the server side): checks each request,
// gives every accepted transaction the next token, records it, and answers from the record.
using System;
using System.Collections.Generic;

namespace Intuit.Payroll.ServiceGateway.Api
{
    public interface IEFPService
    {
        IEFPTransactionResponseList Submit(IEFPTransactionRequest request);

        IEFPTransactionResponseList Synchronize(IEFPSynchronizeRequest request);
    }

    public sealed class EFPObjectBroker
    {
        private static readonly EFPObjectBroker instance = new EFPObjectBroker();
        private readonly IEFPService service = new EFPService();

        private EFPObjectBroker()
        {
        }

        public static EFPObjectBroker GetInstance()
        {
            return instance;
        }

        /// <summary>The one service of this process.</summary>
        public IEFPService GetEFPService()
        {
            return service;
        }
    }

    internal class EFPService : IEFPService
    {
        private readonly object gate = new object();
        private readonly List<IEFPTransactionResponse> recorded = new List<IEFPTransactionResponse>();
        private long lastToken;

        public IEFPTransactionResponseList Submit(IEFPTransactionRequest request)
        {
            Progress(false, 10, "Checking the request");
            if (request == null || request.ServiceCredentials == null)
            {
                throw new ValidationException("The request carries no service credentials.");
            }

            // One message per transaction: empty, or the warnings computed from it.
            List<string> messages = new List<string>();
            if (request.PaymentTransaction != null)
            {
                IEFPPayment payment = Required(request.PaymentTransaction.Payment, "payment");
                CheckPayment(payment);
                messages.Add(PaymentWarning(payment));
            }
            if (request.PaymentAndFilingTransaction != null)
            {
                IEFPPayment payment = Required(request.PaymentAndFilingTransaction.Payment, "payment");
                IEFPFiling filing = Required(request.PaymentAndFilingTransaction.Filing, "filing");
                CheckPayment(payment);
                CheckFiling(filing);
                messages.Add((PaymentWarning(payment) + " " + FilingWarning(filing)).Trim());
            }
            if (request.FilingTransaction != null)
            {
                IEFPFiling filing = Required(request.FilingTransaction.Filing, "filing");
                CheckFiling(filing);
                messages.Add(FilingWarning(filing));
            }
            if (request.W2WarehousingTransaction != null)
            {
                IEFPFiling filing = Required(request.W2WarehousingTransaction.Filing, "filing");
                CheckFiling(filing);
                messages.Add(FilingWarning(filing));
            }
            if (request.EnrollmentTransaction != null)
            {
                Required(request.EnrollmentTransaction.Enrollment, "enrollment");
                messages.Add(string.Empty);
            }
            if (messages.Count == 0)
            {
                throw new ValidationException("The request holds no transaction.");
            }

            Progress(false, 50, "Submitting");
            EFPTransactionResponseList answer = new EFPTransactionResponseList();
            lock (gate)
            {
                foreach (string message in messages)
                {
                    lastToken++;
                    EFPTransactionResponse response = new EFPTransactionResponse();
                    response.FilingId = lastToken;
                    response.SubmissionDate = DateTime.Now;
                    response.Message = message;
                    recorded.Add(response);
                    answer.Add(response);
                }
            }
            Progress(true, 100, "Submitted");
            return answer;
        }

        public IEFPTransactionResponseList Synchronize(IEFPSynchronizeRequest request)
        {
            Progress(false, 10, "Looking up the submitted transactions");
            if (request == null || request.ServiceCredentials == null)
            {
                throw new ValidationException("The request carries no service credentials.");
            }

            EFPTransactionResponseList answer = new EFPTransactionResponseList();
            lock (gate)
            {
                if (recorded.Count == 0)
                {
                    throw new ValidationException("No transaction has been submitted yet.");
                }
                foreach (IEFPTransactionResponse response in recorded)
                {
                    if (response.FilingId > request.LastToken)
                    {
                        answer.Add(response);
                    }
                }
            }
            Progress(true, 100, "Synchronized");
            return answer;
        }

        private static T Required<T>(T value, string what) where T : class
        {
            if (value == null)
            {
                throw new ValidationException("The " + what + " transaction carries no " + what + ".");
            }
            return value;
        }

        private static void CheckPayment(IEFPPayment payment)
        {
            if (payment.BankAccount == null)
            {
                throw new GatewayException("The payment names no bank account.", EFPErrorType.IvalidBankAccountNumber);
            }
            CheckBankAccount(payment.BankAccount);
        }

        private static void CheckFiling(IEFPFiling filing)
        {
            if (filing.BankAccount != null)
            {
                CheckBankAccount(filing.BankAccount);
            }
        }

        private static void CheckBankAccount(IEFPBankAccount account)
        {
            string routing = account.RoutingTransitNumber ?? string.Empty;
            if (!IsRoutingNumber(routing))
            {
                throw new GatewayException("Routing number '" + routing + "' fails the ABA check.", EFPErrorType.InvalidRoutingNumber);
            }
            string number = account.AccountNumber ?? string.Empty;
            if (number.Length < 4 || number.Length > 17 || !IsDigits(number))
            {
                throw new GatewayException("An account number has 4 to 17 digits.", EFPErrorType.IvalidBankAccountNumber);
            }
        }

        /// <summary>Nine digits whose ABA checksum 3(d1+d4+d7) + 7(d2+d5+d8) + (d3+d6+d9) is a multiple of 10.</summary>
        private static bool IsRoutingNumber(string routing)
        {
            if (routing.Length != 9 || !IsDigits(routing))
            {
                return false;
            }
            int[] weights = { 3, 7, 1 };
            int sum = 0;
            for (int i = 0; i < 9; i++)
            {
                sum += weights[i % 3] * (routing[i] - '0');
            }
            return sum % 10 == 0;
        }

        private static bool IsDigits(string text)
        {
            foreach (char c in text)
            {
                if (c < '0' || c > '9')
                {
                    return false;
                }
            }
            return true;
        }

        private static string PaymentWarning(IEFPPayment payment)
        {
            if (payment.DueDate != DateTime.MinValue && payment.SettlementDate.Date > payment.DueDate.Date)
            {
                return string.Format("The settlement date {0:d} is after the due date {1:d}: the payment will be late.",
                    payment.SettlementDate, payment.DueDate);
            }
            return string.Empty;
        }

        private static string FilingWarning(IEFPFiling filing)
        {
            if (filing.FilingPeriodEnd.Date > DateTime.Today)
            {
                return string.Format("The filing period ends {0:d}: it has not ended yet.", filing.FilingPeriodEnd);
            }
            return string.Empty;
        }

        private static void Progress(bool complete, int percent, string message)
        {
            EFPEventMediator.GetInstance().RaiseProgress(complete, percent, message);
        }
    }
}
