/*
 * Turns any exception an action throws into an HTTP 500 response. Its body is an ErrorInformation
 * holding the exception message, a code chosen by exception type, and the UTC time.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Web.Http.ExceptionHandling;
using System.Web.Http.Results;
using Garletor.Community.Studio.Project.Automation.Service.Infrastructure.Exceptions;
using Garletor.Community.Studio.Project.Automation.Service.Models;

namespace Garletor.Community.Studio.Project.Automation.Service.Infrastructure
{
	/// <summary>
	/// Answers a request whose action failed with the failure's <see cref="ErrorInformation"/>: its message and the
	/// <see cref="ErrorCodes"/> code of its kind.
	/// </summary>
	public class ProjectAutomationServiceExceptionHandler : ExceptionHandler
	{
		public override void Handle(ExceptionHandlerContext context)
		{
			var exception = context.Exception;
			var errorInformation = new ErrorInformation
			{
				ErrorMessage = exception.Message,
				ErrorCode = GetErrorCode(exception),
				ErrorDate = DateTime.UtcNow
			};
			// Every failure gets status 500, so clients tell kinds apart by ErrorCode alone.
			context.Result = new ResponseMessageResult(
				context.Request.CreateResponse(HttpStatusCode.InternalServerError, errorInformation));
		}

		private static int GetErrorCode(Exception exception)
		{
			if (exception is StudioVersionException)
			{
				return ErrorCodes.UPDATE_STUDIO;
			}
			if (exception is ServiceUserException)
			{
				return ErrorCodes.SERVICE_USER;
			}
			if (exception is ZeroLineCountException)
			{
				return ErrorCodes.ZERO_LINE_COUNT;
			}
			// The checks run in order and use "is", so subclasses match too.
			// ObjectDisposedException, for one, gets INVALID_OPERATION, and anything unmatched
			// gets GENERIC.
			if (exception is InvalidOperationException)
			{
				return ErrorCodes.INVALID_OPERATION;
			}
			return ErrorCodes.GENERIC;
		}
	}
}
