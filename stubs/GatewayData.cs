// Stand-in for the outside payroll gateway API: the data that the host hands to the gateway
// (service credentials, payment, filing, enrollment, agency credentials) and their parts.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;

namespace Intuit.Payroll.ServiceGateway.Api
{
    public interface IEFPServiceCredentials
    {
        string SenderEmail { get; set; }
    }

    public class EFPServiceCredentials : IEFPServiceCredentials
    {
        public string SenderEmail { get; set; } = string.Empty;

        public override string ToString()
        {
            return DataText.Describe(this);
        }
    }

    public interface IEFPBankAccount
    {
        bool IsChecking { get; set; }
        string AccountNumber { get; set; }
        string RoutingTransitNumber { get; set; }
    }

    public class EFPBankAccount : IEFPBankAccount
    {
        public bool IsChecking { get; set; } = true;
        public string AccountNumber { get; set; } = string.Empty;
        public string RoutingTransitNumber { get; set; } = string.Empty;

        public override string ToString()
        {
            return DataText.Describe(this);
        }
    }

    public interface IEFPPaymentInformation
    {
        double PaymentAmountTotal { get; set; }
    }

    public class EFPPaymentInformation : IEFPPaymentInformation
    {
        public double PaymentAmountTotal { get; set; }

        public override string ToString()
        {
            return DataText.Describe(this);
        }
    }

    public interface IEFPSubcategory
    {
        string Description { get; set; }
        double Amount { get; set; }
    }

    public class EFPSubcategory : IEFPSubcategory
    {
        public string Description { get; set; } = string.Empty;
        public double Amount { get; set; }

        public override string ToString()
        {
            return DataText.Describe(this);
        }
    }

    public interface IEFPSubcategoryList
    {
        int Count { get; }
        IEFPSubcategory Item(int index);
        void Add(IEFPSubcategory subcategory);
    }

    public class EFPSubcategoryList : IEFPSubcategoryList
    {
        private readonly List<IEFPSubcategory> items = new List<IEFPSubcategory>();

        public int Count
        {
            get { return items.Count; }
        }

        public IEFPSubcategory Item(int index)
        {
            return items[index];
        }

        public void Add(IEFPSubcategory subcategory)
        {
            items.Add(subcategory);
        }

        public override string ToString()
        {
            return "[" + string.Join(", ", items) + "]";
        }
    }

    public interface IEFPTaxpayerInformation
    {
        string Name { get; set; }
        string LegalName { get; set; }
        string SenderId { get; set; }
    }

    public class EFPTaxpayerInformation : IEFPTaxpayerInformation
    {
        public string Name { get; set; } = string.Empty;
        public string LegalName { get; set; } = string.Empty;
        public string SenderId { get; set; } = string.Empty;

        public override string ToString()
        {
            return DataText.Describe(this);
        }
    }

    public interface IEFPContactInformation
    {
        string Phone { get; set; }
    }

    public class EFPContactInformation : IEFPContactInformation
    {
        public string Phone { get; set; } = string.Empty;

        public override string ToString()
        {
            return DataText.Describe(this);
        }
    }

    public interface IEFPPayment
    {
        string PaymentTemplateId { get; set; }
        DateTime PayrollDate { get; set; }
        string FrequencyId { get; set; }
        string AgencyDescription { get; set; }
        string FilingPeriodDescription { get; set; }
        DateTime SettlementDate { get; set; }
        DateTime DueDate { get; set; }
        string ReasonCodeDescription { get; set; }
        string PaymentDescription { get; set; }
        string TIN { get; set; }
        IEFPPaymentInformation PaymentInformation { get; set; }
        IEFPBankAccount BankAccount { get; set; }
        IEFPSubcategoryList Subcategories { get; set; }
        IEFPTaxpayerInformation TaxpayerInformation { get; set; }
        IEFPContactInformation ContactInformation { get; set; }
    }

    public class EFPPayment : IEFPPayment
    {
        public string PaymentTemplateId { get; set; } = string.Empty;
        public DateTime PayrollDate { get; set; }
        public string FrequencyId { get; set; } = string.Empty;
        public string AgencyDescription { get; set; } = string.Empty;
        public string FilingPeriodDescription { get; set; } = string.Empty;
        public DateTime SettlementDate { get; set; }

        /// <summary>DateTime.MinValue until the workflow sets the due date from the rules.</summary>
        public DateTime DueDate { get; set; } = DateTime.MinValue;

        public string ReasonCodeDescription { get; set; } = string.Empty;
        public string PaymentDescription { get; set; } = string.Empty;
        public string TIN { get; set; } = string.Empty;
        public IEFPPaymentInformation PaymentInformation { get; set; } = new EFPPaymentInformation();
        public IEFPBankAccount BankAccount { get; set; } = new EFPBankAccount();
        public IEFPSubcategoryList Subcategories { get; set; } = new EFPSubcategoryList();
        public IEFPTaxpayerInformation TaxpayerInformation { get; set; } = new EFPTaxpayerInformation();
        public IEFPContactInformation ContactInformation { get; set; } = new EFPContactInformation();

