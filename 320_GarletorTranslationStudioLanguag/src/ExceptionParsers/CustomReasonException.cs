/*
 * Exception that packs a status code, error code, message and details into an ApiErrorResponse and
 * also exposes the status code as an HttpStatusCode. ConvertToCustomException builds a new
 * instance from a FailReason, or returns null for a null reason.
 */
using System.Collections.Generic;
using System.Net;
using Garletor.ApiClientSdk.Core.Exceptions;
using Garletor.ApiClientSdk.Core.Models;
using Garletor.ApiClientSdk.StudioBFF.Models;

namespace Garletor.TranslationStudio.LanguageCloud.ExceptionParsers
{
	public class CustomReasonException : ApiClientException, ICustomReasonException
	{
		public CustomReasonException(int? statusCode, string errorCode, string message, List<Details> details)
			: base(message)
		{
			ApiError = new ApiErrorResponse
			{
				StatusCode = statusCode,
				ErrorCode = errorCode,
				Message = message,
				Details = details
			};

			// A null status stays null; otherwise the int is cast directly, so 404 becomes
			// HttpStatusCode.NotFound.
			StatusCode = statusCode == null ? null : (HttpStatusCode) statusCode;
		}

		public CustomReasonException(string id)
			: base(id) { }

		public CustomReasonException ConvertToCustomException(FailReason reason)
		{
			if (reason == null)
			{
				return null;
			}

			return new CustomReasonException(reason.StatusCode, reason.ErrorCode, reason.Message, reason.Details);
		}
	}
}
