using System.Windows.Forms;
using System.Runtime.InteropServices;
using Intuit.Payroll.Gateway.UI;
using Intuit.CasServices.DataProvider;
using Intuit.Payroll.Data;
using Intuit.Payroll.ServiceGateway.Util;
using Intuit.Payroll.ServiceGateway.Api;
using Intuit.Payroll.Calculator.Api;

namespace Intuit.Payroll.Gateway.UI.Api
{
	[ComVisible(false)]
	public interface IEFPEnrollmentFacade
	{
		IEFPTransactionResponse SubmitEnrollment(EFPEnrollmentRequestHeader header, string body);
	}
}
