/*
 * Wraps a downloaded body stream together with its status code and headers. Dispose releases the
 * stream first and then the response object, if one was given.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Garletor.ApiClientSdk.Core.Models
{
    public class FileResponse : System.IDisposable
    {
        private System.IDisposable _response;

        public int StatusCode { get; private set; }

        public IReadOnlyDictionary<string, IEnumerable<string>> Headers { get; private set; }

        public Stream Stream { get; private set; }

        public bool IsPartial => StatusCode == 206;

        public FileResponse(int statusCode, IEnumerable<KeyValuePair<string, IEnumerable<string>>> headers,
            Stream stream, System.IDisposable response)
        {
            // Headers are copied into a dictionary here, and a repeated key makes ToDictionary
            // throw ArgumentException.
            Headers = headers.ToDictionary(item => item.Key, item => item.Value);
            StatusCode = statusCode;
            Stream = stream;
            _response = response;
        }

        public void Dispose()
        {
            Stream.Dispose();
            if (_response != null)
                _response.Dispose();
        }
    }
}
