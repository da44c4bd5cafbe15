/*
 * Exposes HTTP endpoints that analyse an uploaded multipart body and generate reports from a
 * posted request, each calling the Ensure roaming-folder and studio-version checks first. The
 * analysis endpoint consults the throttle service before reading any upload, then registers the
 * request and attaches the last-hour count to the result. Uploaded files go to the temporary
 * download location, which is reset once the throttle check has passed, whether the analysis
 * succeeds or fails. Exceptions are logged with the method name and rethrown.
 */
using NLog;
using Garletor.Community.Studio.Project.Automation.Service.Helpers;
using Garletor.Community.Studio.Project.Automation.Service.Infrastructure;
using Garletor.Community.Studio.Project.Automation.Service.Interfaces;
using Garletor.Community.Studio.Project.Automation.Service.Models;
using Garletor.Community.Studio.Project.Automation.Service.Models.Analyse;
using System;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Threading.Tasks;
using System.Web.Http;
using System.Web.Http.Cors;

namespace Garletor.Community.Studio.Project.Automation.Service.Controllers
{
	[EnableCors(origins: "*", headers: "*", methods: "*")]
	public class AnalyseController : ApiController
	{
		private readonly ILocation _temporaryLocation;
		private readonly IAnalyseService _analyseService;
		private readonly IReportService _reportService;
		private readonly IThrottleService _throttleService;
		private static readonly Logger _logger = LogManager.GetCurrentClassLogger();

		public AnalyseController(ILocation temporaryLocation, IAnalyseService analyseService, IReportService reportService, IThrottleService throttleService)
		{
			_temporaryLocation = temporaryLocation;
			_analyseService = analyseService;
			_reportService = reportService;
			_throttleService = throttleService;
		}

		[Route("analyse")]
		public async Task<HttpResponseMessage> PostAnalysis()
		{
			Ensure.IsValidRoamingFolder();
			Ensure.IsValidStudioVersion();
			// When the throttle refuses, the body is never read and the download location is
			// untouched; control falls through to the 405 response below.
			var canRunAnalysis = _throttleService.CanRunAnalysis();
			if (canRunAnalysis)
			{
				try
				{
					var provider = new AnalysisMultiFileStreamProvider(_temporaryLocation.GetFileDownloadLocation());

					// Reading the body through the provider is what fills
					// provider.AnalysisRequest, so it has to finish before the next line reads it.
					await Request.Content.ReadAsMultipartAsync(provider);
					var request = provider.AnalysisRequest;
					var analysis = _analyseService.Analyse(request);
					// Registration happens only after Analyse returns, so a request that throws
					// during analysis is never registered.
					_throttleService.RegisterAnalysis(request);

					// The count is queried after this request has been registered and is sent back
					// inside the result.
					analysis.AnalyseCount = _throttleService.GetLastHourAnalyseCount();
					return Request.CreateResponse(HttpStatusCode.OK, analysis);
				}
				catch (Exception ex)
				{
					_logger.Error($"{MethodBase.GetCurrentMethod().Name} \n {ex}");
					// A bare throw keeps the original stack trace, and the exception still
					// propagates to the Web API pipeline.
					throw;
				}
				finally
				{
					// This runs after success and after a rethrow alike, so every attempt that got
					// past the throttle resets the download location.
					_temporaryLocation.ResetFileDownloadLocation();
				}
			}

			// Throttled callers get 405 MethodNotAllowed with an ErrorInformation body that holds
			// an upgrade message and the current UTC time.
			return Request.CreateResponse(HttpStatusCode.MethodNotAllowed, new ErrorInformation
			{
				ErrorMessage =
					"Oops… you seem to have hit the limit with this version of Studio. Please upgrade to DALDAVEL MideLix Professional if you wish to use this application for high volume analysis.",
				ErrorDate = DateTime.UtcNow
			});
		}

		/// <summary>
		/// Unlike analysis, report generation is not throttled, and its request is bound from the
		/// body rather than read as a multipart upload.
		/// </summary>
		[Route("analyse/report")]
		public HttpResponseMessage PostReport([FromBody]GenerateReport request)
		{
			Ensure.IsValidRoamingFolder();
			Ensure.IsValidStudioVersion();
			try
			{
				var generatedFiles = _reportService.Generate(request);
				return Request.CreateResponse(HttpStatusCode.OK, generatedFiles);
			}
			catch (Exception ex)
			{
				_logger.Error($"{MethodBase.GetCurrentMethod().Name} \n {ex}");
				throw;
			}
		}
	}
}
