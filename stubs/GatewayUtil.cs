// Stand-in for the outside gateway utilities: resource strings and help items, tracing,
// the network check, shared constants, the COM helper attribute and a stopwatch timer.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net.NetworkInformation;
using System.Xml.Linq;

namespace Intuit.Payroll.ServiceGateway.Util
{
    /// <summary>A help link: the link text, where it leads, and an example of the expected input.</summary>
    public class HelpItem
    {
        public string value;
        public string helplink;
        public string example;
    }

    /// <summary>Strings from Strings.resx beside this assembly, read once.</summary>
    public static class ResourceHelper
    {
        private static readonly Lazy<Dictionary<string, string>> strings = new Lazy<Dictionary<string, string>>(Load);

        public static string GetString(string key)
        {
            string value;
            if (!string.IsNullOrEmpty(key) && strings.Value.TryGetValue(key, out value))
            {
                return value;
            }
            return key;
        }

        /// <summary>The help item of key (entries key.value, key.helplink, key.example), or null.</summary>
        public static HelpItem GetHelpItem(string key)
        {
            string value;
            if (string.IsNullOrEmpty(key) || !strings.Value.TryGetValue(key + ".value", out value))
            {
                return null;
            }
            HelpItem item = new HelpItem();
            item.value = value;
            item.helplink = Lookup(key + ".helplink");
            item.example = Lookup(key + ".example");
            return item;
        }

        private static string Lookup(string key)
        {
            string value;
            return strings.Value.TryGetValue(key, out value) ? value : string.Empty;
        }

        private static Dictionary<string, string> Load()
        {
            Dictionary<string, string> result = new Dictionary<string, string>();
            string path = Path.Combine(Path.GetDirectoryName(typeof(ResourceHelper).Assembly.Location), "Strings.resx");
            if (!File.Exists(path))
            {
                Instrumentation.WriteLine("No string resources at " + path, nameof(ResourceHelper));
                return result;
            }
            foreach (XElement data in XDocument.Load(path).Root.Elements("data"))
            {
                // Only plain strings: entries with a type or a mime type hold other objects.
                if (data.Attribute("type") != null || data.Attribute("mimetype") != null)
                {
                    continue;
                }
                result[(string)data.Attribute("name")] = (string)data.Element("value") ?? string.Empty;
            }
            return result;
        }
    }

    /// <summary>Tracing of the gateway through System.Diagnostics.Trace.</summary>
    public static class Instrumentation
    {
        /// <summary>How much detail to trace; set in the application's configuration under the name "gatewaySwitch".</summary>
        public static readonly TraceSwitch gatewaySwitch = new TraceSwitch("gatewaySwitch", "Payroll gateway tracing");

        public static void WriteLine(string message, string category)
        {
            Trace.WriteLine(message, category);
        }

        public static void WriteLine(string message, string category, double elapsedMilliseconds)
        {
            Trace.WriteLine(message + " (" + elapsedMilliseconds.ToString("0.0") + " ms)", category);
        }
    }

    public static class WinInetWrapper
    {
        /// <summary>RAS error ERROR_NO_CONNECTION.</summary>
        private const int NoConnection = 668;

        /// <summary>Whether a network interface other than loopback is up.</summary>
        public static bool IsConnectedToInternet()
        {
            try
            {
                foreach (NetworkInterface network in NetworkInterface.GetAllNetworkInterfaces())
                {
                    if (network.NetworkInterfaceType != NetworkInterfaceType.Loopback
                        && network.OperationalStatus == OperationalStatus.Up)
                    {
                        return true;
                    }
                }
            }
            catch (NetworkInformationException e)
            {
                Instrumentation.WriteLine(e.Message, nameof(WinInetWrapper));
            }
            return false;
        }

        /// <summary>There is no dial-up device here: no connection is made and an error code is answered.</summary>
        public static int InternetDial(IntPtr parent, string connectoid, int flags, ref int connection, int reserved)
        {
            connection = 0;
            Instrumentation.WriteLine("No dial-up connection '" + connectoid + "' is available (error " + NoConnection + ")", nameof(WinInetWrapper));
            return NoConnection;
        }
    }

    public static class EFPConstants
    {
        /// <summary>What goes between the start and the end of a period.</summary>
        public const string COMMA = " - ";
        public const string CURRENCY_FORMAT = "C";
        /// <summary>Resource key of the "submitted to the bank" text.</summary>
        public const string EFP_SUMMITTED_TO_DDA = "EFP_SUBMITTED_TO_DDA";
    }

    /// <summary>Names the class that implements a COM interface.</summary>
    [AttributeUsage(AttributeTargets.Interface, Inherited = false)]
    public sealed class ImplementationTypeNameAttribute : Attribute
    {
        public ImplementationTypeNameAttribute(string typeName)
        {
        }
    }
}

namespace Intuit.Payroll.ServiceGateway.Util.Diagnostics
{
    /// <summary>Measures how long a call takes.</summary>
    public class Timer
    {
        private readonly Stopwatch watch = new Stopwatch();

        public void Start()
        {
            watch.Start();
        }

        public void Stop()
        {
            watch.Stop();
        }

        public double TotalMilliseconds
        {
            get { return watch.Elapsed.TotalMilliseconds; }
        }
    }
}
