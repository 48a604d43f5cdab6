namespace Intuit.Payroll.Gateway.UI.Api
{
    using Intuit.Payroll.ServiceGateway.Api;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Submits an enrollment made from a request header and its body, through the same
    /// verification dialog, progress window and confirmation as the transaction processor.
    /// </summary>
    [ComVisible(false)]
    public sealed class EFPEnrollmentFacade : IEFPEnrollmentFacade
    {
        private EfpTransactionClient m_controller = new EfpTransactionClient();

        public IEFPTransactionResponse SubmitEnrollment(EFPEnrollmentRequestHeader header, string body)
        {
            EFPEnrollment enrollment = new EFPEnrollment();
            enrollment.EnrollmentGroupId = header.EnrollmentGroupId;
            enrollment.AgencyDescription = header.AgencyDescription;
            enrollment.SenderId = header.SenderId;
            enrollment.LegalName = header.LegalName;
            enrollment.Body = body;
            return m_controller.SubmitEnrollment(header.ServiceCredentials, enrollment);
        }
    }
}
