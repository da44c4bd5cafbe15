/*
 * Tests the terminology server client against an HttpListener on a free loopback port that plays a
 * discovery service, a login operation and one termbase operation. The constructor picks the port,
 * starts the listener and starts Serve on a background thread. Each test sets _nameAnswer before
 * signing in. Serve records every request in arrival order, and the assertions index those records
 * by position. Dispose closes the listener, which ends Serve's loop.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Garletor.Enterprise2.MultiTerm.Client.IdentityModel;
using Garletor.Enterprise2.Platform.Contracts.Communication;
using Garletor.MultiTerm.Client.Connectors;
using Xunit;

namespace Garletor.MultiTerm.Tests.Core
{
    /// <summary>
    /// The server client against a small terminology server on this machine that answers SOAP as the code's service
    /// contracts describe it.
    /// </summary>
    public class ServerConnectorTests : IDisposable
    {
        /// <summary>
        /// The namespace the login and termbase answers are written in; the first test expects the
        /// login request's SOAPAction to begin with it.
        /// </summary>
        private const string Contract = "http://vendor.example/multitermserver/2010";
        private readonly HttpListener _listener = new HttpListener();
        /// <summary>
        /// Each entry is the request path, the SOAPAction without quotes and the body, joined by
        /// spaces; the serving thread adds them under a lock on this list.
        /// </summary>
        private readonly List<string> _requests = new List<string>();
        private readonly string _baseAddress;
        /// <summary>
        /// Body answered for any action other than discovery and login; set by each test before
        /// SignIn and read on the serving thread.
        /// </summary>
        private string _nameAnswer;

        public ServerConnectorTests()
        {
            // Port 0 lets the system choose a free loopback port; the probe is stopped at once so
            // the HttpListener can take that port through the localhost prefix.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            _baseAddress = "http://localhost:" + port;
            // HttpListener only accepts prefixes that end in a slash.
            _listener.Prefixes.Add(_baseAddress + "/");
            _listener.Start();
            // A background thread does not keep the process alive while Serve is blocked in
            // GetContext.
            new Thread(Serve) { IsBackground = true }.Start();
        }

        private void Serve()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    // Blocks until a request arrives; once Dispose closes the listener this throws
                    // HttpListenerException, and the thread returns.
                    context = _listener.GetContext();
                }
                catch (HttpListenerException)
                {
                    return;
                }
                string body = new StreamReader(context.Request.InputStream).ReadToEnd();
                // SOAP 1.1 clients send the action in quotes, so they are trimmed for EndsWith to
                // match; a request without the header gets an empty action and falls through to
                // _nameAnswer.
                string action = context.Request.Headers["SOAPAction"]?.Trim('"') ?? "";
                lock (_requests)
                {
                    _requests.Add(context.Request.Url.AbsolutePath + " " + action + " " + body);
                }
                string answer;
                // Lists one endpoint named MultiTerm at this listener's
                // /MultiTerm/MultiTermService2017, which is where the client sends its login, as
                // the first test checks in the second request.
                if (action.EndsWith("/GetServiceEndpoints"))
                {
                    answer = "<GetServiceEndpointsResponse xmlns=\"http://garletor.com/platform/2010\"><GetServiceEndpointsResult xmlns:a=\"http://garletor.com/platform/2010\">"
                        + "<a:ServiceEndpointInfo><a:Address>" + _baseAddress + "/MultiTerm/MultiTermService2017</a:Address><a:Name>MultiTerm</a:Name></a:ServiceEndpointInfo>"
                        + "</GetServiceEndpointsResult></GetServiceEndpointsResponse>";
                }
                else if (action.EndsWith("/ServerLogIn"))
                {
                    // Result 1 is what SignIn expects to come back as ServerPrivilege.NormalUser;
                    // the cookie session7 reappears inside the later termbase call's cookie.
                    answer = "<ServerLogInResponse xmlns=\"" + Contract + "\"><ServerLogInResult>1</ServerLogInResult><bstrCookie>session7</bstrCookie><pl_uid>7</pl_uid></ServerLogInResponse>";
                }
                else
                {
                    answer = _nameAnswer;
                }
                // A SOAP 1.1 fault goes with status 500, so an answer containing <s:Fault> gets
                // 500 and every other answer gets 200.
                context.Response.StatusCode = answer.Contains("<s:Fault>") ? 500 : 200;
                // No kept-alive connection outlives the listener: a later test's listener may get its port.
                context.Response.KeepAlive = false;
                context.Response.ContentType = "text/xml; charset=utf-8";
                // Every answer, the fault included, is wrapped in the same SOAP 1.1 envelope and
                // body.
                byte[] bytes = Encoding.UTF8.GetBytes("<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"><s:Body>" + answer + "</s:Body></s:Envelope>");
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }

        /// <summary>
        /// The login goes to the base address; the client first asks the discovery service there
        /// for the endpoint, which is why it is the first recorded request.
        /// </summary>
        private TerminologyConnector SignIn()
        {
            var connector = new TerminologyConnector();
            Assert.Equal(ServerPrivilege.NormalUser, connector.Server.LogIn(_baseAddress, "ann", "secret", false, false, PersistOption.NONE));
            return connector;
        }

        [Fact]
        public void SigningInFindsTheServersServiceAndTermbaseCallsCarryTheTermbaseCookie()
        {
            _nameAnswer = "<TermbaseNameResponse xmlns=\"" + Contract + "\"><TermbaseNameResult>Glossary</TermbaseNameResult></TermbaseNameResponse>";
            using (var connector = SignIn())
            {
                Assert.Equal("Glossary", connector.Termbase.Name("db"));
            }

            Assert.StartsWith("/DiscoveryService ", _requests[0]);
            Assert.StartsWith("/MultiTerm/MultiTermService2017 " + Contract + "/MultiTermServer/ServerLogIn ", _requests[1]);
            Assert.Contains(">ann</bstrUserId>", _requests[1]);
            // The termbase call's cookie joins the termbase name "db" with the login's cookie
            // session7.
            Assert.Contains(">db|*|session7|+|1</cookie>", _requests[2]);
        }

        [Fact]
        public void AServiceFaultComesBackWithTheServersMessage()
        {
            // The fault's detail carries a ServiceError; the test expects its ErrorCode and
            // Message on the exception, not the faultstring "fault".
            _nameAnswer = "<s:Fault><faultcode>s:Client</faultcode><faultstring>fault</faultstring><detail>"
                + "<ServiceError xmlns=\"http://garletor.com/platform/2010\"><ErrorCode>4017</ErrorCode><Message>not a valid session cookie</Message></ServiceError>"
                + "</detail></s:Fault>";
            using (var connector = SignIn())
            {
                var error = Assert.Throws<ServiceException>(() => connector.Termbase.Name("db"));
                Assert.Equal("4017", error.Error.ErrorCode);
                Assert.Equal("not a valid session cookie", error.Message);
            }
        }

        public void Dispose()
        {
            _listener.Close();
        }
    }
}
