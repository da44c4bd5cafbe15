using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Garletor.Enterprise2.MultiTerm.Client.IdentityModel;
using Garletor.MultiTerm.Client.Connectors;
using Xunit;

namespace Garletor.MultiTerm.Tests.Studio
{
    /// <summary>
    /// A terminology server on 127.0.0.1 that answers the client's SOAP calls as its service contract describes them:
    /// it names its terminology service, signs the user in and out, answers a call from the answers given for its action
    /// (an empty response otherwise) and keeps each call (action and body).
    /// </summary>
    internal sealed class TermServer : IDisposable
    {
        public const string Contract = "http://vendor.example/multitermserver/2010";
        private readonly HttpListener _listener = new HttpListener();

        public TermServer()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Address = "http://127.0.0.1:" + port;
            _listener.Prefixes.Add(Address + "/");
            _listener.Start();
            // Mono's WCF client leaves a response open now and then, which holds one of the two connections a host gets.
            ServicePointManager.FindServicePoint(new Uri(Address)).ConnectionLimit = 64;
            Answers["ServerLogOut"] = "<ServerLogOutResult>true</ServerLogOutResult>";
            // The program calls the server from its windows' thread and waits there for the answer; under Mono the web
            // request's own continuations go to that thread's synchronization context now and then, and the call
            // stalls until it times out. The tests' windows run without one.
            WindowsFormsSynchronizationContext.AutoInstall = false;
            SynchronizationContext.SetSynchronizationContext(null);
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public string Address { get; }

        /// <summary>What signing in grants the user (a normal user unless a test says otherwise).</summary>
        public ServerPrivilege Privilege { get; set; } = ServerPrivilege.NormalUser;

        /// <summary>The calls' actions (the last part of the SOAP action) with their bodies, in order.</summary>
        public List<KeyValuePair<string, string>> Calls { get; } = new List<KeyValuePair<string, string>>();

        /// <summary>The inner XML of a call's response element, by action.</summary>
        public Dictionary<string, string> Answers { get; } = new Dictionary<string, string>();

        public List<string> Bodies(string action)
        {
            lock (Calls)
            {
                return Calls.FindAll(call => call.Key == action).ConvertAll(call => call.Value);
            }
        }

        /// <summary>A connector signed in to the server as ann.</summary>
        public TerminologyConnector SignIn()
        {
            var connector = new TerminologyConnector();
            Assert.Equal(ServerPrivilege.NormalUser, connector.Server.LogIn(Address, "ann", "secret", false, false, PersistOption.NONE));
            return connector;
        }

        private void Serve()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = _listener.GetContext();
                }
                catch (HttpListenerException)
                {
                    return;
                }
                string body = new StreamReader(context.Request.InputStream).ReadToEnd();
                string soapAction = context.Request.Headers["SOAPAction"]?.Trim('"') ?? "";
                string action = soapAction.Substring(soapAction.LastIndexOf('/') + 1);
                lock (Calls)
                {
                    Calls.Add(new KeyValuePair<string, string>(action, body));
                }
                string answer;
                if (action == "GetServiceEndpoints")
                {
                    answer = "<GetServiceEndpointsResponse xmlns=\"http://garletor.com/platform/2010\"><GetServiceEndpointsResult xmlns:a=\"http://garletor.com/platform/2010\">"
                        + "<a:ServiceEndpointInfo><a:Address>" + Address + "/MultiTerm/MultiTermService2017</a:Address><a:Name>MultiTerm</a:Name></a:ServiceEndpointInfo>"
                        + "</GetServiceEndpointsResult></GetServiceEndpointsResponse>";
                }
                else if (action == "ServerLogIn")
                {
                    answer = "<ServerLogInResponse xmlns=\"" + Contract + "\"><ServerLogInResult>" + (int)Privilege + "</ServerLogInResult><bstrCookie>session7</bstrCookie><pl_uid>7</pl_uid></ServerLogInResponse>";
                }
                else
                {
                    Answers.TryGetValue(action, out string inner);
                    answer = "<" + action + "Response xmlns=\"" + Contract + "\">" + inner + "</" + action + "Response>";
                }
                context.Response.StatusCode = 200;
                // No kept-alive connection outlives the listener: a later test's listener may get its port.
                context.Response.KeepAlive = false;
                context.Response.ContentType = "text/xml; charset=utf-8";
                byte[] bytes = Encoding.UTF8.GetBytes("<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"><s:Body>" + answer + "</s:Body></s:Envelope>");
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }

        public void Dispose()
        {
            WindowsFormsSynchronizationContext.AutoInstall = true;
            _listener.Close();
        }
    }
}
