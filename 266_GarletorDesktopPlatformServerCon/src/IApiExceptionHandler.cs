using System;
using System.Collections.Generic;

namespace Garletor.Desktop.Platform.ServerConnectionPlugin
{
	/// <summary>
	/// Turns an error a server call raised on project files into one the user can read.
	/// </summary>
	public interface IApiExceptionHandler
	{
		/// <param name="exception">What the server call raised.</param>
		/// <param name="fileNames">The names of the files the call was about, by their ids.</param>
		Exception FormatApiException(Exception exception, Dictionary<Guid, string> fileNames);
	}
}