        public override string ToString()
        {
            return DataText.Describe(this);
        }
    }

    public interface IEFPFiling
    {
        string FormTemplateId { get; set; }
        string AgencyCode { get; set; }
        string FrequencyId { get; set; }
        string AgencyDescription { get; set; }
        DateTime FilingPeriodStart { get; set; }
        DateTime FilingPeriodEnd { get; set; }
        string LegalName { get; set; }
        string SenderId { get; set; }
        IEFPBankAccount BankAccount { get; set; }
        IEFPPaymentInformation PaymentInformation { get; set; }
    }

    public class EFPFiling : IEFPFiling
    {
        public string FormTemplateId { get; set; } = string.Empty;
        public string AgencyCode { get; set; } = string.Empty;
        public string FrequencyId { get; set; } = string.Empty;
        public string AgencyDescription { get; set; } = string.Empty;
        public DateTime FilingPeriodStart { get; set; }
        public DateTime FilingPeriodEnd { get; set; }
        public string LegalName { get; set; } = string.Empty;
        public string SenderId { get; set; } = string.Empty;

        /// <summary>Null for a filing that debits no account.</summary>
        public IEFPBankAccount BankAccount { get; set; }

        public IEFPPaymentInformation PaymentInformation { get; set; } = new EFPPaymentInformation();

        public override string ToString()
        {
            return DataText.Describe(this);
        }
    }

    public interface IEFPEnrollment
    {
        string EnrollmentGroupId { get; set; }
        string AgencyDescription { get; set; }
        string SenderId { get; set; }
        string LegalName { get; set; }
        string UIString { get; set; }
        string Body { get; set; }
    }

    public class EFPEnrollment : IEFPEnrollment
    {
        public string EnrollmentGroupId { get; set; } = string.Empty;
        public string AgencyDescription { get; set; } = string.Empty;
        public string SenderId { get; set; } = string.Empty;
        public string LegalName { get; set; } = string.Empty;
        public string UIString { get; set; } = string.Empty;
        public string Body { get; set; } = string.Empty;

        public override string ToString()
        {
            return DataText.Describe(this);
        }
    }

    /// <summary>What the host sends ahead of an enrollment body.</summary>
    public class EFPEnrollmentRequestHeader
    {
        public IEFPServiceCredentials ServiceCredentials { get; set; }
        public string EnrollmentGroupId { get; set; } = string.Empty;
        public string AgencyDescription { get; set; } = string.Empty;
        public string SenderId { get; set; } = string.Empty;
        public string LegalName { get; set; } = string.Empty;
    }

    public interface IEFPPaymentAndFiling
    {
        IEFPPayment Payment { get; set; }
        IEFPFiling Filing { get; set; }
    }

    public class EFPPaymentAndFiling : IEFPPaymentAndFiling
    {
        public IEFPPayment Payment { get; set; }
        public IEFPFiling Filing { get; set; }
    }

    public interface IEFPAgencyCredentials
    {
        string UserID { get; set; }
        string PIN { get; set; }
        string Password { get; set; }
        string Name { get; set; }
        string FirstName { get; set; }
        string LastName { get; set; }
        string EmailAddress { get; set; }
        string PhoneNumber { get; set; }
        string Signature { get; set; }
        string SignatureSSN { get; set; }
        string Title { get; set; }
        DateTime DateSigned { get; set; }
    }

    public class EFPAgencyCredentials : IEFPAgencyCredentials
    {
        public string UserID { get; set; } = string.Empty;
        public string PIN { get; set; } = string.Empty;
        public string Password { get; set; } = string.Empty;
        public string Name { get; set; } = string.Empty;
        public string FirstName { get; set; } = string.Empty;
        public string LastName { get; set; } = string.Empty;
        public string EmailAddress { get; set; } = string.Empty;
        public string PhoneNumber { get; set; } = string.Empty;
        public string Signature { get; set; } = string.Empty;
        public string SignatureSSN { get; set; } = string.Empty;
        public string Title { get; set; } = string.Empty;
        public DateTime DateSigned { get; set; }
    }

    /// <summary>Lists an object's properties as "Type { Name = value, ... }" for tracing.</summary>
    internal static class DataText
    {
        internal static string Describe(object data)
        {
            StringBuilder text = new StringBuilder(data.GetType().Name).Append(" {");
            string separator = " ";
            foreach (PropertyInfo property in data.GetType().GetProperties())
            {
                if (property.GetIndexParameters().Length > 0)
                {
                    continue;
                }
                text.Append(separator).Append(property.Name).Append(" = ").Append(property.GetValue(data, null));
                separator = ", ";
            }
            return text.Append(" }").ToString();
        }
    }
}
