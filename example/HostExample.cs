// The host payroll program's part: reads request files (one key=value a line), makes the gateway
// call that each names through the real EFPTransactionProcessor, and prints what came back.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Intuit.Payroll.Gateway.UI.Api;
using Intuit.Payroll.ServiceGateway.Api;

/// <summary>
/// Every request file named on the command line is run against one EFPTransactionProcessor
/// instance, which is created once and reused in argument order.
/// </summary>
internal static class HostExample
{
    /// <summary>
    /// Main runs on a single-threaded COM apartment thread, the threading model Windows Forms code
    /// expects.
    /// </summary>
    [STAThread]
    private static void Main(string[] files)
    {
        EFPTransactionProcessor processor = new EFPTransactionProcessor();
        foreach (string file in files)
        {
            // Each argument is a request file path, and Read turns it into a key-to-values map in
            // which repeated keys keep every value.
            Dictionary<string, List<string>> r = Read(file);
            // A file without a call key yields an empty string, which falls through to the
            // unknown-call branch.
            string call = Get(r, "call");
            IEFPServiceCredentials service = processor.CreateServiceCredentials();
            service.SenderEmail = Get(r, "sender_email");
            // Payment and filing are built for every file whatever the call, so their dates and
            // amounts are parsed even when the chosen call ignores them. An amount or date that
            // will not parse throws here, before any gateway call.
            IEFPPayment payment = CreatePayment(processor, r);
            IEFPFiling filing = CreateFiling(processor, r);
            // last_token defaults to 0 when absent, and a value that is not a whole number throws.
            long lastToken = long.Parse(Get(r, "last_token", "0"));
            // Only the exact text true turns the flag on; True or yes leave it off.
            bool remember = Get(r, "remember") == "true";
            Console.WriteLine(call + " (" + file + "):");
            // The call key picks one processor method. The Print overload is chosen by that
            // method's return type, so single responses, response lists and credential lists each
            // print their own way.
            switch (call)
            {
                case "SubmitPayment": Print(processor.SubmitPayment(service, payment)); break;
                case "SyncSubmitPayment": Print(processor.SyncSubmitPayment(service, payment, lastToken)); break;
                // The credential variants also take agency credentials read from user_id,
                // password, pin, name and title, plus the remember flag.
                case "SyncSubmitPaymentWithCredential": Print(processor.SyncSubmitPaymentWithCredential(service, payment, CreateCredentials(r), remember, lastToken)); break;
                case "SubmitFiling": Print(processor.SubmitFiling(service, filing)); break;
                case "SyncSubmitFiling": Print(processor.SyncSubmitFiling(service, filing, lastToken)); break;
                case "SyncSubmitFilingWithCredential": Print(processor.SyncSubmitFilingWithCredential(service, filing, CreateCredentials(r), remember, lastToken)); break;
                case "SubmitPaymentAndFiling": Print(processor.SubmitPaymentAndFiling(service, payment, filing)); break;
                case "SyncSubmitPaymentAndFiling": Print(processor.SyncSubmitPaymentAndFiling(service, payment, filing, lastToken)); break;
                // silent follows the same exact-text rule as remember.
                case "SyncSubmitW2ForWarehousing": Print(processor.SyncSubmitW2ForWarehousing(service, filing, lastToken, Get(r, "silent") == "true")); break;
                case "Synchronize": Print(processor.Synchronize(service, lastToken)); break;
                case "SubmitEnrollment":
                    // The processor creates the enrollment object, which is filled from the file
                    // and submitted with the service credentials.
                    IEFPEnrollment enrollment = processor.CreateEFPEnrollment();
                    enrollment.EnrollmentGroupId = Get(r, "enrollment_group");
                    enrollment.AgencyDescription = Get(r, "agency");
                    enrollment.SenderId = Get(r, "sender_id");
                    enrollment.LegalName = Get(r, "legal_name");
                    enrollment.UIString = Get(r, "ui_text");
                    Print(processor.SubmitEnrollment(service, enrollment));
                    break;
                case "EnrollmentFacade":
                    // This branch skips the processor and goes through the broker's enrollment
                    // facade. The header carries the service credentials itself, and the body key
                    // is passed on as raw text.
                    EFPEnrollmentRequestHeader header = new EFPEnrollmentRequestHeader();
                    header.ServiceCredentials = service;
                    header.EnrollmentGroupId = Get(r, "enrollment_group");
                    header.AgencyDescription = Get(r, "agency");
                    header.SenderId = Get(r, "sender_id");
                    header.LegalName = Get(r, "legal_name");
                    Print(EFPGatewayObjectBroker.GetInstance().EFPEnrollmentFacade().SubmitEnrollment(header, Get(r, "body")));
                    break;
                default: Console.WriteLine("  unknown call"); break;
            }
        }
    }

