// Stand-in for the outside payroll gateway API: the progress events the gateway raises while it works.
using System;

namespace Intuit.Payroll.ServiceGateway.Api
{
    public delegate void GatewayProgressEvent(EFPProgressEventArgs e);

    public class EFPProgressEventArgs : EventArgs
    {
        public EFPProgressEventArgs(bool complete, int percentComplete, string message)
        {
            Complete = complete;
            PercentComplete = percentComplete;
            Message = message;
        }

        public bool Complete { get; }

        public int PercentComplete { get; }

        public string Message { get; }
    }

    /// <summary>The one place where the gateway's progress is announced.</summary>
    public sealed class EFPEventMediator
    {
        private static readonly EFPEventMediator instance = new EFPEventMediator();

        private EFPEventMediator()
        {
        }

        public event GatewayProgressEvent GatewayProgress;

        public static EFPEventMediator GetInstance()
        {
            return instance;
        }

        internal void RaiseProgress(bool complete, int percentComplete, string message)
        {
            GatewayProgressEvent handler = GatewayProgress;
            if (handler != null)
            {
                handler(new EFPProgressEventArgs(complete, percentComplete, message));
            }
        }
    }
}
