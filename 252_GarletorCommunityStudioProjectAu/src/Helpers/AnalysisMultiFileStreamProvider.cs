using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using Garletor.Community.Studio.Project.Automation.Service.Models.Analyse;
using Newtonsoft.Json;

namespace Garletor.Community.Studio.Project.Automation.Service.Helpers
{
	/// <summary>
	/// Reads an analysis request sent as multipart form data: each file part is saved under its own file name in the
	/// download folder; the form field "request" holds the request's settings as JSON (<see cref="AnalysisRequest"/>
	/// without its files).
	/// </summary>
	public class AnalysisMultiFileStreamProvider : MultipartFormDataStreamProvider
	{
		public const string RequestFieldName = "request";

		public AnalysisMultiFileStreamProvider(string rootPath) : base(rootPath)
		{
		}

		public override string GetLocalFileName(HttpContentHeaders headers)
		{
			var fileName = headers.ContentDisposition?.FileName?.Trim('"');
			return string.IsNullOrEmpty(fileName) ? base.GetLocalFileName(headers) : Path.GetFileName(fileName);
		}

		/// <summary>
		/// The request read; its files are the received files' paths.
		/// </summary>
		public AnalysisRequest AnalysisRequest
		{
			get
			{
				var json = FormData[RequestFieldName];
				var request = string.IsNullOrEmpty(json) ? new AnalysisRequest() : JsonConvert.DeserializeObject<AnalysisRequest>(json);
				request.Files = FileData.Select(file => file.LocalFileName).ToList();
				return request;
			}
		}
	}
}
