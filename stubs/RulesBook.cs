// Stand-in for the outside payroll rules engine: reads rules.xml (beside this assembly) once
// and serves its enrollment groups, templates and due-date rules.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Intuit.Payroll.Rules.Api
{
    internal class RulesBook : IRulesInfo, IFormRulesInfo, IPaymentRulesInfo4
    {
        private readonly Dictionary<string, EnrollmentGroup> groups = new Dictionary<string, EnrollmentGroup>();
        private readonly Dictionary<string, Template> paymentTemplates = new Dictionary<string, Template>();
        private readonly Dictionary<string, Template> formTemplates = new Dictionary<string, Template>();

        internal static RulesBook Load()
        {
            string path = Path.Combine(Path.GetDirectoryName(typeof(RulesBook).Assembly.Location), "rules.xml");
            XElement root = XDocument.Load(path).Root;
            RulesBook book = new RulesBook();
            foreach (XElement group in root.Elements("enrollmentGroup"))
            {
                book.groups.Add(Text(group, "id"), new EnrollmentGroup(group));
            }
            foreach (XElement template in root.Elements("paymentTemplate"))
            {
                book.paymentTemplates.Add(Text(template, "id"), new Template(template));
            }
            foreach (XElement template in root.Elements("formTemplate"))
            {
                book.formTemplates.Add(Text(template, "id"), new Template(template));
            }
            return book;
        }

        public IEnrollmentGroup GetEnrollmentGroup(string enrollmentGroupId)
        {
            return Find(groups, enrollmentGroupId);
        }

        public IRulesPaymentTemplate GetPaymentTemplate(string paymentTemplateId)
        {
            return Get(paymentTemplates, paymentTemplateId, "payment");
        }

        public IRulesFormTemplate GetFormTemplateByFormTemplateID(string formTemplateId)
        {
            return Get(formTemplates, formTemplateId, "form");
        }

        public DateTime GetPaymentDueDate(IPaymentPeriodRequest request)
        {
            Template template = Get(paymentTemplates, request.PaymentTemplateId, "payment");
            if (template.DueDay == 0)
            {
                throw new NoResultsFoundException("No due-date rule for payment template '" + request.PaymentTemplateId + "'.");
            }
            DateTime month = new DateTime(request.AccrualDate.Year, request.AccrualDate.Month, 1).AddMonths(template.DueMonthsAfterAccrual);
            int day = Math.Min(template.DueDay, DateTime.DaysInMonth(month.Year, month.Month));
            return new DateTime(month.Year, month.Month, day);
        }

        private static Template Get(Dictionary<string, Template> templates, string id, string kind)
        {
            Template template = Find(templates, id);
            if (template == null)
            {
                throw new NoResultsFoundException("No " + kind + " template '" + id + "'.");
            }
            return template;
        }

        private static T Find<T>(Dictionary<string, T> items, string id) where T : class
        {
            T item;
            return id != null && items.TryGetValue(id, out item) ? item : null;
        }

        internal static string Text(XElement element, string name)
        {
            XAttribute attribute = element.Attribute(name);
            return attribute != null ? attribute.Value : string.Empty;
        }

        internal static int Number(XElement element, string name)
        {
            XAttribute attribute = element.Attribute(name);
            return attribute != null ? int.Parse(attribute.Value) : 0;
        }

        internal static bool Flag(XElement element, string name, bool absent)
        {
            XAttribute attribute = element.Attribute(name);
            return attribute != null ? bool.Parse(attribute.Value) : absent;
        }
    }

    internal class EnrollmentGroup : IEnrollmentGroup
    {
        private readonly CredentialData credentials;
        private readonly CredentialData enrollmentCredentials;

        internal EnrollmentGroup(XElement group)
        {
            EnrollmentGroupID = RulesBook.Text(group, "id");
            credentials = CredentialData.From(group.Element("credentials"));
            enrollmentCredentials = CredentialData.From(group.Element("enrollmentCredentials"));
        }

        public string EnrollmentGroupID { get; }

        public ICredentialData GetCredentialData()
        {
            return credentials;
        }

        public ICredentialData GetEnrollmentCredentialData()
        {
            return enrollmentCredentials;
        }
    }

    /// <summary>One credential form: its texts (Login, Footer) and its input fields.</summary>
    internal class CredentialData : ICredentialData, ICredentialLogin, ICredentialFooter, ICredentialFormInputFieldList
    {
        private readonly List<InputField> fields;

        private CredentialData(XElement form)
        {
            LoginText = (string)form.Element("loginText") ?? string.Empty;
            EnrollText = (string)form.Element("enrollText") ?? string.Empty;
            AuthorizeText = (string)form.Element("authorizeText") ?? string.Empty;
            fields = form.Elements("field").Select(field => new InputField(field)).ToList();
        }

        internal static CredentialData From(XElement form)
        {
            return form != null ? new CredentialData(form) : null;
        }

        public ICredentialLogin Login
        {
            get { return this; }
        }

        public ICredentialFooter Footer
        {
            get { return this; }
        }

        public string LoginText { get; }

        public string EnrollText { get; }

        public string AuthorizeText { get; }

        public ICredentialFormInputFieldList InputFields
        {
            get { return this; }
        }

        public int Count
        {
            get { return fields.Count; }
        }

        public object Item(int index)
        {
            return fields[index];
        }
    }

    internal class InputField : ICredentialFormInputField3
    {
        internal InputField(XElement field)
        {
            FieldID = RulesBook.Text(field, "id");
            FieldType = RulesBook.Text(field, "type");
            Label = RulesBook.Text(field, "label");
            Length = RulesBook.Number(field, "length");
            MinimumLength = RulesBook.Number(field, "minimumLength");
            IsObscure = RulesBook.Flag(field, "obscure", false);
            IsRequired = RulesBook.Flag(field, "required", false);
            IsNumericOnly = RulesBook.Flag(field, "numeric", false);
            IsValid = RulesBook.Flag(field, "valid", true);
            AllowZero = RulesBook.Flag(field, "allowZero", false);
            RegexText = RulesBook.Text(field, "regex");
            RegexErrorUIString = RulesBook.Text(field, "regexError");
            PossibleFieldValues = new ArrayList(field.Elements("value").Select(value => value.Value).ToList());
        }

        public string FieldID { get; }
        public string FieldType { get; }
        public string Label { get; }
        public int Length { get; }
        public int MinimumLength { get; }
        public bool IsObscure { get; }
        public bool IsRequired { get; }
        public bool IsNumericOnly { get; }
        public bool IsValid { get; }
        public IList PossibleFieldValues { get; }
        public string RegexText { get; }
        public string RegexErrorUIString { get; }
        public bool AllowZero { get; }
    }

    /// <summary>A payment or form template: name, agency, submit methods and (payments) the due-date rule.</summary>
    internal class Template : IRulesPaymentTemplate, IRulesFormTemplate
    {
        private readonly List<SubmitMethod> submitMethods;

        internal Template(XElement template)
        {
            Name = RulesBook.Text(template, "name");
            AgencyID = RulesBook.Text(template, "agency");
            submitMethods = template.Elements("submitMethod").Select(method => new SubmitMethod(method)).ToList();
            XElement dueDate = template.Element("dueDate");
            if (dueDate != null)
            {
                DueMonthsAfterAccrual = RulesBook.Number(dueDate, "monthsAfterAccrual");
                DueDay = RulesBook.Number(dueDate, "day");
            }
        }

        public string Name { get; }

        public string AgencyID { get; }

        internal int DueMonthsAfterAccrual { get; }

        /// <summary>The day of the month the payment is due; 0 when the template has no due-date rule.</summary>
        internal int DueDay { get; }

        ISubmitMethod IRulesPaymentTemplate.GetSubmitMethod(string submitMethodId)
        {
            return Find(submitMethodId);
        }

        IFormSubmitMethod IRulesFormTemplate.GetSubmitMethod(string submitMethodId)
        {
            return Find(submitMethodId);
        }

        private SubmitMethod Find(string submitMethodId)
        {
            if (string.IsNullOrEmpty(submitMethodId))
            {
                return submitMethods.FirstOrDefault();
            }
            return submitMethods.FirstOrDefault(method => method.Id == submitMethodId);
        }
    }

    internal class SubmitMethod : ISubmitMethod, IFormSubmitMethod
    {
        internal SubmitMethod(XElement method)
        {
            Id = RulesBook.Text(method, "id");
            EnrollmentGroupID = RulesBook.Text(method, "enrollmentGroup");
        }

        internal string Id { get; }

        public string EnrollmentGroupID { get; }
    }

    internal class PaymentPeriodRequest : IPaymentPeriodRequest
    {
        public string PaymentTemplateId { get; set; }
        public DateTime AccrualDate { get; set; }
        public string FrequencyId { get; set; }
        public PaymentPeriodRequestType RequestType { get; set; }
        public string SubmitMethodId { get; set; }
    }
}
