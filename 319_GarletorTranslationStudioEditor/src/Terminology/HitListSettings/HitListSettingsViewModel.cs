/*
 * Holds the hit list settings being edited on the page. It keeps eight display flags through the
 * base class's Get/Set, four font settings as plain properties, font-picker, import and export
 * commands, and two preview tree view models. The Set override raises SettingsChanged on every
 * flag assignment and rebuilds both previews unless BatchedUpdateMode is on; turning batched mode
 * off rebuilds them once. Refresh reloads all values from an IHitListSettings in batched mode.
 * Font buttons change a FontSettings object in place through a shared dialog, then signal the
 * change and rebuild the previews explicitly.
 */
using System;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using System.Windows.Media;
using Garletor.Desktop.Platform.MVVM;
using Garletor.TranslationResourcesApi.TB;
using Brush = System.Windows.Media.Brush;

namespace Garletor.TranslationStudio.Editor.Terminology.HitListSettings
{
    internal class HitListSettingsViewModel : ViewModelBase
    {
        private bool _isBatchedUpdate;
        /// <summary>
        /// The preview view models' constructors read this to load their initial fonts, and each
        /// Refresh replaces it.
        /// </summary>
        internal IHitListSettings HitListSettings { get; private set; }

        /// <summary>
        /// One dialog serves all four font buttons, and ShowColor lets a colour be picked together
        /// with the font.
        /// </summary>
        private readonly FontDialog _fontDialog = new FontDialog { ShowColor = true };
        public HitListSettingsViewModel(IHitListSettings settings)
        {
            // Runs before the preview view models exist, so the null-conditional preview calls do
            // nothing here. The previews are created afterwards because their constructors read
            // the HitListSettings that this call sets.
            Refresh(settings);
            TermbaseFontCommand = new DelegateCommand(TermbaseFont_Execute);
            SourceFontCommand = new DelegateCommand(SourceFont_Execute);
            TargetFontCommand = new DelegateCommand(TargetFont_Execute);
            FieldsFontCommand = new DelegateCommand(FieldsFont_Execute);

            SequentialTreeViewModel = new PreviewSequentialTreeViewModel(this);
            ParallelTreeViewModel = new PreviewParallelTreeViewModel(this);
        }

        internal void Refresh(IHitListSettings settings)
        {
            HitListSettings = settings;
            InitializeViewModel();
            SequentialTreeViewModel?.UpdatePreview();
            ParallelTreeViewModel?.UpdatePreview();
        }

        private void InitializeViewModel()
        {
            // Only preview rebuilds are held back; each setter below still raises SettingsChanged.
            BatchedUpdateMode = true;

            ExpandFields = HitListSettings.ExpandFields;
            ShowPlusMinus = HitListSettings.ShowPlusMinus;
            ShowTranslation = HitListSettings.ShowTranslation;
            ShowTranslationFields = HitListSettings.ShowTranslationFields;
            ShowTermFields = HitListSettings.ShowTermFields;
            ShowTermbase = HitListSettings.ShowTermbase;
            ShowLanguage = HitListSettings.ShowLanguage;
            CompactFields = HitListSettings.CompactFields;

            TermbaseFont = HitListSettings.TermbaseFont;
            SourceFont = HitListSettings.SourceFont;
            TargetFont = HitListSettings.TargetFont;
            FieldFont = HitListSettings.FieldFont;

            BatchedUpdateMode = false;
        }

        internal void FinishInitialization()
        {
            // The command's action is the delegate held by ImportSettings at this moment, while
            // the can-execute check reads the event each time it is queried.
            ImportCommand = new DelegateCommand(
                ImportSettings,
                () => ImportSettings != null);
            ExportCommand = new DelegateCommand(
                ExportSettings,
                () => ExportSettings != null);
        }

        #region "View model binding"

        public event Action ExportSettings;
        public event Action ImportSettings;

        public bool ExpandFields
        {
            get => Get(() => ExpandFields);
            set => Set(() => ExpandFields, value);
        }
        public bool ShowPlusMinus
        {
            get => Get(() => ShowPlusMinus);
            set => Set(() => ShowPlusMinus, value);
        }

        public bool ShowTranslation
        {
            get => Get(() => ShowTranslation);
            set => Set(() => ShowTranslation, value);
        }
        public bool ShowTranslationFields
        {
            get => Get(() => ShowTranslationFields);
            set => Set(() => ShowTranslationFields, value);
        }

