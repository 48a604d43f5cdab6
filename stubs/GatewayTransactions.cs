// Stand-in for the outside payroll gateway API: transaction requests, their transactions and
// headers, the synchronize request, and the responses the gateway answers with.
using System;
using System.Collections.Generic;

namespace Intuit.Payroll.ServiceGateway.Api
{
    /// <summary>How a W-2 warehousing submission runs; the UI reaches its flags by number (2: show progress).</summary>
    [Flags]
    public enum WorkflowConfigFlags
    {
        All = -1
    }

    public interface IEFPTransactionHeader
    {
        IEFPAgencyCredentials AgencyCredentials { get; set; }
        bool RequestsEmailNotification { get; set; }
    }

    public class EFPTransactionHeader : IEFPTransactionHeader
    {
        public IEFPAgencyCredentials AgencyCredentials { get; set; }
        public bool RequestsEmailNotification { get; set; }
    }

    public interface IEFPPaymentTransaction
    {
        IEFPTransactionHeader TransactionHeader { get; }
        IEFPPayment Payment { get; set; }
    }

    public class EFPPaymentTransaction : IEFPPaymentTransaction
    {
        public IEFPTransactionHeader TransactionHeader { get; } = new EFPTransactionHeader();
        public IEFPPayment Payment { get; set; }
    }

    public interface IEFPPaymentAndFilingTransaction
    {
        IEFPTransactionHeader TransactionHeader { get; }
        IEFPPayment Payment { get; set; }
        IEFPFiling Filing { get; set; }
    }

    public class EFPPaymentAndFilingTransaction : IEFPPaymentAndFilingTransaction
    {
        public IEFPTransactionHeader TransactionHeader { get; } = new EFPTransactionHeader();
        public IEFPPayment Payment { get; set; }
        public IEFPFiling Filing { get; set; }
    }

    public interface IEFPFilingTransaction
    {
        IEFPTransactionHeader TransactionHeader { get; }
        IEFPFiling Filing { get; set; }
    }

    public class EFPFilingTransaction : IEFPFilingTransaction
    {
        public IEFPTransactionHeader TransactionHeader { get; } = new EFPTransactionHeader();
        public IEFPFiling Filing { get; set; }
    }

    public interface IEFPEnrollmentTransaction
    {
        IEFPTransactionHeader TransactionHeader { get; }
        IEFPEnrollment Enrollment { get; set; }
    }

    public class EFPEnrollmentTransaction : IEFPEnrollmentTransaction
    {
        public IEFPTransactionHeader TransactionHeader { get; } = new EFPTransactionHeader();
        public IEFPEnrollment Enrollment { get; set; }
    }

    public interface IEFPW2WarehousingTransaction
    {
        IEFPTransactionHeader TransactionHeader { get; }
        IEFPFiling Filing { get; set; }
        WorkflowConfigFlags ConfiguredWorkflow { get; set; }
    }

    public class EFPW2WarehousingTransaction : IEFPW2WarehousingTransaction
    {
        public IEFPTransactionHeader TransactionHeader { get; } = new EFPTransactionHeader();
        public IEFPFiling Filing { get; set; }
        public WorkflowConfigFlags ConfiguredWorkflow { get; set; } = WorkflowConfigFlags.All;
    }

    public interface IEFPTransactionRequest
    {
        IEFPServiceCredentials ServiceCredentials { get; set; }
        IEFPPaymentTransaction PaymentTransaction { get; set; }
        IEFPPaymentAndFilingTransaction PaymentAndFilingTransaction { get; set; }
        IEFPFilingTransaction FilingTransaction { get; set; }
        IEFPEnrollmentTransaction EnrollmentTransaction { get; set; }
        IEFPW2WarehousingTransaction W2WarehousingTransaction { get; set; }
    }

    public class EFPTransactionRequest : IEFPTransactionRequest
    {
        public IEFPServiceCredentials ServiceCredentials { get; set; }
        public IEFPPaymentTransaction PaymentTransaction { get; set; }
        public IEFPPaymentAndFilingTransaction PaymentAndFilingTransaction { get; set; }
        public IEFPFilingTransaction FilingTransaction { get; set; }
        public IEFPEnrollmentTransaction EnrollmentTransaction { get; set; }
        public IEFPW2WarehousingTransaction W2WarehousingTransaction { get; set; }
    }

    public interface IEFPSynchronizeRequest
    {
        IEFPServiceCredentials ServiceCredentials { get; set; }
        long LastToken { get; set; }
    }

    public class EFPSynchronizeRequest : IEFPSynchronizeRequest
    {
        public IEFPServiceCredentials ServiceCredentials { get; set; }
        public long LastToken { get; set; }
    }

    public interface IEFPTransactionResponse
    {
        long FilingId { get; }
        DateTime SubmissionDate { get; }
        string Message { get; }
    }

    public class EFPTransactionResponse : IEFPTransactionResponse
    {
        public long FilingId { get; set; }
        public DateTime SubmissionDate { get; set; }
        public string Message { get; set; } = string.Empty;
    }

    public interface IEFPTransactionResponseList
    {
        int Count { get; }
        IEFPTransactionResponse Item(int index);
        void Add(IEFPTransactionResponse response);
    }

    public class EFPTransactionResponseList : IEFPTransactionResponseList
    {
        private readonly List<IEFPTransactionResponse> items = new List<IEFPTransactionResponse>();

        public int Count
        {
            get { return items.Count; }
        }

        public IEFPTransactionResponse Item(int index)
        {
            return items[index];
        }

        public void Add(IEFPTransactionResponse response)
        {
            items.Add(response);
        }
    }

    public interface IEFPTransactionCredRespList
    {
        bool StoreCredential { get; set; }
        IEFPAgencyCredentials AgencyCredentials { get; set; }
        IEFPTransactionResponseList TransactionResponseList { get; set; }
    }

    public class EFPTransactionCredRespList : IEFPTransactionCredRespList
    {
        public bool StoreCredential { get; set; }
        public IEFPAgencyCredentials AgencyCredentials { get; set; }
        public IEFPTransactionResponseList TransactionResponseList { get; set; } = new EFPTransactionResponseList();
    }
}
