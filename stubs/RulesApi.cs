// Stand-in for the outside payroll rules engine: what the UI asks of it (enrollment groups and their
// credential forms, payment and form templates, payment due dates), answered from rules.xml.
using System;
using System.Collections;

namespace Intuit.Payroll.Rules.Api
{
    public sealed class RulesObjectBroker
    {
        private static readonly RulesObjectBroker instance = new RulesObjectBroker();
        private readonly Lazy<RulesBook> book = new Lazy<RulesBook>(RulesBook.Load);

        private RulesObjectBroker()
        {
        }

        public static RulesObjectBroker GetInstance()
        {
            return instance;
        }

        public IRulesInfo GetRulesInfo()
        {
            return book.Value;
        }

        public IFormRulesInfo GetFormRulesInfo()
        {
            return book.Value;
        }

        public IPaymentRulesInfo4 GetIPaymentRulesInfo4()
        {
            return book.Value;
        }

        public IPaymentPeriodRequest CreatePaymentPeriodRequest()
        {
            return new PaymentPeriodRequest();
        }
    }

    public interface IRulesInfo
    {
        /// <summary>The group, or null when there is none of that id.</summary>
        IEnrollmentGroup GetEnrollmentGroup(string enrollmentGroupId);

        /// <summary>The template; NoResultsFoundException when there is none of that id.</summary>
        IRulesPaymentTemplate GetPaymentTemplate(string paymentTemplateId);
    }

    public interface IFormRulesInfo
    {
        /// <summary>The template; NoResultsFoundException when there is none of that id.</summary>
        IRulesFormTemplate GetFormTemplateByFormTemplateID(string formTemplateId);
    }

    public interface IPaymentRulesInfo4
    {
        /// <summary>The due date from the template's rule; NoResultsFoundException when it has none.</summary>
        DateTime GetPaymentDueDate(IPaymentPeriodRequest request);
    }

    public enum PaymentPeriodRequestType
    {
        ClosestGenerated
    }

    public interface IPaymentPeriodRequest
    {
        string PaymentTemplateId { get; set; }
        DateTime AccrualDate { get; set; }
        string FrequencyId { get; set; }
        PaymentPeriodRequestType RequestType { get; set; }
        string SubmitMethodId { get; set; }
    }

    public class NoResultsFoundException : Exception
    {
        public NoResultsFoundException(string message)
            : base(message)
        {
        }
    }

    public interface IEnrollmentGroup
    {
        string EnrollmentGroupID { get; }

        /// <summary>The credential form for submissions.</summary>
        ICredentialData GetCredentialData();

        /// <summary>The credential form for enrolling, or null when the group has none.</summary>
        ICredentialData GetEnrollmentCredentialData();
    }

    public interface ICredentialData
    {
        ICredentialLogin Login { get; }
        ICredentialFooter Footer { get; }
    }

    public interface ICredentialLogin
    {
        string LoginText { get; }
        string EnrollText { get; }
        ICredentialFormInputFieldList InputFields { get; }
    }

    public interface ICredentialFooter
    {
        string AuthorizeText { get; }
    }

    public interface ICredentialFormInputFieldList
    {
        int Count { get; }

        /// <summary>The field at index (an ICredentialFormInputField).</summary>
        object Item(int index);
    }

    public interface ICredentialFormInputField
    {
        string FieldID { get; }

        /// <summary>"TextBox" or "ComboBox".</summary>
        string FieldType { get; }

        string Label { get; }
        int Length { get; }
        int MinimumLength { get; }
        bool IsObscure { get; }
        bool IsRequired { get; }
        bool IsNumericOnly { get; }
        bool IsValid { get; }

        /// <summary>The strings a combo box offers.</summary>
        IList PossibleFieldValues { get; }
    }

    public interface ICredentialFormInputField2 : ICredentialFormInputField
    {
        string RegexText { get; }
        string RegexErrorUIString { get; }
    }

    public interface ICredentialFormInputField3 : ICredentialFormInputField2
    {
        bool AllowZero { get; }
    }

    public interface IRulesPaymentTemplate
    {
        string AgencyID { get; }

        /// <summary>The submit method of that id; the first one for an empty id; null when none.</summary>
        ISubmitMethod GetSubmitMethod(string submitMethodId);
    }

    public interface ISubmitMethod
    {
        string EnrollmentGroupID { get; }
    }

    public interface IRulesFormTemplate
    {
        string Name { get; }
        string AgencyID { get; }

        /// <summary>The submit method of that id; the first one for an empty id; null when none.</summary>
        IFormSubmitMethod GetSubmitMethod(string submitMethodId);
    }

    public interface IFormSubmitMethod
    {
        string EnrollmentGroupID { get; }
    }

    /// <summary>Field IDs of the credential forms that the UI treats specially.</summary>
    public static class FieldName
    {
        public const string SLBRP = "SLBRP";
        public const string CompanyID = "CompanyID";
        public const string Password = "Password";
        public const string DepositAccount = "DepositAccount";
        public const string MICRNumber = "MICRNumber";
        public const string TaxpayerID = "TaxpayerID";
        public const string CTBRP = "CTBRP";
        public const string RoutingNumber = "RoutingNumber";
        public const string OOSProductKey = "OOSProductKey";
        public const string Url = "Url";
        public const string EnrollmentGroupID = "EnrollmentGroupID";
        public const string Gateway = "Gateway";
        public const string PayrollID = "PayrollID";
        public const string ShoppingCartEmailAddress = "ShoppingCartEmailAddress";
        public const string ShoppingCartPassword = "ShoppingCartPassword";
    }
}
