/*
 * Uploads TMX bytes as a new translation job for one language pair: a POST to that pair's
 * translations path under user-level authorization. ExtendRequest assembles the whole
 * multipart/form-data body in memory, four plain fields followed by the file part and a closing
 * boundary. It then sets ContentLength from that body and copies it into the request stream in
 * chunks.
 */
using System;
using System.IO;
using System.Net;
using System.Text;

namespace Garletor.LanguagePlatform.BeGlobalCommunity.Api
{
    public class RequestCreateJob : Request
    {
        private readonly byte[] tmxData;
        private readonly string lpId;

        public RequestCreateJob(string lpId, byte[] tmxData)
        {
            this.tmxData = tmxData;
            this.lpId = lpId;
        }

        public override string RequestType
        {
            get { return "POST"; }
        }

        public override AuthorizationTypeEnum AuthorizationType
        {
            get { return AuthorizationTypeEnum.UserLevel; }
        }

        public override string GetPath()
        {
            return string.Format("/v1/language-pairs/{0}/translations/", lpId);
        }

        protected override void ExtendRequest(HttpWebRequest request)
        {
            // Random.Next gives a non-negative int, for example LWConnector1804289383; multipart
            // requires that the boundary not occur inside any part's content, including tmxData.
            var boundary = String.Format("LWConnector{0}", new Random().Next());
            request.ContentType = String.Format("multipart/form-data; boundary={0}", boundary);
            byte[] formItemBytes;
            string fileFormDataName = "source_file";
            using (Stream postData = new MemoryStream())
            {
                var formBuilder = new StringBuilder();

                // Each part is --boundary, CRLF, its headers, an empty line, the value and CRLF;
                // the four fields declare UTF-8 TMX input, TMX output and a file submission.
                formBuilder.Append("--");
                formBuilder.Append(boundary);
                formBuilder.Append("\r\n");
                formBuilder.Append("Content-Disposition: form-data; name=\"input_encoding\"");
                formBuilder.Append("\r\n");
                formBuilder.Append("\r\n");
                formBuilder.Append("UTF-8");
                formBuilder.Append("\r\n");

                formBuilder.Append("--");
                formBuilder.Append(boundary);
                formBuilder.Append("\r\n");
                formBuilder.Append("Content-Disposition: form-data; name=\"input_format\"");
                formBuilder.Append("\r\n");
                formBuilder.Append("\r\n");
                formBuilder.Append("tmx");
                formBuilder.Append("\r\n");

                formBuilder.Append("--");
                formBuilder.Append(boundary);
                formBuilder.Append("\r\n");
                formBuilder.Append("Content-Disposition: form-data; name=\"output_format\"");
                formBuilder.Append("\r\n");
                formBuilder.Append("\r\n");
                formBuilder.Append("tmx");
                formBuilder.Append("\r\n");

                formBuilder.Append("--");
                formBuilder.Append(boundary);
                formBuilder.Append("\r\n");
                formBuilder.Append("Content-Disposition: form-data; name=\"submission_type\"");
                formBuilder.Append("\r\n");
                formBuilder.Append("\r\n");
                formBuilder.Append("file");
                formBuilder.Append("\r\n");

                // The file part's header ends with the empty line and no CRLF, so the raw bytes
                // follow directly; the CRLF before the closing boundary below ends them.
                formBuilder.Append("--");
                formBuilder.Append(boundary);
                formBuilder.Append("\r\n");
                formBuilder.Append("Content-Disposition: form-data; name=\"");
                formBuilder.Append(fileFormDataName);
                formBuilder.Append("\"; filename=\"");
                formBuilder.Append(fileFormDataName);
                formBuilder.Append(".tmx\"");
                formBuilder.Append("\r\n");
                formBuilder.Append("Content-Type: application/octet");
                formBuilder.Append("\r\n");
                formBuilder.Append("\r\n");
                formItemBytes = Encoding.UTF8.GetBytes(formBuilder.ToString());

                postData.Write(formItemBytes, 0, formItemBytes.Length);
                // A null tmxData throws here when its Length is read.
                postData.Write(tmxData, 0, tmxData.Length);
                formItemBytes = Encoding.ASCII.GetBytes("\r\n--" + boundary + "--\r\n");
                postData.Write(formItemBytes, 0, formItemBytes.Length);
                // Set before GetRequestStream, since HttpWebRequest does not accept a content
                // length change once the request stream has been obtained.
                request.ContentLength = postData.Length;
                // Rewinds after writing; without it the first Read returns 0 and nothing is sent
                // although ContentLength promised bytes.
                postData.Position = 0;
                using (var stream = request.GetRequestStream())
                {
                    var buffer = new byte[1024 * 8];
                    // Copies 8 KB at a time: a 20,000-byte body goes out as 8192, 8192 and 3616
                    // bytes before Read returns 0.
                    var n = postData.Read(buffer, 0, 1024 * 8);
                    while (n > 0)
                    {
                        stream.Write(buffer, 0, n);
                        n = postData.Read(buffer, 0, 1024 * 8);
                    }
                 
                    stream.Close();
                }
            }
        }
    }
}
