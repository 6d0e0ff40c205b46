/*
 * Runs the example as a separate server process for the service tests and calls it over SOAP. The
 * constructor finds the example folder, picks a port, starts the serve script and polls until the
 * service answers. Call builds an envelope and unwraps the answer, and Dispose stops the process.
 * The collection definition makes xUnit share one instance across the test classes marked with its
 * name.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using Xunit;

namespace Gateway.WebServiceToolkitVersion2.Tests
{
    /// <summary>
    /// Serves the example with its own start command (example/serve) on a free loopback port,
    /// calls it over SOAP 1.1 as the gateway does, and stops it when the tests end.
    /// </summary>
    public sealed class ServedExample : IDisposable
    {
        private static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";
        private static readonly XNamespace Service = "http://tempuri.org/";
        private readonly Process _server;
        private readonly string _url;

        public ServedExample()
        {
            string root = AppDomain.CurrentDomain.BaseDirectory;
            // Walks up from the test binaries' folder one parent at a time until it finds a folder
            // that holds example/serve.
            while (!File.Exists(Path.Combine(root, "example", "serve")))
            {
                root = Path.GetDirectoryName(root.TrimEnd('/'));
            }
            ExampleFolder = Path.Combine(root, "example");
            // Binding port 0 lets the system pick a free port, which is released at once so the
            // server can take it.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            _url = "http://127.0.0.1:" + port + "/GatewayService.asmx";
            _server = Process.Start(new ProcessStartInfo("bash", "\"" + Path.Combine(ExampleFolder, "serve") + "\" " + port)
            {
                UseShellExecute = false
            });
            Stopwatch waited = Stopwatch.StartNew();
            while (true)
            {
                // Any answer to a plain GET means the server is up. A WebException is retried
                // every half second while the process lives and two minutes have not passed; any
                // other failure stops the server before rethrowing.
                try
                {
                    new WebClient().DownloadString(_url);
                    return;
                }
                catch (WebException) when (!_server.HasExited && waited.Elapsed < TimeSpan.FromMinutes(2))
                {
                    Thread.Sleep(500);
                }
                catch
                {
                    Dispose();
                    throw;
                }
            }
        }

        /// <summary>
        /// The example's folder, where its App_Data lies.
        /// </summary>
        public string ExampleFolder { get; private set; }

        /// <summary>
        /// Calls a member of the service with its arguments, given as name and value in turn,
        /// and returns what it answered.
        /// </summary>
        public string Call(string member, params object[] namesAndValues)
        {
            XElement call = new XElement(Service + member);
            // Arguments come in pairs, with the name at an even index and its value after it, so
            // the array needs an even length.
            for (int i = 0; i < namesAndValues.Length; i += 2)
            {
                call.Add(new XElement(Service + (string)namesAndValues[i], namesAndValues[i + 1]));
            }
            XDocument envelope = new XDocument(new XElement(Soap + "Envelope", new XElement(Soap + "Body", call)));
            WebClient client = new WebClient();
            client.Encoding = Encoding.UTF8;
            client.Headers[HttpRequestHeader.ContentType] = "text/xml; charset=utf-8";
            // The SOAP action joins the namespace and the member name and is sent in quotes.
            client.Headers["SOAPAction"] = "\"" + Service + member + "\"";
            string answer = client.UploadString(_url, envelope.ToString());
            // The answer is the text of the single element named after the member plus Result, so
            // an XML document that the service returns as a string comes back unescaped.
            return XDocument.Parse(answer).Descendants(Service + member + "Result").Single().Value;
        }

        public void Dispose()
        {
            // Sends SIGTERM through kill, then waits for the server itself to exit.
            Process.Start("kill", "-TERM " + _server.Id).WaitForExit();
            _server.WaitForExit();
        }
    }

    [CollectionDefinition("Served example")]
    public class ServedExampleCollection : ICollectionFixture<ServedExample>
    {
    }
}
