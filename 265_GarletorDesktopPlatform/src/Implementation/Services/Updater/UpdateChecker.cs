using System;
using System.IO;
using Microsoft.Extensions.Logging;
using Garletor.Desktop.Platform.Services;

namespace Garletor.Desktop.Platform.Implementation.Services.Updater
{
	/// <summary>
	/// Checks for updates by running the update client with what it should do (check, download
	/// or install) and the file to write its findings to; when the client ends, the findings are
	/// published as an <see cref="UpdateAvailabilityNotification"/> (without update information
	/// when there is none).
	/// </summary>
	internal class UpdateChecker : AbstractService, IUpdateService
	{
		private readonly IUpdateSettings _settings;
		private readonly IUpdateClientCaller _caller;
		private readonly IUpdateInfoReader _reader;
		private readonly IEventAggregator _eventAggregator;
		private readonly ILogger<UpdateChecker> _logger;

		public UpdateChecker(IUpdateSettings settings, IUpdateClientCaller caller, IUpdateInfoReader reader,
			IEventAggregator eventAggregator, ILogger<UpdateChecker> logger)
		{
			_settings = settings;
			_caller = caller;
			_reader = reader;
			_eventAggregator = eventAggregator;
			_logger = logger;
			_caller.Finished += Caller_Finished;
		}

		/// <summary>
		/// False when a machine policy forbids the check or there is no update client.
		/// </summary>
		public bool CheckForUpdateEnabled => _settings.CheckForUpdateGroupPolicy != false && File.Exists(_settings.UpdateClientFilePath);

		/// <summary>
		/// The machine policy when one is set, else the user's setting.
		/// </summary>
		public bool AutomaticCheckForUpdateUserSettingEnabled
		{
			get => _settings.CheckForUpdateGroupPolicy ?? _settings.CheckForUpdateUserSetting;
			set => _settings.CheckForUpdateUserSetting = value;
		}

		public bool AutomaticallyDownloadUpdateOptionChecked
		{
			get => _settings.AutomaticallyDownloadUpdate;
			set => _settings.AutomaticallyDownloadUpdate = value;
		}

		/// <summary>
		/// The check the application makes when it starts, unless the command line, a policy or
		/// the user turned it off.
		/// </summary>
		public void AutomaticUpdateCheck()
		{
			if (CheckForUpdateEnabled && !_settings.NoAutoUpdate && AutomaticCheckForUpdateUserSettingEnabled)
			{
				CheckForUpdate(AutomaticallyDownloadUpdateOptionChecked ? UpdateClientParameters.Download : UpdateClientParameters.Check);
			}
		}

		public void CheckForUpdate(UpdateClientParameters parameters)
		{
			if (!CheckForUpdateEnabled)
			{
				_logger.LogInformation("Checking for updates is not available.");
				return;
			}

			if (_caller.IsRunning(_settings.UpdateClientFilePath))
			{
				_logger.LogInformation("The update client is already running.");
				return;
			}

			_caller.Call(_settings.UpdateClientFilePath,
				string.Format("/{0} \"{1}\"", parameters.ToString().ToLowerInvariant(), _settings.FilteredUpdateFilePath));
		}

		private void Caller_Finished(object sender, EventArgs e)
		{
			_eventAggregator.Publish(new UpdateAvailabilityNotification(_reader.Read()));
		}
	}
}