    /// <summary>
    /// agency, legal_name and sender_id are the same keys CreateFiling reads, so one file describes
    /// both the payment and the filing.
    /// </summary>
    private static IEFPPayment CreatePayment(EFPTransactionProcessor processor, Dictionary<string, List<string>> r)
    {
        IEFPPayment payment = processor.CreatePayment();
        payment.PaymentTemplateId = Get(r, "payment_template");
        payment.FrequencyId = Get(r, "frequency");
        // A missing payroll_date or settlement_date falls back to today through Date.
        payment.PayrollDate = Date(r, "payroll_date");
        payment.SettlementDate = Date(r, "settlement_date");
        payment.AgencyDescription = Get(r, "agency");
        payment.FilingPeriodDescription = Get(r, "filing_period");
        payment.ReasonCodeDescription = Get(r, "reason");
        payment.PaymentDescription = Get(r, "description");
        payment.TIN = Get(r, "tin");
        // The invariant culture makes a period the decimal separator on any machine, so 1234.50
        // reads as 1234.5.
        payment.PaymentInformation.PaymentAmountTotal = double.Parse(Get(r, "amount", "0"), CultureInfo.InvariantCulture);
        payment.BankAccount = CreateBankAccount(r);
        payment.TaxpayerInformation.Name = Get(r, "company");
        payment.TaxpayerInformation.LegalName = Get(r, "legal_name");
        payment.TaxpayerInformation.SenderId = Get(r, "sender_id");
        payment.ContactInformation.Phone = Get(r, "phone");
        // subcategory may repeat, and each line is description|amount. For example,
        // subcategory=State|12.25 adds Description State and Amount 12.25, and any text after a
        // second bar is ignored.
        foreach (string line in r.ContainsKey("subcategory") ? r["subcategory"] : new List<string>())
        {
            string[] parts = line.Split('|');
            payment.Subcategories.Add(new EFPSubcategory { Description = parts[0], Amount = double.Parse(parts[1], CultureInfo.InvariantCulture) });
        }
        return payment;
    }

    /// <summary>
    /// A bank account and amount are attached only when the file has an account key; otherwise they
    /// stay as the processor created them.
    /// </summary>
    private static IEFPFiling CreateFiling(EFPTransactionProcessor processor, Dictionary<string, List<string>> r)
    {
        IEFPFiling filing = processor.CreateEFPFiling();
        filing.FormTemplateId = Get(r, "form_template");
        filing.AgencyDescription = Get(r, "agency");
        filing.FilingPeriodStart = Date(r, "period_start");
        filing.FilingPeriodEnd = Date(r, "period_end");
        filing.LegalName = Get(r, "legal_name");
        filing.SenderId = Get(r, "sender_id");
        if (r.ContainsKey("account"))
        {
            filing.BankAccount = CreateBankAccount(r);
            filing.PaymentInformation.PaymentAmountTotal = double.Parse(Get(r, "amount", "0"), CultureInfo.InvariantCulture);
        }
        return filing;
    }

    private static IEFPBankAccount CreateBankAccount(Dictionary<string, List<string>> r)
    {
        // checking defaults to true, and any other present value, including True, sets IsChecking
        // false.
        return new EFPBankAccount { IsChecking = Get(r, "checking", "true") == "true", AccountNumber = Get(r, "account"), RoutingTransitNumber = Get(r, "routing") };
    }

    private static IEFPAgencyCredentials CreateCredentials(Dictionary<string, List<string>> r)
    {
        return new EFPAgencyCredentials { UserID = Get(r, "user_id"), Password = Get(r, "password"), PIN = Get(r, "pin"), Name = Get(r, "name"), Title = Get(r, "title") };
    }

    private static void Print(IEFPTransactionResponse response)
    {
        // A null response prints a marker instead of throwing.
        Console.WriteLine(response == null ? "  no response" : "  FilingId=" + response.FilingId + " SubmissionDate=" + response.SubmissionDate + " Message=" + response.Message);
    }

    private static void Print(IEFPTransactionResponseList responses)
    {
        Console.WriteLine(responses == null ? "  no list" : "  " + responses.Count + " response(s)");
        // The null test in the loop condition lets a null list print its marker and skip the loop.
        for (int i = 0; responses != null && i < responses.Count; i++)
        {
            Print(responses.Item(i));
        }
    }

    private static void Print(IEFPTransactionCredRespList list)
    {
        if (list == null)
        {
            Console.WriteLine("  no credential list");
            return;
        }
        // The credentials the gateway returned are echoed when present, then the nested response
        // list is printed through the list overload.
        IEFPAgencyCredentials c = list.AgencyCredentials;
        Console.WriteLine("  StoreCredential=" + list.StoreCredential + (c == null ? "" : " UserID=" + c.UserID + " Password=" + c.Password + " PIN=" + c.PIN + " Name=" + c.Name + " Title=" + c.Title));
        Print(list.TransactionResponseList);
    }

    private static Dictionary<string, List<string>> Read(string file)
    {
        Dictionary<string, List<string>> r = new Dictionary<string, List<string>>();
        // Lines with no equals sign are dropped, and so are lines whose very first character is #.
        // The # test runs before trimming, so an indented # line that contains an equals sign is
        // read as data.
        foreach (string line in File.ReadAllLines(file).Where(l => l.Contains("=") && !l.StartsWith("#")))
        {
            // Splitting at the first equals sign lets values contain more of them: url = a=b gives
            // key url and value a=b, both trimmed.
            int at = line.IndexOf('=');
            string key = line.Substring(0, at).Trim();
            // Repeated keys append to one list in file order rather than overwrite each other.
            if (!r.ContainsKey(key))
            {
                r[key] = new List<string>();
            }
            r[key].Add(line.Substring(at + 1).Trim());
        }
        return r;
    }

    private static string Get(Dictionary<string, List<string>> r, string key, string fallback = "")
    {
        // Only the first value of a repeated key is returned, and an absent key gives the
        // fallback, an empty string by default.
        return r.ContainsKey(key) ? r[key][0] : fallback;
    }

    private static DateTime Date(Dictionary<string, List<string>> r, string key)
    {
        // A missing date key yields today's date, while a present one is parsed with the invariant
        // culture and throws if malformed.
        return r.ContainsKey(key) ? DateTime.Parse(Get(r, key), CultureInfo.InvariantCulture) : DateTime.Today;
    }
}
