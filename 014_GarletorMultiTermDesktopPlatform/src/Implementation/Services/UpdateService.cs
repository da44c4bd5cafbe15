/*
 * Runs update checks and publishes their results. OnStart gets the event aggregator, creates the
 * client caller and hooks its Finished event, and then builds an update info reader and an
 * UpdateChecker from one UpdateSettings instance before starting the checker. When the caller
 * finishes, the filtered update file is read and sent out as an UpdateAvailabilityNotification.
 * Every property and CheckForUpdate forwards to the checker, so they all need OnStart to have run
 * first.
 */
using System;
using Garletor.MultiTerm.Desktop.Platform.Implementation.Services.Updater;
using Garletor.MultiTerm.Desktop.Platform.Services;

namespace Garletor.MultiTerm.Desktop.Platform.Implementation.Services
{
    internal class UpdateService : AbstractService, IUpdateService
    {
        private IUpdateClientCaller _updateClientCaller;
        private UpdateChecker _updater;
        private IEventAggregator _eventAggregator;
        private UpdateInfoReader _updateInfoReader;

        /// <summary>
        /// _updater is only assigned in OnStart, so reading this before the service starts throws a
        /// NullReferenceException.
        /// </summary>
        public bool AutomaticCheckForUpdateEnabled { get { return _updater.AutomaticCheckForUpdateEnabled; } }

        public bool AutomaticCheckForUpdateUserSettingEnabled
        {
            get { return _updater.AutomaticCheckForUpdateUserSettingEnabled; }
            set { _updater.AutomaticCheckForUpdateUserSettingEnabled = value; }
        }
        public bool AutomaticCheckForUpdateUserSettingOptionEnabled { get { return _updater.AutomaticCheckForUpdateUserSettingOptionEnabled; } }

        public bool AutomaticallyDownloadUpdateOptionChecked
        {
            get { return _updater.AutomaticallyDownloadUpdateOptionChecked; }
            set { _updater.AutomaticallyDownloadUpdateOptionChecked = value; }
        }

        public bool CheckForUpdateEnabled { get { return _updater.CheckForUpdateEnabled; } }

        protected override void OnStart()
        {
            _eventAggregator = GlobalServices.Context.GetService<IEventAggregator>();

            var log = LoggerFactory.GetLogger(GetType().FullName);
            _updateClientCaller = new UpdateClientCaller(log);
            _updateClientCaller.Finished += OnUpdateClientFinished;

            var updateSettings = new UpdateSettings();
            // The reader takes its file path from the same UpdateSettings instance that the
            // checker is given.
            _updateInfoReader = new UpdateInfoReader(log, updateSettings.FilteredUpdateFilePath);
            _updater = new UpdateChecker(updateSettings, _updateClientCaller, new Implementation.SystemIO.FileWrapper(), log);
            _updater.Start();
        }

        protected override void OnStop()
        {
            // Detaching the handler stops later Finished events from publishing notifications
            // through this service.
            _updateClientCaller.Finished -= OnUpdateClientFinished;
        }

        private void OnUpdateClientFinished(object sender, EventArgs e)
        {
            // The file is read only after the caller reports Finished. The result goes out through
            // the aggregator obtained in OnStart.
            var filteredUpdate = _updateInfoReader.Read();

            _eventAggregator.Publish(new UpdateAvailabilityNotification(filteredUpdate));
        }

        public void CheckForUpdate(UpdateClientParameters updateClientParameters)
        {
            _updater.CheckForUpdate(updateClientParameters);
        }
    }
}
