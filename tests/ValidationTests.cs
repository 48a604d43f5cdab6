/*
 * Tests the credential validation rules and the dialogs that show their errors. A helper builds
 * the rule for one field of an enrollment group's rules and gathers its messages. The theories
 * then check that bad values give the field's message, good values give none, and pair fields
 * compare two entries. Two dialog tests drive the payment and credentials forms with a handler,
 * read the error shown on a control, cancel, and expect the submit to return null.
 */
using System.Linq;
using Intuit.Payroll.Gateway.UI.Api;
using Intuit.Payroll.Rules.Api;
using Intuit.Payroll.ServiceGateway.Api;
using Xunit;

public class ValidationTests
{
    // The length messages are hidden strings: each is told apart by its start.
    private const string Min = "Rkl5dTUxNDY0", Max = "Rkl5dTUxNDY2", MinMax = "Rkl5dTUxNDY4", Exact = "Rkl5dTUxNDcx";

    /// <summary>The messages of the rule that the dialog builds for the rules' field, in a workflow of the given group.</summary>
    private static string[] Messages(string group, string fieldId, string workflowGroup, params string[] values)
    {
        // The rules come from the shared broker instance, so every case reads the same loaded
        // rules.
        IEnrollmentGroup rules = RulesObjectBroker.GetInstance().GetRulesInfo().GetEnrollmentGroup(group);
        // Both credential sets are searched, skipping a null one, and the first input field with
        // the id is taken; First throws if neither set has it.
        ICredentialFormInputField field = new[] { rules.GetCredentialData(), rules.GetEnrollmentCredentialData() }
            .Where(data => data != null)
            .SelectMany(data => Enumerable.Range(0, data.Login.InputFields.Count).Select(i => (ICredentialFormInputField)data.Login.InputFields.Item(i)))
            .First(f => f.FieldID == fieldId);
        // The rule can depend on the workflow's enrollment group, not only on the rules' group:
        // "xy" for EnrollmentGroupID gives the code message under CompanyID but the Min message
        // under W2.
        EfpTransactionWorkflow workflow = new EfpTransactionWorkflow { SubmitMethod = RecordKind.Begin, Enrollment = new EFPEnrollment { EnrollmentGroupId = workflowGroup } };
        // Credentials are set up on the workflow before the rule is built from it.
        workflow.InitializeCredentials();
        FieldValueList messages = new FieldValueList();
        // Messages collects through the ref list, which stays empty when every value passes.
        CredentialRuleFactory.CreateValidationRule(field, workflow).Validate(values, ref messages);
        return messages.Cast<string>().ToArray();
    }

    [Theory]
    [InlineData("EFTPS_PAY", "UserID", "", MinMax)]
    [InlineData("CompanyID", "FirstName", "A", Min)]
    [InlineData("EFTPS_PAY", "key_tb", "12345678901234567", Max)]
    [InlineData("EFTPS_PAY", "WorkPhone", "555123456", Exact)]
    [InlineData("EFTPS_PAY", "WorkPhone", "555123456a", "Enter digits only.")]
    [InlineData("FILING", "TaxpayerID", "00000", "Enter digits only, and not all zeros.")]
    [InlineData("FILING", "EmailAddress", "name", "Enter an e-mail address such as name@example.com.")]
    [InlineData("W2", "SLBRP", "bad level!", "Use letters and digits only, at most 10.")]
    [InlineData("CompanyID", "CompanyID", "notadate", "Enter a date such as 01/15/2020.")]
    [InlineData("W2", "Password", "weak", "The password needs at least 8 characters")]
    [InlineData("CompanyID", "RoutingNumber", "011000015", "Enter an IP address such as 10.0.0.1.")]
    [InlineData("W2", "OOSProductKey", "12-3", "Enter the product key as six digits")]
    [InlineData("CompanyID", "Url", "acme.example", "Enter a web address")]
    [InlineData("CompanyID", "EnrollmentGroupID", "xy", "Enter the enrollment group code")]
    [InlineData("CompanyID", "EnrollmentGroupID", "xy", Min, "W2")]
    public void ABadValueGivesTheFieldsMessage(string group, string fieldId, string value, string message, string workflowGroup = "CompanyID")
    {
        // The match is by start, because the length constants hold only the start of their message
        // and other messages are checked by their opening words.
        Assert.Contains(Messages(group, fieldId, workflowGroup, value), m => m.StartsWith(message));
    }

