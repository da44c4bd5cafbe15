/*
 * Tests the MT connector's SOAP queue client against the fake server. It queues a job and checks
 * the SOAPAction header and the serialized translation context. It then reads the job back and
 * checks the base64 text in the reply is decoded into the original bytes.
 */
using System;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Garletor.LanguagePlatform.MTConnectors.WelleTix.Proxy;
using Xunit;

namespace Garletor.Cloud.Tests
{
    /// <summary>The MT connector's queue service client (173), pointed at the fake server.</summary>
    public class WelleTixQueueTests
    {
        /// <summary>
        /// Wraps a result in a SOAP 1.1 envelope whose body holds an "{operation}Response" element
        /// in the queue's namespace, the shape the proxy expects in a reply.
        /// </summary>
        private static string Envelope(string operation, string result) =>
            "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>"
            + $"<q:{operation}Response xmlns:q=\"http://www.welletix.com/LWQueue\">{result}</q:{operation}Response></soap:Body></soap:Envelope>";

        [Fact]
        public void A_job_is_queued_with_its_translation_context_and_its_translation_read_back()
        {
            var translated = Encoding.UTF8.GetBytes("<tmx><tu><tuv xml:lang=\"de\"><seg>Drucker laden</seg></tuv></tu></tmx>");
            // The server picks its reply from the SOAPAction header. createJob gets job id 42, and
            // any other action gets the translated TMX as base64.
            using (var server = new FakeServer(r => new FakeServer.Answer
            {
                ContentType = "text/xml; charset=utf-8",
                Body = r.Headers["SOAPAction"].Contains("createJob")
                    ? Envelope("createJob", "<jobId>42</jobId>")
                    : Envelope("readJob", "<text>" + Convert.ToBase64String(translated) + "</text>"),
            }))
            {
                var queue = new LWQueue { Url = server.Url };

                var jobId = queue.createJob(new JobParam { prio = 0 },
                    new TranslationContext { sourceLangId = "eng", targetLangId = "deu", translationQuality = 3, inputFormat = "text/x-tmx", withDictionary = new[] { "printers" } },
                    Encoding.UTF8.GetBytes("<tmx/>"));

                Assert.Equal(42, jobId);
                // The client sends the SOAPAction value with its quotes included.
                Assert.Equal("\"urn:lwq#createJob\"", server.Requests[0].Headers["SOAPAction"]);
                var context = XDocument.Parse(server.Requests[0].Body).Descendants("translationContext").Single();
                // Four elements of the context and the one dictionary name are joined into one
                // string, so a single assertion checks how the context was serialized.
                Assert.Equal("eng>deu 3 text/x-tmx printers",
                    $"{context.Element("sourceLangId").Value}>{context.Element("targetLangId").Value} {context.Element("translationQuality").Value} {context.Element("inputFormat").Value} {context.Element("withDictionary").Value}");

                // readJob decodes the base64 "text" element back into bytes equal to the ones the
                // server encoded.
                Assert.Equal(translated, queue.readJob(jobId, 0, 0, true));
                Assert.Equal("42", XDocument.Parse(server.Last.Body).Descendants("jobId").Single().Value);
            }
        }
    }
}
