/*
 * Declares three COM interfaces, each extending the one before, for creating credentials,
 * payments, enrollments and filings and for submitting them. Each uses IUnknown binding and a
 * fixed GUID, so COM clients bind to that exact member layout. Changing the members of a published
 * interface breaks clients built against it, and the later interfaces add calls by deriving
 * instead. The Sync variants take a lastToken and return a list of responses rather than a single
 * one.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Intuit.Payroll.Gateway.UI;
using Intuit.Payroll.ServiceGateway.Util;
using Intuit.Payroll.ServiceGateway.Api;
using Intuit.Payroll.Rules;

namespace Intuit.Payroll.Gateway.UI.Api
{
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[Guid("3EA1A4B9-E26B-4854-B9F3-0E83BA1FE6C9")]
	[ImplementationTypeName("EFPTransactionProcessor")]
	public interface IEFPTransactionProcessor
	{
		IEFPTransactionResponse SubmitPayment(IEFPServiceCredentials serviceCredentials, IEFPPayment payment);
		IEFPTransactionResponseList SyncSubmitPayment(IEFPServiceCredentials serviceCredentials, IEFPPayment payment, long lastToken);
		IEFPTransactionResponseList Synchronize(IEFPServiceCredentials serviceCredentials, long lastToken);
		IEFPServiceCredentials CreateServiceCredentials();
		/// <summary>
		/// The Create methods supply the credential, payment, enrollment and filing objects that
		/// the Submit methods take as arguments.
		/// </summary>
		IEFPPayment CreatePayment();
		IEFPPayment CreateTestPayment();
		IEFPServiceCredentials CreateTestServiceCredentials();
		IEFPTransactionResponse SubmitEnrollment(IEFPServiceCredentials serviceCredentials, IEFPEnrollment enrollment);
		IEFPTransactionResponse SubmitFiling(IEFPServiceCredentials serviceCredentials, IEFPFiling filing);
		IEFPTransactionResponseList SyncSubmitFiling(IEFPServiceCredentials serviceCredentials, IEFPFiling filing, long lastToken);
		IEFPEnrollment CreateEFPEnrollment();
		IEFPFiling CreateEFPFiling();
		/// <summary>
		/// Submits a payment and a filing together in one call with one set of service credentials.
		/// </summary>
		IEFPTransactionResponse SubmitPaymentAndFiling(IEFPServiceCredentials serviceCredentials, IEFPPayment payment, IEFPFiling filing);
		IEFPTransactionResponseList SyncSubmitPaymentAndFiling(IEFPServiceCredentials serviceCredentials, IEFPPayment payment, IEFPFiling filing, long lastToken);
    }
	
	//This interface optimized for W2 WareHousing (synchronous+silent)
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[Guid("A3A77DB1-3E6A-4381-A86F-47950E0D7123")]
	[ImplementationTypeName("EFPTransactionProcessor")]
	public interface IEFPTransactionProcessor2:IEFPTransactionProcessor
	{
		IEFPTransactionResponseList SyncSubmitW2ForWarehousing(IEFPServiceCredentials serviceCredentials, IEFPFiling filing, long lastToken, bool silentMode);
	}

	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[Guid("1DFAA5E7-DC00-4d61-AB12-7E124D0B7E2E")]
	[ImplementationTypeName("EFPTransactionProcessor")]
    public interface IEFPTransactionProcessor3 : IEFPTransactionProcessor2
	{
        /// <summary>
        /// Each call here also takes agency credentials and a rememberCredentials flag, and returns
        /// a credential response list instead of a plain response list.
        /// </summary>
        IEFPTransactionCredRespList SyncSubmitPaymentWithCredential(IEFPServiceCredentials serviceCredentials, IEFPPayment payment, IEFPAgencyCredentials agencyCredentials, bool rememberCredentials, long lastToken);
		IEFPTransactionCredRespList SyncSubmitFilingWithCredential(IEFPServiceCredentials serviceCredentials, IEFPFiling filing, IEFPAgencyCredentials agencyCredentials, bool rememberCredentials, long lastToken);
        IEFPTransactionCredRespList SyncSubmitPaymentAndFilingWithCredential(IEFPServiceCredentials serviceCredentials, IEFPPayment payment, IEFPFiling filing, IEFPAgencyCredentials agencyCredentials, bool rememberCredentials, long lastToken);
	}

}
