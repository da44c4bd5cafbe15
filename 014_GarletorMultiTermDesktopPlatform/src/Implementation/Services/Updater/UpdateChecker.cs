using Garletor.MultiTerm.Desktop.Platform.Interfaces.SystemIO;
using Garletor.MultiTerm.Desktop.Platform.Services;

namespace Garletor.MultiTerm.Desktop.Platform.Implementation.Services.Updater
{
	/// <summary>
	/// Decides whether updates may be looked for, by hand or at start, and calls the update client.
	/// </summary>
	internal class UpdateChecker
	{
		private readonly IUpdateSettings _settings;
		private readonly IUpdateClientCaller _caller;
		private readonly IFile _file;
		private readonly ILog _log;

		public UpdateChecker(IUpdateSettings settings, IUpdateClientCaller caller, IFile file, ILog log)
		{
			_settings = settings;
			_caller = caller;
			_file = file;
			_log = log;
		}

		/// <summary>
		/// Checking is possible unless group policy forbids it or the update client is not installed.
		/// </summary>
		public bool CheckForUpdateEnabled
		{
			get { return _settings.CheckForUpdateGroupPolicy != false && _file.Exists(_settings.UpdateClientFilePath); }
		}

		/// <summary>
		/// A check runs at start when checking is possible, the command line does not forbid it and the
		/// user (or group policy) wants it.
		/// </summary>
		public bool AutomaticCheckForUpdateEnabled
		{
			get { return CheckForUpdateEnabled && !_settings.NoAutoUpdate && AutomaticCheckForUpdateUserSettingEnabled; }
		}

		/// <summary>
		/// The user's choice, unless group policy decides it.
		/// </summary>
		public bool AutomaticCheckForUpdateUserSettingEnabled
		{
			get { return _settings.CheckForUpdateGroupPolicy ?? _settings.CheckForUpdateUserSetting; }
			set { _settings.CheckForUpdateUserSetting = value; }
		}

		/// <summary>
		/// The user may change the automatic check only where no group policy is set.
		/// </summary>
		public bool AutomaticCheckForUpdateUserSettingOptionEnabled
		{
			get { return _settings.CheckForUpdateGroupPolicy == null; }
		}

		public bool AutomaticallyDownloadUpdateOptionChecked
		{
			get { return _settings.AutomaticallyDownloadUpdate; }
			set { _settings.AutomaticallyDownloadUpdate = value; }
		}

		/// <summary>
		/// Runs the automatic check at start, downloading what it finds if the user chose so.
		/// </summary>
		public void Start()
		{
			if (AutomaticCheckForUpdateEnabled)
			{
				CheckForUpdate(AutomaticallyDownloadUpdateOptionChecked ? UpdateClientParameters.Download : UpdateClientParameters.Check);
			}
		}

		public void CheckForUpdate(UpdateClientParameters parameters)
		{
			if (!CheckForUpdateEnabled)
			{
				_log.Info("Checking for updates is not available.");
				return;
			}

			if (_caller.IsRunning(_settings.UpdateClientFilePath))
			{
				_log.Info("The update client is already running.");
				return;
			}

			_caller.Call(_settings.UpdateClientFilePath,
				string.Format("/{0} \"{1}\"", parameters.ToString().ToLowerInvariant(), _settings.FilteredUpdateFilePath));
		}
	}
}