    [Theory]
    [InlineData("EFTPS_PAY", "UserID", "acme2024")]
    [InlineData("EFTPS_PAY", "key_tb", "")]
    [InlineData("EFTPS_PAY", "WorkPhone", "5551234567")]
    [InlineData("EFTPS_PAY", "Title", "")]
    [InlineData("FILING", "TaxpayerID", "24680")]
    [InlineData("FILING", "EmailAddress", "al@acme.example")]
    [InlineData("W2", "SLBRP", "Gold1")]
    [InlineData("CompanyID", "CompanyID", "01/15/2020")]
    [InlineData("W2", "Password", "Secret#2024")]
    [InlineData("CompanyID", "RoutingNumber", "10.0.0.1")]
    [InlineData("W2", "OOSProductKey", "123456-789")]
    [InlineData("CompanyID", "Url", "https://acme.example")]
    [InlineData("CompanyID", "EnrollmentGroupID", "CA1234")]
    [InlineData("CompanyID", "EnrollmentGroupID", "longer than ten", "W2")]
    public void AGoodValueGivesNoMessage(string group, string fieldId, string value, string workflowGroup = "CompanyID")
    {
        // Blank values also pass for some fields, such as key_tb and Title.
        Assert.Empty(Messages(group, fieldId, workflowGroup, value));
    }

    [Theory]
    [InlineData("EFTPS_PAY", "DepositAccount", "Secret#2024", "Secret#2025")]
    [InlineData("FILING", "TaxpayerID", "24680", "24681")]
    public void APairValidatorComparesTheTwoValues(string group, string fieldId, string value, string other)
    {
        // The second value is passed as another element of the params array, which the pair rule
        // compares with the first.
        Assert.Contains("The two entries do not match.", Messages(group, fieldId, "CompanyID", value, other));
        // The same value twice must give no message at all, not only no mismatch message.
        Assert.Empty(Messages(group, fieldId, "CompanyID", value, value));
    }

    [Fact]
    public void OkWithAnEmptyRequiredFieldKeepsTheDialogOpen()
    {
        bool stillOpen = false;
        string error = null;
        // The handler runs when the form is shown; it records what it sees into locals that are
        // asserted only after the driver is disposed.
        using (new DialogDriver().On<PaymentDetailsForm>(form =>
        {
            // The required UserID field is left empty before OK is clicked.
            form.OkButton.PerformClick();
            stillOpen = form.Visible;
            error = form.errorProvider.GetError(form.FieldsGroup.Controls.Find("UserID", true)[0]);
            // Cancel closes the still-open form, so SubmitPayment can return and gives null.
            form.CancelBtn.PerformClick();
        }))
        {
            Assert.Null(new EFPTransactionProcessor().SubmitPayment(Samples.Service(), Samples.Payment()));
        }
        Assert.True(stillOpen);
        // An empty UserID breaks its length rule, so the error starts with MinMax.
        Assert.StartsWith(MinMax, error);
    }

    [Theory]
    [InlineData("DepositAccount", "MICRNumber", "Secret#2024", "Secret#2025")]
    [InlineData("TaxpayerID", "CTBRP", "24680", "24681")]
    public void OkMarksBothFieldsOfAPairThatDiffer(string fieldId, string confirmId, string value, string other)
    {
        string[] errors = null;
        using (new DialogDriver().On<CredentialsForm>(form =>
        {
            // Different values go into the field and its confirm field.
            DialogDriver.Sign(form, fieldId, value, confirmId, other);
            errors = new[] { fieldId, confirmId }.Select(id => form.errorProvider.GetError(form.FieldsGroup.Controls.Find(id, true)[0])).ToArray();
            form.CancelBtn.PerformClick();
        }))
        {
            EFPTransactionProcessor processor = new EFPTransactionProcessor();
            // The TaxpayerID pair is tested through a filing submit and the DepositAccount pair
            // through a payment submit; both end in null after Cancel.
            Assert.Null(fieldId == "TaxpayerID" ? processor.SubmitFiling(Samples.Service(), Samples.Filing()) : processor.SubmitPayment(Samples.Service(), Samples.Payment()));
        }
        // Each of the two controls must carry the same mismatch message.
        Assert.All(errors, e => Assert.Equal("The two entries do not match.", e));
    }
}
