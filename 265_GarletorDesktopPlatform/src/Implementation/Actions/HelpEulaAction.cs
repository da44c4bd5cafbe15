/*
 * Opens the license agreement document that sits in the installation folder. Execute gets the
 * install path from the version service and joins it with the fixed file name. If that file is
 * absent, it shows an error naming the full path and stops. Otherwise it opens the file and passes
 * any exception from opening to the exception-handling service instead of letting it propagate.
 */
using System;
using System.IO;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.SystemIO;
using Garletor.Versioning;

namespace Garletor.Desktop.Platform.Implementation.Actions
{
	internal class HelpEulaAction : AbstractAction
	{
		private const string EulaFile = "MideLixEULA.rtf";
		private readonly IStudioVersionService _studioVersionService;
		private readonly IMessageService _messageService;
		private readonly IExceptionHandlingService _exceptionHandlingService;
		private readonly IFile _file;

		public HelpEulaAction(IStudioVersionService studioVersionService, IMessageService messageService, IExceptionHandlingService exceptionHandlingService, IFile file)
		{
			_studioVersionService = studioVersionService;
			_messageService = messageService;
			_exceptionHandlingService = exceptionHandlingService;
			_file = file;
		}

		/// <summary>
		/// Performs the action
		/// </summary>
		public override void Execute()
		{
			var studioVersion = _studioVersionService.GetStudioVersion();
			// For example, an install path of C:\App gives C:\App\MideLixEULA.rtf, and that full
			// path is also what the error message shows.
			var stublocation = Path.Combine(studioVersion.InstallPath, EulaFile);

			if (_file.Exists(stublocation) == false)
			{
				_messageService.ShowError(StringResources.HelpEulaNotFound + " " + stublocation);
				return;
			}

			try
			{
				Util.OpenFile(stublocation, "");
			}
			catch (Exception ex)
			{
				_exceptionHandlingService.HandleException(ex);
			}
		}
	}
}
