/*
 * Builds the validation rule for one credential form field. It first gathers base validators from
 * the field's length limits, its numeric-only flag and, where the field offers one, its own regex.
 * A set of field-ID checks then picks a specific validator type that wraps that list, or, for the
 * URL and enrollment group cases, a pattern rule built from resource strings. Fields with no
 * specific rule get a PassThroughValidator over the list, or a ReportWriter when the list is
 * empty. Wherever the code sets a rule's enabled state, it uses the field's IsRequired flag.
 */
using System;
using System.Collections.Generic;
using Intuit.Payroll.ServiceGateway.Util;
using Intuit.Payroll.Rules.Api;

internal class CredentialRuleFactory
{
	#region Static Methods

	/// <summary>
	/// Returns, in order of precedence, a field-specific rule, a ReportWriter when no base
	/// validators were collected, or a PassThroughValidator over them. workflow may be null, since
	/// only the enrollment group branch reads it.
	/// </summary>
	public static IValidator CreateValidationRule(ICredentialFormInputField credField, EfpTransactionWorkflow workflow)
	{
		List<IValidator> validators = new List<IValidator>();
		IValidator rule = null;
		// Filled before the field-ID checks because most specific validators below wrap this same
		// list.
		GetValidatorList(credField, validators);

		// These are separate if statements, not else-if, so if more than one matched, the last
		// match would replace the earlier rule.
		if (credField.FieldID == FieldName.SLBRP)
		{
			rule = new RegexValidator(validators);
			rule.SetEnabled(credField.IsRequired);
		}

		if (credField.FieldID == FieldName.CompanyID)
		{
			rule = new DateFormatValidator(validators);
			rule.SetEnabled(credField.IsRequired);
		}

		if (credField.FieldID == FieldName.Password)
		{
			rule = new CompositeFormatValidator(validators);
			rule.SetEnabled(credField.IsRequired);
		}

		if (credField.FieldID == FieldName.DepositAccount || credField.FieldID == FieldName.MICRNumber)
		{
			rule = new PairConsistencyValidator(validators);
			rule.SetEnabled(credField.IsRequired);
		}

		if (credField.FieldID == FieldName.TaxpayerID || credField.FieldID == FieldName.CTBRP)
		{
			rule = new EqualPairValidator(validators);
			rule.SetEnabled(credField.IsRequired);
		}

		if (credField.FieldID == FieldName.RoutingNumber)
		{
			rule = new PatternSearchValidator(validators);
			rule.SetEnabled(credField.IsRequired);
		}

		if (credField.FieldID == FieldName.OOSProductKey)
		{
			rule = new PatternValidator(validators);
			rule.SetEnabled(credField.IsRequired);
		}

		if (credField.FieldID == FieldName.Url)
		{
			// This rule and the enrollment group one are built only from resource strings, so the
			// length, numeric and regex validators collected for the field go unused.
			String pattern = ResourceHelper.GetString(GetValidatorListResID.UrlDropOffText);
			string message = ResourceHelper.GetString(GetValidatorListResID.UrlDropOffHelpText);
			rule = new MessagePatternValidator(pattern, message);
			rule.SetEnabled(credField.IsRequired);
		}

		if (credField.FieldID == FieldName.EnrollmentGroupID)
		{
			// Applies only when a workflow is given and its enrollment group ID equals
			// FieldName.CompanyID. Otherwise rule stays null and the field falls through to the
			// generic result.
			if (workflow != null && workflow.EnrollmentGroup.EnrollmentGroupID == FieldName.CompanyID)
			{
				String pattern = ResourceHelper.GetString(GetValidatorListResID.CompDropOff);
				String message = ResourceHelper.GetString(GetValidatorListResID.CompDropHelp);
				rule = new MessagePatternValidator(pattern, message);
				rule.SetEnabled(credField.IsRequired);
			}
		}

		if (rule != null)
		{
			return rule;
		}

		if (validators.Count < 1)
		{
			return new ReportWriter();
		}

		return new PassThroughValidator(validators);
	}

	#endregion
	#region Private methods

	/// <summary>
	/// Appends base validators in a fixed order: length checks first, then the integer check for
	/// numeric-only fields, then the field's own regex rule.
	/// </summary>
	private static void GetValidatorList(ICredentialFormInputField credField, List<IValidator> validators)
	{
		IValidator validator = null;

		GetValidatorListForLength(credField, validators);

		if (credField.IsNumericOnly)
		{
			bool rejectZero;
			// Zero is rejected unless the field implements ICredentialFormInputField3 and sets
			// AllowZero, so fields that only implement the older interfaces reject zero.
			if (IsZeroAllowed(credField))
			{
				rejectZero = false;
			}
			else
			{
				rejectZero = true;
			}

			validator = new IntegerValidator(rejectZero);
			validator.SetEnabled(credField.IsRequired);
			validators.Add(validator);
		}

		// Only fields that implement ICredentialFormInputField2 carry a regex, and a null or empty
		// RegexText adds nothing.
		ICredentialFormInputField2 field2 = credField as ICredentialFormInputField2;

		if ((field2 != null) && !string.IsNullOrEmpty(field2.RegexText))
		{
			validator = new MessagePatternValidator(field2.RegexText, field2.RegexErrorUIString);

			validators.Add(validator);
		}
	}

	private static void GetValidatorListForLength(ICredentialFormInputField credField, List<IValidator> validators)
	{
		IValidator validator = null;

		// These field IDs get no length validators at all.
		if (credField.FieldID == FieldName.Gateway
			|| credField.FieldID == FieldName.PayrollID
			|| credField.FieldID == FieldName.ShoppingCartEmailAddress
			|| credField.FieldID == FieldName.ShoppingCartPassword)
		{
			return;
		}

		// For the enrollment group field only the minimum length is checked and Length is ignored.
		bool minimumLengthOnly = (credField.FieldID == FieldName.EnrollmentGroupID);

		// With both limits set, one range validator replaces the separate ones. For example,
		// MinimumLength 4 and Length 10 add only LengthRangeValidator(4, 10), while for the
		// enrollment group field the same values add only ErrorRule(4).
		if (credField.Length > 0 && credField.MinimumLength > 0 && !minimumLengthOnly)
		{
			validator = new LengthRangeValidator(credField.MinimumLength, credField.Length);
			validator.SetEnabled(credField.IsRequired);
			validators.Add(validator);
			return;
		}

		if (credField.MinimumLength > 0)
		{
			validator = new ErrorRule(credField.MinimumLength);
			validator.SetEnabled(credField.IsRequired);
			validators.Add(validator);
		}

		// For other fields this is reached only when MinimumLength is not positive. For example,
		// Length 10 alone adds WarningRule(10), and zero in both limits adds nothing.
		if (credField.Length > 0 && !minimumLengthOnly)
		{
			validator = new WarningRule(credField.Length);
			validator.SetEnabled(credField.IsRequired);
			validators.Add(validator);
		}
	}

	private static bool IsZeroAllowed(ICredentialFormInputField credField)
	{
		ICredentialFormInputField3 field3 = credField as ICredentialFormInputField3;
		return (field3 != null && field3.AllowZero);
	}

	#endregion
}
