/*
 * Implements just enough of the WebSocket protocol over a raw TcpListener for one test client: it
 * reads the HTTP upgrade request and answers with the handshake, then loops reading masked client
 * frames. Each data frame's payload is decoded as UTF-8, stored in Received and answered with zero
 * or more unmasked text frames from Reply. A close frame is echoed and ends Serve, which completes
 * Served; a connection that drops mid-frame makes Read throw and faults Served.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;

namespace Garletor.Cloud.Tests
{
    /// <summary>
    /// A web socket service on 127.0.0.1 and a free port (Mono's HttpListener takes no web sockets):
    /// takes one client, keeps its request head, and answers each text message it is sent with what
    /// <see cref="Reply"/> makes of it, until the client closes.
    /// </summary>
    public sealed class FakeWebSocketServer : IDisposable
    {
        private readonly TcpListener _listener = new TcpListener(IPAddress.Loopback, 0);

        public FakeWebSocketServer(Func<string, IEnumerable<string>> reply)
        {
            Reply = reply;
            _listener.Start();
            // Port 0 lets the system choose a free port, which is read back after Start.
            Url = "http://127.0.0.1:" + ((IPEndPoint)_listener.LocalEndpoint).Port + "/";
            // Serving starts at once on the thread pool; the single AcceptTcpClientAsync waits for
            // the client.
            Served = Task.Run(Serve);
        }

        public string Url { get; }

        public Func<string, IEnumerable<string>> Reply { get; }

        /// <summary>The request line and headers, one a line.</summary>
        public string RequestHead { get; private set; }

        public List<string> Received { get; } = new List<string>();

        /// <summary>Ends when the client has closed the connection.</summary>
        public Task Served { get; }

        public void Dispose() => _listener.Stop();

        private async Task Serve()
        {
            using (var client = await _listener.AcceptTcpClientAsync())
            {
                var stream = client.GetStream();
                var head = new StringBuilder();
                while (!head.ToString().EndsWith("\r\n\r\n"))
                {
                    // Reads one byte at a time so nothing past the blank line that ends the head
                    // is consumed; each byte is taken as one character.
                    head.Append((char)(await Read(stream, 1))[0]);
                }
                RequestHead = head.ToString();
                // Substring(18) skips the 18 characters of "Sec-WebSocket-Key:", and the value is
                // then trimmed.
                var key = RequestHead.Split('\n').First(l => l.StartsWith("Sec-WebSocket-Key:", StringComparison.OrdinalIgnoreCase)).Substring(18).Trim();
                // The accept value is the Base64 SHA-1 of the key joined with the fixed GUID the
                // WebSocket handshake defines; the client checks it against its own key.
                var accept = Convert.ToBase64String(SHA1.Create().ComputeHash(Encoding.ASCII.GetBytes(key + "258EAFA5-E914-47DA-95CA-C5AB0DC85B11")));
                await Write(stream, Encoding.ASCII.GetBytes("HTTP/1.1 101 Switching Protocols\r\nUpgrade: websocket\r\nConnection: Upgrade\r\nSec-WebSocket-Accept: " + accept + "\r\n\r\n"));

                while (true)
                {
                    var frame = await Read(stream, 2);
                    // The low seven bits of the second byte are the payload length; 126 means a
                    // 16-bit length follows and 127 a 64-bit one, both big-endian, so 0x01 0x2C
                    // gives 300.
                    long length = frame[1] & 0x7f;
                    if (length >= 126)
                    {
                        length = (await Read(stream, length == 126 ? 2 : 8)).Aggregate(0L, (n, b) => n << 8 | b);
                    }
                    // Client frames carry a four-byte mask, which is always read here.
                    var mask = await Read(stream, 4);
                    var data = await Read(stream, (int)length);
                    for (var i = 0; i < data.Length; i++)
                    {
                        data[i] ^= mask[i % 4];
                    }

                    // Opcode 8 is close: a close frame with no payload is sent back and Serve
                    // returns, which disposes the client.
                    if ((frame[0] & 0x0f) == 8)
                    {
                        await Write(stream, new byte[] { 0x88, 0 });
                        return;
                    }

                    var text = Encoding.UTF8.GetString(data);
                    lock (Received)
                    {
                        Received.Add(text);
                    }
                    foreach (var answer in Reply(text))
                    {
                        var bytes = Encoding.UTF8.GetBytes(answer);
                        // Server frames are unmasked and sent as FIN plus text opcode (0x81); a
                        // 300-byte answer gets the header 0x81, 126, 0x01, 0x2C.
                        var header = bytes.Length < 126
                            ? new byte[] { 0x81, (byte)bytes.Length }
                            : new byte[] { 0x81, 126, (byte)(bytes.Length >> 8), (byte)bytes.Length };
                        await Write(stream, header.Concat(bytes).ToArray());
                    }
                }
            }
        }

        /// <summary>
        /// Loops because ReadAsync may return fewer bytes than asked for; zero bytes means the peer
        /// closed, reported as EndOfStreamException.
        /// </summary>
        private static async Task<byte[]> Read(Stream stream, int count)
        {
            var buffer = new byte[count];
            for (var done = 0; done < count;)
            {
                var read = await stream.ReadAsync(buffer, done, count - done);
                if (read == 0)
                {
                    throw new EndOfStreamException();
                }
                done += read;
            }
            return buffer;
        }

        private static Task Write(Stream stream, byte[] bytes) => stream.WriteAsync(bytes, 0, bytes.Length);
    }
}
