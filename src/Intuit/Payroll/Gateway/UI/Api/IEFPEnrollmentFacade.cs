/*
 * Declares one call that submits an enrollment header with a string body and returns a transaction
 * response, and keeps the interface hidden from COM.
 */
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Intuit.Payroll.Gateway.UI;
using Intuit.Payroll.ServiceGateway.Util;
using Intuit.Payroll.ServiceGateway.Api;

namespace Intuit.Payroll.Gateway.UI.Api
{
	[ComVisible(false)]
	public interface IEFPEnrollmentFacade
	{
		IEFPTransactionResponse SubmitEnrollment(EFPEnrollmentRequestHeader header, string body);
	}
}
