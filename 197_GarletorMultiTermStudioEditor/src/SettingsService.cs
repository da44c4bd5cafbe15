/*
 * Stores and reads the editor's user settings and persists termbase state as it changes. The Set
 * methods write a settings group, call Stop on the user settings service and then raise the
 * matching changed event. The Get methods read the same keys, falling back to defaults. Hit list
 * settings are cached and rebuilt from the termbase connector whenever a termbase is activated.
 * After RegisterEvents, changes reported by the termbase and term services are written back,
 * either as single keys in the Studio group or through the termbase settings manager for the
 * active termbase.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Garletor.Core.Settings;
using Garletor.MultiTerm.Client.Terminology.UI;
using Garletor.MultiTerm.Client.UI.HitList;
using Garletor.MultiTerm.Core.Common.DataContainers;
using Garletor.MultiTerm.Core.Common.Interfaces;
using Garletor.MultiTerm.Core.Common.Utilities;
using Garletor.MultiTerm.Core.Settings;
using Garletor.MultiTerm.Desktop.Platform;
using Garletor.MultiTerm.Desktop.Platform.Services;
using Garletor.MultiTerm.Studio.Common;
using Garletor.MultiTerm.Studio.Common.Interfaces;
using Garletor.MultiTerm.Studio.Common.Settings;
using Garletor.MultiTerm.Studio.Common.Utilities;
using Garletor.MultiTerm.TMO.Interop;

namespace Garletor.MultiTerm.Studio.Editor
{
    [Service(Id = "MultiTerm.Studio.SettingsService", Name = "Service_Settings_Name", Description = "Service_Settings_Description", Scope = ServiceScope.Global)]
    internal partial class SettingsService : AbstractService, ISettingsService
    {
        #region Variables

        /// <summary>
        /// Guard set by RegisterEventsInternal so that repeated registration never attaches the
        /// termbase and term handlers twice.
        /// </summary>
        private bool _RegisterEvents;
        /// <summary>
        /// Group name stamped onto every hit list settings object assigned through the
        /// HitListSettings setter, before it is stored.
        /// </summary>
        private const string _HitListSettingsGroupName = "HitList Settings";

        #endregion

        #region Constructor

        /// <summary>
        /// Subscribes to the language and profile events as soon as the service is built; these
        /// need no termbase, unlike the handlers added by RegisterEvents.
        /// </summary>
        public SettingsService()
        {
            StudioPlatform.Studio.UserInterfaceLanguageChanged += Studio_UserInterfaceLanguageChanged;
            GlobalServices.UserSettingsService.CurrentUserProfileChanged += UserSettingsService_CurrentUserProfileChanged;
        }

        #endregion

        #region ISettingsService Members

        public event StartupSettingsChangedHandler StartUpSettingsChanged;
        public event ConnectionSettingsChangedHandler ConnectionSettingsChanged;
        public event SearchSettingsChangedHandler SearchSettingsChanged;
        public event HistorySettingsChangedHandler HistorySettingsChanged;
        public event UserInterfaceSettingsChangedHandler UserInterfaceSettingsChanged;
        public event HitListSettingsChangedHandler HitListSettingsChanged;
        /// <summary>
        /// Saves per-termbase state on close, layout, filter, index and input model changes, and
        /// tracks the active termbase path.
        /// </summary>
        private readonly TermbaseSettingsManager _TermbaseSettingsManager = new TermbaseSettingsManager();

        /// <summary>
        /// The group is reset and then only the restore-session key is written, so the group ends
        /// up holding just the values taken from settings.
        /// </summary>
        public void SetStartupSettings(IStartupSettings settings)
        {
            ISettingsGroup group = GlobalServices.UserSettingsService.UserSettings.GetSettingsGroup("MultiTerm.Studio.EditorSettingsGeneralStartup");

            group.Reset();
            group.GetSetting<Common.Settings.RestoreSessionSetting>("MultiTerm.Studio.EditorSettingsGeneralStartupRestore").Value = settings.RestoreSessionSetting;

            GlobalServices.UserSettingsService.Stop();

            // The event is raised only after the group has been written and Stop has been called,
            // never before.
            StartUpSettingsChanged?.Invoke(settings);
        }

        public IStartupSettings GetStartupSettings()
        {
            ISettingsGroup group = GlobalServices.UserSettingsService.UserSettings.GetSettingsGroup("MultiTerm.Studio.EditorSettingsGeneralStartup");

            Common.Settings.RestoreSessionSetting restoreSession;
            // Uses the out overload without an explicit fallback, unlike the other getters, which
            // pass a default value.
            group.GetSetting("MultiTerm.Studio.EditorSettingsGeneralStartupRestore", out restoreSession);

            IStartupSettings settings = new StartupSettings();
            settings.RestoreSessionSetting = restoreSession;

            return settings;
        }

        public void SetConnectionSettings(ConnectionSettings settings)
        {
            // Connection settings go through the static ConnectionSettings helpers rather than a
            // settings group, but still raise their event after being stored.
            ConnectionSettings.SetConnectionSettings(settings);

            ConnectionSettingsChanged?.Invoke(settings);
        }

        public ConnectionSettings GetConnectionSettings()
        {
            return ConnectionSettings.GetConnectionSettings();
        }

        public void SetSearchSettings(ISearchSettings settings)
        {
            ISettingsGroup group = GlobalServices.UserSettingsService.UserSettings.GetSettingsGroup("MultiTerm.Studio.EditorSettingsGeneralSearch");

            // Same reset, write, Stop, notify order as SetStartupSettings; both search keys are
            // rewritten together.
            group.Reset();
            group.GetSetting<int>("MultiTerm.Studio.EditorSettingsGeneralSearchMaximumHits").Value = settings.MaximumHits;
            group.GetSetting<bool>("MultiTerm.Studio.EditorSettingsGeneralSearchMatchIndexes").Value = settings.MatchIndexes;

            GlobalServices.UserSettingsService.Stop();

            SearchSettingsChanged?.Invoke(settings);
        }

        public void SetHistorySettings(IHistorySettings settings)
        {
            ISettingsGroup group = GlobalServices.UserSettingsService.UserSettings.GetSettingsGroup("MultiTerm.Studio.EditorSettingsGeneralHistory");

            group.Reset();
            group.GetSetting<bool>("MultiTerm.Studio.EditorSettingsGeneralHistoryPreserveOnCopy").Value = settings.PreserveOnCopy;

            GlobalServices.UserSettingsService.Stop();

            HistorySettingsChanged?.Invoke(settings);
        }

        public void SetUserInterfaceSettings(IUserInterfaceSettings settings)
        {
            ISettingsGroup group = GlobalServices.UserSettingsService.UserSettings.GetSettingsGroup("MultiTerm.Studio.EditorSettingsGeneralUserInterface");

            group.Reset();
            group.GetSetting<Color>("MultiTerm.Studio.EditorSettingsGeneralUserInterfaceBackColorTermFilterNoMatchID").Value = settings.TermBackgroundColorNoFiltermatch;
            group.GetSetting<bool>("MultiTerm.Studio.EditorSettingsGeneralUserInterfaceKeepSynonymOrderID").Value = settings.KeepSynonymOrder;

            GlobalServices.UserSettingsService.Stop();

            UserInterfaceSettingsChanged?.Invoke(settings);
        }

        public void ChangeHitlistViewSettings()
        {
            HitListSettingsDialog dialog = new HitListSettingsDialog();

            // Reading the property creates the cached settings from the connector if none exist
            // yet, so the dialog always starts from a non-null object.
            dialog.Settings = HitListSettings;

            // Right-to-left layout is taken from the active termbase's source index; with no
            // active termbase the dialog falls back to left-to-right.
            dialog.IsRightToLeft = MultiTermServices.TermbaseService.ActiveTermbase != null ? TermUtilities.IndexIsRightToLeft(MultiTermServices.TermbaseService.ActiveTermbase.Source) : false;

            // Only OK stores the result; on cancel the cache and the stored user settings stay as
            // they were and no event is raised.
            if (DialogResult.OK == dialog.ShowDialog())
            {
                // Going through the setter, not the field, is what stamps the group name and
                // writes the new settings to user settings.
                HitListSettings = dialog.Settings;

                HitListSettingsChanged?.Invoke(dialog.Settings);
            }
        }

        public ISearchSettings GetSearchSettings()
        {
            ISettingsGroup group = GlobalServices.UserSettingsService.UserSettings.GetSettingsGroup("MultiTerm.Studio.EditorSettingsGeneralSearch");

            // With nothing stored yet, a search returns at most 25 hits and index matching is on.
            int maximumHits = group.GetSetting<int>("MultiTerm.Studio.EditorSettingsGeneralSearchMaximumHits", 25);
            bool matchIndexes = group.GetSetting<bool>("MultiTerm.Studio.EditorSettingsGeneralSearchMatchIndexes", true);

            ISearchSettings settings = new SearchSettings();
            settings.MaximumHits = maximumHits;
            settings.MatchIndexes = matchIndexes;

            return settings;
        }

        public IHistorySettings GetHistorySettings()
        {
            ISettingsGroup group = GlobalServices.UserSettingsService.UserSettings.GetSettingsGroup("MultiTerm.Studio.EditorSettingsGeneralHistory");

            // Preserving history on copy defaults to off.
            bool preserveOnCopy = group.GetSetting<bool>("MultiTerm.Studio.EditorSettingsGeneralHistoryPreserveOnCopy", false);

            IHistorySettings settings = new HistorySettings();
            settings.PreserveOnCopy = preserveOnCopy;

            return settings;
        }

        public IUserInterfaceSettings GetUserInterfaceSettings()
        {
            ISettingsGroup group = GlobalServices.UserSettingsService.UserSettings.GetSettingsGroup("MultiTerm.Studio.EditorSettingsGeneralUserInterface");

            // The no-filter-match background defaults to a colour supplied by the Studio
            // constants; synonym order is not kept by default.
            Color termBackgroundNoFiltermatch = group.GetSetting<Color>("MultiTerm.Studio.EditorSettingsGeneralUserInterfaceBackColorTermFilterNoMatchID", MultiTermStudioConstants.EditorSettingsGeneralUserInterfaceTermBackgroundNoFilterMatchColor());
            bool keepSynonymOrder = group.GetSetting<bool>("MultiTerm.Studio.EditorSettingsGeneralUserInterfaceKeepSynonymOrderID", false);

            IUserInterfaceSettings settings = new UserInterfaceSettings();
            settings.TermBackgroundColorNoFiltermatch = termBackgroundNoFiltermatch;
            settings.KeepSynonymOrder = keepSynonymOrder;

            return settings;
        }

        public IHitListSettings HitListSettings
        {
            get
            {
                // Lazily created on first read; after that the cached object is returned until a
                // termbase activation or the setter replaces it.
                if (_HitListSettings == null)
                {
                    CreateHitListSettings();
                }

                return _HitListSettings;
            }

            set
            {
                // The value must not be null, because it is dereferenced right away. It is renamed
                // to the hit list group and stored before it is cached, so the cache and the
                // stored settings match.
                value.SettingsGroupName = _HitListSettingsGroupName;
                value.StoreToUserSettings();

                _HitListSettings = value;
            }
        }

        private IHitListSettings _HitListSettings;

        /// <summary>
        /// Replaces any cached hit list settings with a fresh object built from the termbase
        /// service's current connector, dropping earlier unsaved edits.
        /// </summary>
        private void CreateHitListSettings()
        {
            _HitListSettings = Garletor.MultiTerm.Client.Terminology.UI.HitListSettings.CreateFromConnector(MultiTermServices.TermbaseService.Connector);
        }

        public void RegisterEvents()
        {
            // The service references are read again on every call, but handlers are attached only
            // on the first call, to the instances read then.
            _TermbaseService = MultiTermServices.TermbaseService;
            _TermService = MultiTermServices.TermService;

            RegisterEventsInternal();
        }

        #endregion

        #region Event handlers

        /// <summary>
        /// Restores the session termbases before the Studio session when the user profile switches.
        /// </summary>
        private void UserSettingsService_CurrentUserProfileChanged(object sender, EventArgs e)
        {
            SessionUtilities.RestoreSessionTermbases();
            SessionUtilities.RestoreStudioSession();
        }

        /// <summary>
        /// Static because it only hands the new interface language to the culture utilities and
        /// touches no instance state.
        /// </summary>
        private static void Studio_UserInterfaceLanguageChanged(object sender, UserInterfaceLanguageChangedEventArgs e)
        {
            Garletor.MultiTerm.Core.Utilities.CultureUtilities.SwitchDrarovexLanguage(e.NewUserInterfaceLanguage);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Attaches all twelve termbase service handlers and the zoom handler once; they rely on
        /// _TermbaseService and _TermService, which RegisterEvents fills in first.
        /// </summary>
        private void RegisterEventsInternal()
        {
            if (!_RegisterEvents)
            {
                _TermbaseService.TermbaseActivated += _TermbaseService_TermbaseActivated;
                _TermbaseService.IndicesChanged += _TermbaseService_IndicesChanged;
                _TermbaseService.FilterChanged += _TermbaseService_FilterChanged;
                _TermbaseService.FilterModeChanged += _TermbaseService_FilterModeChanged;
                _TermbaseService.LayoutChanged += _TermbaseService_LayoutChanged;
                _TermbaseService.InputModelChanged += _TermbaseService_InputModelChanged;
                _TermbaseService.TermbaseClosed += _TermbaseService_TermbaseClosed;
                _TermbaseService.SearchModeChanged += _TermbaseService_SearchModeChanged;
                _TermbaseService.SearchOrderChanged += _TermbaseService_SearchOrderChanged;
                _TermbaseService.FullFormInputModelChanged += _TermbaseService_FullFormInputModelChanged;
                _TermbaseService.TargetTermRequiredChanged += _TermbaseService_TargetTermRequiredChanged;
                _TermbaseService.SlowTermbaseChanged += _TermbaseService_SlowTermbaseChanged;

                _TermService.Zoom += _TermService_Zoom;
            }

            // Set outside the if, so the flag stays true on later calls and the block stays
            // skipped.
            _RegisterEvents = true;
        }

        /// <summary>
        /// Each single-value handler writes one key in the Studio group without calling Reset, so
        /// the other Studio keys keep their values, then calls Stop.
        /// </summary>
        private void _TermService_Zoom(int percent)
        {
            ISettingsGroup group = GlobalServices.UserSettingsService.UserSettings.GetSettingsGroup("MultiTerm.Studio.EditorSettingsStudio");

            // For example, a zoom to 150 stores 150 under the Studio zoom key.
            group.GetSetting<int>("MultiTerm.Studio.EditorSettingsStudioZoom").Value = percent;

            GlobalServices.UserSettingsService.Stop();
        }

        private void _TermbaseService_TargetTermRequiredChanged(bool targetRequired)
        {
            ISettingsGroup group = GlobalServices.UserSettingsService.UserSettings.GetSettingsGroup("MultiTerm.Studio.EditorSettingsStudio");

            group.GetSetting<bool>("MultiTerm.Studio.EditorSettingsStudioRequireTargetTerm").Value = targetRequired;

            GlobalServices.UserSettingsService.Stop();
        }

        private void _TermbaseService_FullFormInputModelChanged(bool fullForm)
        {
            ISettingsGroup group = GlobalServices.UserSettingsService.UserSettings.GetSettingsGroup("MultiTerm.Studio.EditorSettingsStudio");

            group.GetSetting<bool>("MultiTerm.Studio.EditorSettingsStudioFullFormInputModel").Value = fullForm;

            GlobalServices.UserSettingsService.Stop();
        }

        private void _TermbaseService_SlowTermbaseChanged(bool slow)
        {
            ISettingsGroup group = GlobalServices.UserSettingsService.UserSettings.GetSettingsGroup("MultiTerm.Studio.EditorSettingsStudio");

            group.GetSetting<bool>("MultiTerm.Studio.EditorSettingsStudioSlowTermbase").Value = slow;

            GlobalServices.UserSettingsService.Stop();
        }

        private void _TermbaseService_SearchOrderChanged(tSearchOrder order)
        {
            ISettingsGroup group = GlobalServices.UserSettingsService.UserSettings.GetSettingsGroup("MultiTerm.Studio.EditorSettingsStudio");

            group.GetSetting<tSearchOrder>("MultiTerm.Studio.EditorSettingsStudioSearchOrder").Value = order;

            GlobalServices.UserSettingsService.Stop();
        }

        private void _TermbaseService_SearchModeChanged(tSearchMode mode)
        {
            ISettingsGroup group = GlobalServices.UserSettingsService.UserSettings.GetSettingsGroup("MultiTerm.Studio.EditorSettingsStudio");

            group.GetSetting<tSearchMode>("MultiTerm.Studio.EditorSettingsStudioSearchMode").Value = mode;

            GlobalServices.UserSettingsService.Stop();
        }

        private void _TermbaseService_TermbaseClosed(TermbaseStatus termbase, int pass)
        {
            // Closing is reported more than once; the call with pass 1 is ignored and saving
            // happens on the other passes.
            if (pass == 1)
            {
                return;
            }
            // Unlike the change handlers, which pass true, a close saves the closed termbase with
            // false.
            _TermbaseSettingsManager.SaveTermbase(termbase, false);
        }

        private void _TermbaseService_InputModelChanged(IInputModelDefinition inputModel)
        {
            // Saves _ActiveTermbase, which is the termbase from the last activation, not a value
            // carried by the event; the layout, filter, filter mode and index handlers do the
            // same.
            _TermbaseSettingsManager.SaveTermbase(_ActiveTermbase, true);
        }

        private void _TermbaseService_LayoutChanged(ILayoutDefinition layout)
        {
            _TermbaseSettingsManager.SaveTermbase(_ActiveTermbase, true);
        }

        private void _TermbaseService_FilterChanged(IFilterDefinition filter)
        {
            _TermbaseSettingsManager.SaveTermbase(_ActiveTermbase, true);
        }

        private void _TermbaseService_FilterModeChanged(bool filterHighlight)
        {
            _TermbaseSettingsManager.SaveTermbase(_ActiveTermbase, true);
        }

        private void _TermbaseService_TermbaseActivated(TermbaseStatus termbase)
        {
            // A null activation leaves the manager's active path as it was, but still clears
            // _ActiveTermbase below.
            if (termbase != null)
            {
                _TermbaseSettingsManager.ActiveTermbase = TermbaseUtilities.GetPath(termbase.Information);
            }

            _ActiveTermbase = termbase;

            // Hit list settings are rebuilt on every activation, including a null one, so they
            // follow the connector of the newly active termbase.
            CreateHitListSettings();
        }

        private void _TermbaseService_IndicesChanged(IIndex source, IIndex target)
        {
            _TermbaseSettingsManager.SaveTermbase(_ActiveTermbase, true);
        }

        #endregion
    }
}
