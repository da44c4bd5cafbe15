/*
 * Keeps the current hit list settings and reacts to two events from the shared aggregator. On a
 * dialog request it shows the dialog on a copy, then applies and saves any accepted changes. On a
 * termbase update it rebuilds the display fields from the termbases. Settings load lazily on first
 * access. Both event paths end by publishing a HitListSettingsChangedEvent that carries the cached
 * instance.
 */
using System;
using System.Windows.Forms;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Editor.Terminology.Actions;
using Garletor.TranslationStudio.Editor.Terminology.Events;
using Garletor.TranslationStudio.Terminology;

namespace Garletor.TranslationStudio.Editor.Terminology
{
    internal class HitListSettingsProvider : IHitListSettingsProvider
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IHitListSettingDialogWrapperProvider _settingDialogWrapperProvider;
        private readonly IUserSettingsService _userSettingsService;
        private readonly string _settingsGroupName = "HitListSettings";
        private IHitListSettings _hitListSettings;

        public HitListSettingsProvider(
            IEventAggregator eventAggregator, 
            IHitListSettingDialogWrapperProvider settingDialogWrapperProvider, 
            IUserSettingsService userSettingsService)
        {
            _eventAggregator = eventAggregator;
            _settingDialogWrapperProvider = settingDialogWrapperProvider;
            _userSettingsService = userSettingsService;

            // The subscriptions are made in the constructor, so the provider reacts to events as
            // soon as it is built.
            _eventAggregator.GetEvent<HitListUpdateDisplayFieldsEvent>().Subscribe(OnHitListUpdateDisplayFields);
            _eventAggregator.GetEvent<RequestHitListSettingsDialogEvent>().Subscribe(OnHitListSettingsDialogRequest);
        }

        public IHitListSettings HitListSettings
        {
            get
            {
                // On first access it builds the settings under the "HitListSettings" group and
                // loads the stored values. Later calls return the same cached object.
                if (_hitListSettings == null)
                {
                    _hitListSettings = new HitListSettings
                    {
                        SettingsGroupName = _settingsGroupName
                    };

                    _hitListSettings.SetUserSettings(_userSettingsService.UserSettings);
                    _hitListSettings.LoadFromUserSettings();
                }

                return _hitListSettings;
            }
        }

        private void OnHitListSettingsDialogRequest(RequestHitListSettingsDialogEvent e)
        {
            using (var dialog = _settingDialogWrapperProvider.CreateDialog())
            {
                // The dialog edits a clone, so cancelling leaves the cached settings unchanged.
                dialog.Settings = HitListSettings.Clone();

                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    // Accepted values are applied to the cached instance with Set rather than
                    // replacing it. They are then written back to user settings under the same
                    // group.
                    _hitListSettings.Set(dialog.Settings);
                    _hitListSettings.SetUserSettings(_userSettingsService.UserSettings);
                    _hitListSettings.StoreToUserSettings();

                    _eventAggregator.Publish(new HitListSettingsChangedEvent(_hitListSettings));
                }
            }
        }

        private void OnHitListUpdateDisplayFields(HitListUpdateDisplayFieldsEvent e)
        {
            var hitListSettings =
                HitListSettings.CreateFromTermbases(e.Termbases, _userSettingsService.UserSettings,
                    _settingsGroupName);

            // If stored settings were found for these termbases, the rebuilt object replaces the
            // cache whole. Otherwise only its display fields are copied onto the existing
            // settings.
            if (hitListSettings.UserSettingsFoundOnDisk)
            {
                _hitListSettings = hitListSettings;
            }
            else
            {
                _hitListSettings.DisplayFields = hitListSettings.DisplayFields;
            }

            _eventAggregator.Publish(new HitListSettingsChangedEvent(_hitListSettings));
        }
    }
}
