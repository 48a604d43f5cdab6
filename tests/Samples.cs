/*
 * Builds new service credentials, payments and filings on every call, so a test may change one
 * without touching another's. The defaults describe one deposit and one quarterly form for the
 * same company, and each value a test needs to vary is a parameter.
 */
using System;
using Intuit.Payroll.ServiceGateway.Api;

/// <summary>The host's data that the tests hand to the processor.</summary>
internal static class Samples
{
    internal static IEFPServiceCredentials Service()
    {
        return new EFPServiceCredentials { SenderEmail = "payroll@acmetools.example" };
    }

    /// <summary>
    /// Template and routing are parameters so that ErrorTests can make a payment fail through its
    /// template or its routing number.
    /// </summary>
    internal static IEFPPayment Payment(string template = "941_DEPOSIT", string routing = "011000015", string account = "004417230915")
    {
        EFPPayment payment = new EFPPayment
        {
            PaymentTemplateId = template,
            PayrollDate = new DateTime(2026, 11, 30),
            SettlementDate = new DateTime(2026, 12, 15),
            AgencyDescription = "Internal Revenue Service",
            FilingPeriodDescription = "November 2026",
            PaymentDescription = "Federal 941 deposit",
            TIN = "12-3456789",
        };
        payment.PaymentInformation.PaymentAmountTotal = 2481.00;
        payment.BankAccount = new EFPBankAccount { IsChecking = true, AccountNumber = account, RoutingTransitNumber = routing };
        // The two subcategory amounts, 1530.00 and 951.00, add up to the 2481.00 total set above.
        payment.Subcategories.Add(new EFPSubcategory { Description = "Social security and Medicare taxes", Amount = 1530.00 });
        payment.Subcategories.Add(new EFPSubcategory { Description = "Federal income tax withheld", Amount = 951.00 });
        payment.TaxpayerInformation.Name = "Acme Tools";
        payment.ContactInformation.Phone = "555-123-4567";
        return payment;
    }

    internal static IEFPFiling Filing(bool withBankAccount = false)
    {
        EFPFiling filing = new EFPFiling
        {
            FormTemplateId = "941",
            AgencyDescription = "Internal Revenue Service",
            FilingPeriodStart = new DateTime(2026, 7, 1),
            FilingPeriodEnd = new DateTime(2026, 9, 30),
            LegalName = "Acme Tools LLC",
            SenderId = "ACME001",
        };
        // Only the combined payment-and-filing tests ask for the bank account and total; the
        // account is a savings one, unlike the payment's checking account.
        if (withBankAccount)
        {
            filing.BankAccount = new EFPBankAccount { IsChecking = false, AccountNumber = "004417230915", RoutingTransitNumber = "011000015" };
            filing.PaymentInformation.PaymentAmountTotal = 2481.00;
        }
        return filing;
    }
}
