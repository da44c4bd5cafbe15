using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace Garletor.Desktop.Platform.ServerConnectionPlugin
{
	/// <summary>
	/// The server names the files of an error by their ids: each id of a file the call was about is
	/// replaced by the file's name, and the server's exception is kept as the inner one.
	/// </summary>
	internal class ApiExceptionHandler : IApiExceptionHandler
	{
		private static readonly Regex GuidPattern = new Regex(@"\b[0-9a-fA-F]{8}(-[0-9a-fA-F]{4}){3}-[0-9a-fA-F]{12}\b");

		public Exception FormatApiException(Exception exception, Dictionary<Guid, string> fileNames)
		{
			var message = GuidPattern.Replace(exception.Message, match =>
				fileNames != null && fileNames.TryGetValue(Guid.Parse(match.Value), out var name) ? name : match.Value);
			return new Exception(message, exception);
		}
	}
}
