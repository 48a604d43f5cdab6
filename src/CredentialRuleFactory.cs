using System;
using System.Collections.Generic;
using Intuit.Payroll.ServiceGateway.Util;
using Intuit.Payroll.Rules.Api;

internal class CredentialRuleFactory
{
	#region Static Methods

	public static IValidator CreateValidationRule(ICredentialFormInputField credField, EfpTransactionWorkflow credCatalog)
	{
		List<IValidator> v = new List<IValidator>();
		IValidator o = null;
		GetValidatorList(credField, v);

		if (credField.FieldID == FieldName.SLBRP)
		{
			o = new RegexValidator((System.Collections.Generic.IList<IValidator>)v);
			o.SetEnabled(credField.IsRequired);
		}

		if (credField.FieldID == FieldName.CompanyID)
		{
			o = new DateFormatValidator((System.Collections.Generic.IList<IValidator>)v);
			o.SetEnabled(credField.IsRequired);
		}

		if (credField.FieldID == FieldName.Password)
		{
			o = new CompositeFormatValidator((System.Collections.Generic.IList<IValidator>)v);
			o.SetEnabled(credField.IsRequired);
		}

		if (credField.FieldID == FieldName.DepositAccount || credField.FieldID == FieldName.MICRNumber)
		{
			o = new PairConsistencyValidator((System.Collections.Generic.IList<IValidator>)v);
			o.SetEnabled(credField.IsRequired);
		}

		if (credField.FieldID == FieldName.TaxpayerID || credField.FieldID == FieldName.CTBRP)
		{
			o = new EqualPairValidator((System.Collections.Generic.IList<IValidator>)v);
			o.SetEnabled(credField.IsRequired);
		}

		if (credField.FieldID == FieldName.RoutingNumber)
		{
			o = new PatternSearchValidator((System.Collections.Generic.IList<IValidator>)v);
			o.SetEnabled(credField.IsRequired);
		}

		if (credField.FieldID == FieldName.OOSProductKey)
		{
			o = new PatternValidator((System.Collections.Generic.IList<IValidator>)v);
			o.SetEnabled(credField.IsRequired);
		}

		if (credField.FieldID == FieldName.Url)
		{
			String mE = ResourceHelper.GetString(GetValidatorListResID.UrlDropOffText);
			string aA = ResourceHelper.GetString(GetValidatorListResID.UrlDropOffHelpText);
			o = new MessagePatternValidator(mE, aA);
			o.SetEnabled(credField.IsRequired);
		}

		if (credField.FieldID == FieldName.EnrollmentGroupID)
		{
			if (credCatalog != null && credCatalog.EnrollmentGroup.EnrollmentGroupID == FieldName.CompanyID)
			{
				String cM = ResourceHelper.GetString(GetValidatorListResID.CompDropOff);
				String mo = ResourceHelper.GetString(GetValidatorListResID.CompDropHelp);
				o = new MessagePatternValidator(cM, mo);
				o.SetEnabled(credField.IsRequired);
			}
		}

		if (o != null)
		{
			return o;
		}

		if (v.Count < 1)
		{
			return new ReportWriter();
		}

		return new PassThroughValidator(v);
	}

	#endregion
	#region Private methods

	private static void GetValidatorList(ICredentialFormInputField credField, List<IValidator> validators)
	{
		IValidator validator = null;

		GetValidatorListForLength(credField, validators);

		if (credField.IsNumericOnly)
		{
			bool allowZero;
			if (IsZeroAllowed(credField))
			{
				allowZero = false;
			}
			else
			{
				allowZero = true;
			}

			validator = new IntegerValidator(allowZero);
			validator.SetEnabled(credField.IsRequired);
			validators.Add(validator);
		}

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

		if (credField.FieldID == FieldName.Gateway
			|| credField.FieldID == FieldName.PayrollID
			|| credField.FieldID == FieldName.ShoppingCartEmailAddress
			|| credField.FieldID == FieldName.ShoppingCartPassword)
		{
			return;
		}

		bool minimumLengthOnly = (credField.FieldID == FieldName.EnrollmentGroupID);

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