        public bool ShowTermFields
        {
            get => Get(() => ShowTermFields);
            set => Set(() => ShowTermFields, value);
        }

        public bool ShowTermbase
        {
            get => Get(() => ShowTermbase);
            set => Set(() => ShowTermbase, value);
        }
        public bool ShowLanguage
        {
            get => Get(() => ShowLanguage);
            set => Set(() => ShowLanguage, value);
        }

        public bool CompactFields
        {
            get => Get(() => CompactFields);
            set => Set(() => CompactFields, value);
        }

        internal event EventHandler SettingsChanged;

        /// <summary>
        /// SettingsChanged fires on every call, whatever the base Set returns, so assigning an
        /// unchanged value still counts as a change.
        /// </summary>
        protected override bool Set<T>(string name, T value)
        {
            var result = base.Set(name, value);
            SettingsChanged?.Invoke(this, EventArgs.Empty);
            if (!BatchedUpdateMode)
            {
                SequentialTreeViewModel?.UpdatePreview();
                ParallelTreeViewModel?.UpdatePreview();
            }
            return result;
        }

        //font settings and colours
        internal FontSettings TermbaseFont { get; set; }
        /// <summary>
        /// Unlike the flags, these bypass Set, so assigning them raises no SettingsChanged and
        /// causes no preview rebuild.
        /// </summary>
        internal FontSettings SourceFont { get; set; }
        internal FontSettings TargetFont { get; set; }
        internal FontSettings FieldFont { get; set; }

        public DelegateCommand TermbaseFontCommand { get; }
        public DelegateCommand SourceFontCommand { get; }
        public DelegateCommand TargetFontCommand { get; }
        public DelegateCommand FieldsFontCommand { get; }
        public DelegateCommand ImportCommand { get; private set; }
        public DelegateCommand ExportCommand { get; private set; }

        public bool BatchedUpdateMode
        {
            get => _isBatchedUpdate;
            set
            {
                // Setting the current value again does nothing, so only a switch from true to
                // false triggers the rebuild.
                if (_isBatchedUpdate == value)
                {
                    return;
                }

                _isBatchedUpdate = value;
                if (!_isBatchedUpdate)
                {
                    ParallelTreeViewModel?.UpdatePreview();
                    SequentialTreeViewModel?.UpdatePreview();
                }
            }
        }
        public PreviewSequentialTreeViewModel SequentialTreeViewModel { get; set; }
        public PreviewParallelTreeViewModel ParallelTreeViewModel { get; set; }

        // font handlers

        private void TermbaseFont_Execute()
        {
            FontButtonExecute(TermbaseFont);
        }

        private void SourceFont_Execute()
        {
            FontButtonExecute(SourceFont);
        }

        private void TargetFont_Execute()
        {
            FontButtonExecute(TargetFont);
        }

        private void FieldsFont_Execute()
        {
            FontButtonExecute(FieldFont);
        }

        /// <summary>
        /// The dialog starts from the setting's current font and colour. On OK the same
        /// FontSettings object is changed in place, with the colour stored as an ARGB integer.
        /// Because no setter runs, the change event and the preview rebuild are raised here
        /// directly, even in batched mode. Any other dialog result leaves the setting untouched.
        /// </summary>
        private void FontButtonExecute(FontSettings setting)
        {
            var font = WinFormHelpers.SettingToFont(setting);
            _fontDialog.Color = WinFormHelpers.SettingToColor(setting);
            _fontDialog.Font = font;

            if (DialogResult.OK == _fontDialog.ShowDialog())
            {
                WinFormHelpers.FontToSetting(setting, _fontDialog.Font);
                setting.Color = _fontDialog.Color.ToArgb();
                SettingsChanged?.Invoke(this, EventArgs.Empty);
                SequentialTreeViewModel?.UpdatePreview();
                ParallelTreeViewModel?.UpdatePreview();
            }
        }
        #endregion
    }

    /// <summary>
    /// Carries four strings, one for each font, filled in by the constructor.
    /// </summary>
    internal class PersistenceNames
    {
        public string TermbaseFont;
        public string SourceFont;
        public string TargetFont;
        public string FieldFont;
        public PersistenceNames(string termbase, string source, string target, string field)
        {
            TermbaseFont = termbase;
            SourceFont = source;
            TargetFont = target;
            FieldFont = field;
        }
    }
}
