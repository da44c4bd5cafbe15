/*
 * Turns an exception and an optional message into an ExceptionHandlingRequest and passes it to an
 * injected handler chain. The shorter HandleException overloads fill in a null message and a null
 * owner. The request is then built from three things: display info looked up in the filter
 * manager, a chosen message text and the owner window.
 */
using System;
using Garletor.Desktop.Platform.ChainOfResponsability;
using Garletor.Desktop.Platform.Implementation.Services.ExceptionHandling;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.ExceptionHandling;

namespace Garletor.Desktop.Platform.Implementation.Services
{
	/// <summary>
	/// This service is for handling exceptions; to be more precise some exceptions can 
	/// be filtered out for display purposes and formats the resulting exception so it will be displayed to the user in a user fiendly way
	/// </summary>
	internal class ExceptionHandlingService : AbstractService, IExceptionHandlingService
	{
		private readonly IExceptionDisplayFilterManager _exceptionDisplayFilterManager;
		private readonly IHandler<ExceptionHandlingRequest> _exceptionHandler;

		public ExceptionHandlingService(IExceptionDisplayFilterManager exceptionDisplayFilterManager,
			IHandler<ExceptionHandlingRequest> exceptionHandler)
		{
			_exceptionDisplayFilterManager = exceptionDisplayFilterManager;
			_exceptionHandler = exceptionHandler;
		}

		/// <summary>
		/// Handles the specified exception
		/// </summary>
		/// <param name="ex">Exception to be handled</param>
		public void HandleException(Exception ex)
		{
			HandleException(ex, null);
		}

		public void HandleException(Exception ex, string message)
		{
			HandleException(ex, null, message);
		}

		public void HandleException(Exception ex, System.Windows.Forms.IWin32Window owner, string message)
		{
			var exceptionHandlingRequest = CraftHandlingRequest(ex, message);
			// Owner is set after crafting because CraftHandlingRequest takes only the exception
			// and message; the shorter overloads pass a null owner.
			exceptionHandlingRequest.Owner = owner;
			_exceptionHandler.Handle(exceptionHandlingRequest);
		}

		private ExceptionHandlingRequest CraftHandlingRequest(Exception ex, string message)
		{
			ExceptionDisplayInfo info = null;
			// A null exception skips the filter lookup, leaving Info null.
			if (ex != null)
			{
				info = _exceptionDisplayFilterManager.GetExceptionDisplayInfo(ex);
			}

			string messageString = GetMessageString(info, message, ex);

			return new ExceptionHandlingRequest
			{
				Exception = ex,
				Info = info,
				DedicatedMessage = messageString
			};
		}

		private string GetMessageString(ExceptionDisplayInfo info, string message, Exception ex)
		{
			string result = null;

			// The first match wins. For message "Save failed" and DisplayMessage "Disk full", the
			// result is "Save failed", a newline, then "Disk full". If both texts are equal, only
			// DisplayMessage is kept. Otherwise the order is DisplayMessage, then the caller's
			// message, then ex.Message, then a resource string.
			if (info != null && !string.IsNullOrEmpty(message) && !string.IsNullOrEmpty(info.DisplayMessage) &&
				!message.Equals(info.DisplayMessage))
			{
				result = message + Environment.NewLine + info.DisplayMessage;
			}
			else if (info != null && !string.IsNullOrEmpty(info.DisplayMessage))
			{
				result = info.DisplayMessage;
			}
			else if (!string.IsNullOrEmpty(message))
			{
				result = message;
			}
			else if (ex != null && !string.IsNullOrEmpty(ex.Message))
			{
				result = ex.Message;
			}
			else
			{
				result = StringResources.ShowError_UnknownException;
			}

			return result;
		}
	}
}
