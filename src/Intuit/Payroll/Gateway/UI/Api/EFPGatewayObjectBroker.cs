/*
 * Holds one process-wide broker that hands out a single enrollment facade, created on first
 * request and returned unchanged afterwards.
 */
namespace Intuit.Payroll.Gateway.UI.Api
{
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public sealed class EFPGatewayObjectBroker
    {
        /// <summary>
        /// Built by the static initializer; the private constructor leaves GetInstance as the only
        /// way to reach a broker.
        /// </summary>
        private readonly static EFPGatewayObjectBroker instance = new EFPGatewayObjectBroker();

        private EFPGatewayObjectBroker()
        {
        }

        private IEFPEnrollmentFacade enrollmentFacadeInstance = null;

        public static EFPGatewayObjectBroker GetInstance()
        {
            return instance;
        }

        public IEFPEnrollmentFacade EFPEnrollmentFacade()
        {
            if(enrollmentFacadeInstance == null) 
			{
                enrollmentFacadeInstance = new EFPEnrollmentFacade();
			}
			return enrollmentFacadeInstance;
        }
    }
}
