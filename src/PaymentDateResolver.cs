/*
 * Looks up a payment due date by building a payment-period request from the payment's template,
 * payroll date and frequency and passing it to the rules broker. A TypeLoadException or
 * NoResultsFoundException yields DateTime.MinValue, so callers must read that value as no date.
 */
using System;

using Intuit.Payroll.Gateway.UI;
using Intuit.Payroll.ServiceGateway.Util;
using Intuit.Payroll.ServiceGateway.Api;
using Intuit.Payroll.Rules.Api;


internal class PaymentDateResolver
{
    private static readonly string submitMethodId;

    public static bool IsValid(string paymentTemplateId)
    {
        return true;
    }

    public static DateTime GetPaymentDueDate(IEFPPayment payment)
    {
        try
        {

            IPaymentPeriodRequest request = RulesObjectBroker.GetInstance().CreatePaymentPeriodRequest();

            request.PaymentTemplateId = payment.PaymentTemplateId;
            request.AccrualDate = payment.PayrollDate;
            request.FrequencyId = payment.FrequencyId;
            // Every lookup asks for ClosestGenerated and sends the same fixed submit method id.
            request.RequestType = PaymentPeriodRequestType.ClosestGenerated;
            request.SubmitMethodId = submitMethodId;

            return RulesObjectBroker.GetInstance().GetIPaymentRulesInfo4().GetPaymentDueDate(request);
        }
        catch (System.TypeLoadException) { }
        catch (NoResultsFoundException) { }
        return DateTime.MinValue;
    }

    static PaymentDateResolver()
    {
        submitMethodId = "SUBMIT_METHOD_ID";
    }
}
