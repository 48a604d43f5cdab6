/*
 * Exposes enrollment, payment, filing and W2 submissions and transaction synchronization to COM
 * callers, passing each call to one EfpTransactionClient created in the constructor. Every
 * delegating method follows the same path: it writes an entry trace line, traces its inputs' text
 * at verbose level, calls the client inside a try and returns what the client returned. Any
 * exception from that call is caught and logged, then shown to the user in a modal notice dialog,
 * and the method returns null instead of rethrowing. Factory methods give callers new empty
 * credential, payment, enrollment and filing objects to fill and pass back in.
 */
namespace Intuit.Payroll.Gateway.UI.Api
{
	using Intuit.Payroll.ServiceGateway.Api;
	using Intuit.Payroll.ServiceGateway.Util;
	using System;
    using System.Runtime.InteropServices;

	/// <summary>
	/// With ClassInterfaceType.None no class interface is generated, so COM clients reach these
	/// members only through IEFPTransactionProcessor3; the explicit Guid keeps the class identity
	/// fixed across builds.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None),
    Guid("87F03987-31C1-3B14-9A3F-50C3382B7FFD")]
	public sealed class EFPTransactionProcessor : IEFPTransactionProcessor3
	{
		/// <summary>
		/// One client is shared by every call on this processor instance, and all submission and
		/// synchronization work goes through it.
		/// </summary>
		private EfpTransactionClient m_controller;

		public EFPTransactionProcessor()
		{
			m_controller = new EfpTransactionClient();
		}

		public IEFPTransactionResponse SubmitPayment(IEFPServiceCredentials serviceCredentials, IEFPPayment payment)
		{
			// Stays null unless the client call returns, so a caught exception makes this method
			// return null.
			IEFPTransactionResponse result =  null;

			// The entry line is written at any trace level; the inputs below are traced only when
			// verbose tracing is on.
			Instrumentation.WriteLine("Enter",nameof(EFPTransactionProcessor));
			
			if (Instrumentation.gatewaySwitch.TraceVerbose)
			{
				// The trace text comes from the ToString of the credentials and payment objects.
				Instrumentation.WriteLine(serviceCredentials.ToString(),nameof(EFPTransactionProcessor));
				Instrumentation.WriteLine(payment.ToString(),nameof(EFPTransactionProcessor));
			}
			
			// Only the client call is guarded; the exception goes to HandleError and is not
			// rethrown, so the caller sees null.
			try
			{
				result = m_controller.SubmitPayment(serviceCredentials, payment);
			}
			catch (Exception e)
			{
				HandleError(e);
			}
			return result;
		}

		/// <summary>
		/// Same pattern as SubmitPayment, but it calls the client's batch method with lastToken
		/// passed through unchanged and returns a response list.
		/// </summary>
		public IEFPTransactionResponseList SyncSubmitPayment(IEFPServiceCredentials serviceCredentials, IEFPPayment payment, long lastToken)
		{
			IEFPTransactionResponseList result = null;


			Instrumentation.WriteLine("Enter",nameof(EFPTransactionProcessor));
			
			if (Instrumentation.gatewaySwitch.TraceVerbose)
			{
				Instrumentation.WriteLine(serviceCredentials.ToString(),nameof(EFPTransactionProcessor));
				Instrumentation.WriteLine(payment.ToString(),nameof(EFPTransactionProcessor));
			}
			
			try
			{
				result = m_controller.SubmitPaymentBatch(serviceCredentials, payment, lastToken);
			}
			catch (Exception e)
			{
				HandleError(e);
			}
			return result;
		}

		/// <summary>
		/// Submits nothing: it only asks the client for the transaction list, passing lastToken
		/// through, and at verbose level traces it as, for example, "lastToken:42" for 42.
		/// </summary>
		public IEFPTransactionResponseList Synchronize(IEFPServiceCredentials serviceCredentials, long lastToken)
		{
			IEFPTransactionResponseList result = null;

			Instrumentation.WriteLine("Enter",nameof(EFPTransactionProcessor));
			
			if (Instrumentation.gatewaySwitch.TraceVerbose)
			{
				Instrumentation.WriteLine(serviceCredentials.ToString(),nameof(EFPTransactionProcessor));
				Instrumentation.WriteLine("lastToken:" + lastToken.ToString(),nameof(EFPTransactionProcessor));
			}
			
			try
			{
				result = m_controller.FetchTransactionList(serviceCredentials, lastToken);
			}
			catch (Exception e)
			{
				HandleError(e);
			}
			return result;
		}

	    /// <summary>
	    /// These factories let COM callers obtain concrete objects behind the interfaces without
	    /// creating the classes themselves; each call returns a new instance.
	    /// </summary>
	    public IEFPServiceCredentials CreateServiceCredentials()
	    {
	        return new EFPServiceCredentials();
	    }

		public IEFPPayment CreatePayment()
		{
		    return new EFPPayment();
		}

        public IEFPEnrollment CreateEFPEnrollment()
        {
            return new EFPEnrollment();
        }

	    public IEFPFiling CreateEFPFiling()
	    {
	        return new EFPFiling();
	    }

        /// <summary>
        /// Same trace, call and catch pattern, sending the enrollment to the client and returning
        /// its single response.
        /// </summary>
        public IEFPTransactionResponse SubmitEnrollment(IEFPServiceCredentials serviceCredentials, IEFPEnrollment enrollment)
        {
            IEFPTransactionResponse result = null;

            Instrumentation.WriteLine("Enter",nameof(EFPTransactionProcessor));
            
            if (Instrumentation.gatewaySwitch.TraceVerbose)
            {
                Instrumentation.WriteLine(serviceCredentials.ToString(),nameof(EFPTransactionProcessor));
                Instrumentation.WriteLine(enrollment.ToString(),nameof(EFPTransactionProcessor));
            }
            
            try
            {
                result = m_controller.SubmitEnrollment(serviceCredentials, enrollment);
            }
            catch (Exception e)
            {
                HandleError(e);
            }
            return result;
        }

        /// <summary>
        /// Sends one filing to the client; on exception the user sees the notice dialog and null is
        /// returned.
        /// </summary>
        public IEFPTransactionResponse SubmitFiling(IEFPServiceCredentials serviceCredentials, IEFPFiling filing)
        {
            IEFPTransactionResponse result = null;

            Instrumentation.WriteLine("Enter",nameof(EFPTransactionProcessor));
            
            if (Instrumentation.gatewaySwitch.TraceVerbose)
            {
                Instrumentation.WriteLine(serviceCredentials.ToString(),nameof(EFPTransactionProcessor));
                Instrumentation.WriteLine(filing.ToString(),nameof(EFPTransactionProcessor));
            }
            
            try
            {
                result = m_controller.SubmitFiling(serviceCredentials, filing);
            }
            catch (Exception e)
            {
                HandleError(e);
            }
            return result;
        }
	    /// <summary>
	    /// Batch form of SubmitFiling: it returns a response list and forwards lastToken to the
	    /// client unchanged.
	    /// </summary>
	    public IEFPTransactionResponseList SyncSubmitFiling(IEFPServiceCredentials serviceCredentials, IEFPFiling filing, long lastToken)
        {
            IEFPTransactionResponseList result = null;

            Instrumentation.WriteLine("Enter",nameof(EFPTransactionProcessor));
            
            if (Instrumentation.gatewaySwitch.TraceVerbose)
            {
                Instrumentation.WriteLine(serviceCredentials.ToString(),nameof(EFPTransactionProcessor));
                Instrumentation.WriteLine(filing.ToString(),nameof(EFPTransactionProcessor));
            }
            
            try
            {
                result = m_controller.SubmitFilingBatch(serviceCredentials, filing, lastToken);
            }
            catch (Exception e)
            {
                HandleError(e);
            }
            return result;
        }

        public IEFPTransactionResponse SubmitPaymentAndFiling(IEFPServiceCredentials serviceCredentials, IEFPPayment payment, IEFPFiling filing)
        {
            // The separate payment and filing are wrapped into one combined object, because the
            // client takes them as a single argument.
            IEFPPaymentAndFiling paymentAndFiling = new EFPPaymentAndFiling();
            paymentAndFiling.Payment = payment;
            paymentAndFiling.Filing = filing;

            IEFPTransactionResponse result = null;

            Instrumentation.WriteLine("Enter",nameof(EFPTransactionProcessor));

            if (Instrumentation.gatewaySwitch.TraceVerbose)
            {
                Instrumentation.WriteLine(serviceCredentials.ToString(),nameof(EFPTransactionProcessor));
                // The verbose trace reads both parts back from the wrapper, so it logs exactly
                // what is sent to the client.
                Instrumentation.WriteLine(paymentAndFiling.Payment.ToString(),nameof(EFPTransactionProcessor));
                Instrumentation.WriteLine(paymentAndFiling.Filing.ToString(),nameof(EFPTransactionProcessor));
            }

            try
            {
                result = m_controller.SubmitPaymentAndFiling(serviceCredentials, paymentAndFiling);
            }
            catch (Exception e)
            {
                HandleError(e);
            }
            return result;
        }

	    /// <summary>
	    /// Batch form of SubmitPaymentAndFiling: it builds the same wrapper and passes lastToken to
	    /// the client with it.
	    /// </summary>
	    public IEFPTransactionResponseList SyncSubmitPaymentAndFiling(IEFPServiceCredentials serviceCredentials, IEFPPayment payment, IEFPFiling filing, long lastToken)
        {
            IEFPPaymentAndFiling paymentAndFiling = new EFPPaymentAndFiling();
            paymentAndFiling.Payment = payment;
            paymentAndFiling.Filing = filing;

            IEFPTransactionResponseList result = null;

            Instrumentation.WriteLine("Enter",nameof(EFPTransactionProcessor));
            
            if (Instrumentation.gatewaySwitch.TraceVerbose)
            {
                Instrumentation.WriteLine(serviceCredentials.ToString(),nameof(EFPTransactionProcessor));
                Instrumentation.WriteLine(paymentAndFiling.Payment.ToString(),nameof(EFPTransactionProcessor));
                Instrumentation.WriteLine(paymentAndFiling.Filing.ToString(),nameof(EFPTransactionProcessor));
            }
            
            try
            {
                result = m_controller.SubmitPaymentAndFilingBatch(serviceCredentials, paymentAndFiling, lastToken);
            }
            catch (Exception e)
            {
                HandleError(e);
            }
            return result;
        }

        /// <summary>
        /// Logs the message, then builds a problem and solution pair from resource strings and
        /// blocks on a modal notice until the user closes it. For example, an exception message
        /// "Timeout" gives the problem text of the UNHANDLED_ERROR_PROBLEM_KEY resource, a space,
        /// then "Timeout".
        /// </summary>
        private void HandleError(Exception e)
        {
            Instrumentation.WriteLine(e.Message,nameof(EFPTransactionProcessor));
            NameValuePair errorMessage = new NameValuePair(ResourceHelper.GetString(UNHANDLED_ERROR_PROBLEM_KEY) + "\u0020" + e.Message, ResourceHelper.GetString(UNHANDLED_ERROR_SOLUTION_KEY));
            NoticeDialog dialog = new NoticeDialog(errorMessage);
            dialog.ShowDialog();
            // A form shown with ShowDialog is not disposed when it closes, so it is disposed here
            // once the user dismisses it.
            dialog.Dispose();
        }

        /// <summary>
        /// Each key string equals its field name through nameof, and ResourceHelper looks the text
        /// up by that name.
        /// </summary>
        private static readonly String UNHANDLED_ERROR_SOLUTION_KEY = nameof(UNHANDLED_ERROR_SOLUTION_KEY);
        private static readonly String UNHANDLED_ERROR_PROBLEM_KEY = nameof(UNHANDLED_ERROR_PROBLEM_KEY);

        /// <summary>
        /// silentMode is only forwarded to the client; this method still shows the notice dialog on
        /// an exception whatever its value.
        /// </summary>
        public IEFPTransactionResponseList SyncSubmitW2ForWarehousing(IEFPServiceCredentials serviceCredentials,
            IEFPFiling filing, long lastToken, bool silentMode)
        {
            IEFPTransactionResponseList result = null;

            Instrumentation.WriteLine("Enter",nameof(EFPTransactionProcessor));

            if (Instrumentation.gatewaySwitch.TraceVerbose)
            {
                Instrumentation.WriteLine(serviceCredentials.ToString(),nameof(EFPTransactionProcessor));
                Instrumentation.WriteLine(filing.ToString(),nameof(EFPTransactionProcessor));
            }

            try
            {
                result = m_controller.SubmitW2ForWarehousing(serviceCredentials, filing, lastToken, silentMode);
            }
            catch (Exception e)
            {
                HandleError(e);
            }
            return result;
        }

        /// <summary>
        /// Also passes the agency credentials and the rememberCredentials flag to the client and
        /// returns a credential response list; at verbose level only the service credentials and
        /// payment are traced, not the agency credentials.
        /// </summary>
        public IEFPTransactionCredRespList SyncSubmitPaymentWithCredential(IEFPServiceCredentials serviceCredentials,
            IEFPPayment payment,
            IEFPAgencyCredentials agencyCredentials,
            bool rememberCredentials,
            long lastToken)
        {
            IEFPTransactionCredRespList result = null;

            Instrumentation.WriteLine("Enter",nameof(EFPTransactionProcessor));
            
            if (Instrumentation.gatewaySwitch.TraceVerbose)
            {
                Instrumentation.WriteLine(serviceCredentials.ToString(),nameof(EFPTransactionProcessor));
                Instrumentation.WriteLine(payment.ToString(),nameof(EFPTransactionProcessor));
            }
            
            try
            {
                result = m_controller.SubmitPaymentWithCredentials(serviceCredentials, payment, 
                    agencyCredentials, rememberCredentials, lastToken);
            }
            catch (Exception e)
            {
                HandleError(e);
            }
            return result;
        }

        /// <summary>
        /// Filing counterpart of SyncSubmitPaymentWithCredential: it forwards the agency
        /// credentials, rememberCredentials and lastToken to the client and returns its credential
        /// response list.
        /// </summary>
        public IEFPTransactionCredRespList SyncSubmitFilingWithCredential(
            IEFPServiceCredentials serviceCredentials,
		    IEFPFiling filing,
            IEFPAgencyCredentials agencyCredentials, 
		    bool rememberCredentials,
            long lastToken)
        {
            IEFPTransactionCredRespList result = null;

            Instrumentation.WriteLine("Enter",nameof(EFPTransactionProcessor));
            
            if (Instrumentation.gatewaySwitch.TraceVerbose)
            {
                Instrumentation.WriteLine(serviceCredentials.ToString(),nameof(EFPTransactionProcessor));
                Instrumentation.WriteLine(filing.ToString(),nameof(EFPTransactionProcessor));
            }
            
            try
            {
                result = m_controller.SubmitFilingWithCredentials(serviceCredentials, 
                    filing, agencyCredentials, rememberCredentials, lastToken);
            }
            catch (Exception e)
            {
                HandleError(e);
            }
            return result;
        }

        public IEFPTransactionCredRespList SyncSubmitPaymentAndFilingWithCredential(
            IEFPServiceCredentials serviceCredentials, 
            IEFPPayment payment, 
            IEFPFiling filing,
            IEFPAgencyCredentials agencyCredentials, 
            bool rememberCredentials, 
            long lastToken)
        {
            return new EFPTransactionCredRespList();
        }

        public IEFPPayment CreateTestPayment()
        {
            throw new NotImplementedException(nameof(CreateTestPayment));
        }

        public IEFPServiceCredentials CreateTestServiceCredentials()
        {
            throw new NotImplementedException(nameof(CreateTestServiceCredentials));
        }
	}
}
