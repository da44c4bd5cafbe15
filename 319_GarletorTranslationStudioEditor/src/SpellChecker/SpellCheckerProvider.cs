/*
 * Selects the active spell checker extension from the extensions supplied at construction and
 * keeps it and its tokenizer in line with the spell-check user settings. The constructor picks the
 * extension named in the settings, falling back to the Hunspell extension, builds a tokenizer and
 * then listens for settings changes, which may switch the extension or rebuild the tokenizer. The
 * CurrentSpellCheckerExtension getter also re-syncs with the settings on every read. When the
 * application stops, every extension is disposed and the settings handler is removed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Extensions.Logging;
using Garletor.Core.Settings;
using Garletor.Desktop.Platform.Events;
using Garletor.Desktop.Platform.Services;
using Garletor.SpellChecking.Api;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Editor.HelperClasses;

namespace Garletor.TranslationStudio.Editor.SpellChecker
{
    internal class SpellCheckerProvider : ISpellCheckerProvider
    {
        private readonly ILogger _log;
        private readonly IUserSettingsService _userSettingsService;
        private readonly IEventAggregator _eventAggregator;

        /// <summary>
        /// Null until an extension is chosen. IsSpellCheckAvailable reads this field directly, so
        /// unlike CurrentSpellCheckerExtension it never triggers a new load attempt.
        /// </summary>
        private ISpellCheckerExtension _currentSpellCheckerExtension;
        /// <summary>
        /// Loaded from the user settings service on the first read of SpellCheckSettings and kept
        /// from then on.
        /// </summary>
        private ISpellCheckSettings _lazySpellCheckUserSettings;

        public List<ISpellCheckerExtension> SpellCheckerExtensions { get; } = new List<ISpellCheckerExtension>();

        public SpellCheckerProvider(ILogger<SpellCheckerProvider> log, IList<ISpellCheckerExtension> spellCheckerContainers, IUserSettingsService userSettingsService, IEventAggregator eventAggregator)
        {
            _log = log;
            _userSettingsService = userSettingsService;
            _eventAggregator = eventAggregator;

            SpellCheckerExtensions.AddRange(spellCheckerContainers);

            LoadSpellCheckers();

            _eventAggregator.GetEvent<OnApplicationStopEvent>().Subscribe(OnApplicationStop);
        }

        public ISpellCheckSettings SpellCheckSettings
        {
            get
            {
                if (_lazySpellCheckUserSettings == null)
                {
                    _lazySpellCheckUserSettings =
                        _userSettingsService.UserSettings.GetSettingsGroup<SpellCheckSettings>(
                            "SpellCheckUserPreferences");
                }

                return _lazySpellCheckUserSettings;
            }
        }
        public bool IsSpellCheckAvailable => _currentSpellCheckerExtension != null;

        public ISpellCheckerExtension CurrentSpellCheckerExtension
        {
            get
            {
                // If no extension was found earlier, each read tries loading again, so an
                // extension that was missing before can still be picked up; while none is found,
                // null is returned.
                if (_currentSpellCheckerExtension == null)
                {
                    LoadSpellCheckerExtensions();
                }

                if (_currentSpellCheckerExtension == null)
                {
                    return null;
                }

                // When the settings name a different extension, the current one is replaced by the
                // matching entry; if the list has no entry with that id, the previous extension is
                // kept.
                if (_currentSpellCheckerExtension.ExtensionId != SpellCheckSettings.CurrentSpellCheckerExtensionPointId)
                {
                    SetCurrentSpellCheckExtensionPoint();
                }

                return _currentSpellCheckerExtension;
            }
        }

        private void LoadSpellCheckers()
        {
            LoadSpellCheckerExtensions();

            UpdateSpellCheckerTokenizerFromPreferences();

            SpellCheckSettings.SettingsChanged += SpellCheckSettings_SettingsChanged;
        }
        
        private void SpellCheckSettings_SettingsChanged(object sender, SettingsChangedEventArgs e)
        {
            // A change of the selected extension switches it and then rebuilds the tokenizer,
            // because the kind of tokenizer depends on which extension is active.
            if (e.SettingIds.Contains("CurrentSpellCheckerExtensionId"))
            {
                SetCurrentSpellCheckExtensionPoint();
                UpdateSpellCheckerTokenizerFromPreferences();
                return;
            }

            if (ContainsSpellCheckTokenizerPrefs(e))
            {
                UpdateSpellCheckerTokenizerFromPreferences();
            }
        }

        /// <summary>
        /// Returns false only when the change consists of exactly the single id
        /// "EnableOnTheFlySpellCheck". Any other set of ids, including an empty one or one that
        /// holds that id together with others, returns true and leads to a tokenizer rebuild.
        /// </summary>
        private bool ContainsSpellCheckTokenizerPrefs(SettingsChangedEventArgs e)
        {
            var containsSpellCheckTokenizerPrefs =
                (e.SettingIds.Count == 1 && e.SettingIds[0] == "EnableOnTheFlySpellCheck");

            return !containsSpellCheckTokenizerPrefs;
        }

        private void LoadSpellCheckerExtensions()
        {
            if (SpellCheckerExtensions == null || SpellCheckerExtensions.Count == 0)
            {
                _log.LogError(@"LoadSpellCheckerExtension: Failed to load spell checker - could not find any spell checker plug-ins");
                return;
            }

            // The loop does not stop at a match. With duplicate ids, a later available extension
            // replaces an earlier one, and an unavailable match clears the stored id, which lets
            // the Hunspell fallback below take over when nothing was chosen.
            foreach (var spellCheckerExtension in SpellCheckerExtensions)
            {
                if (spellCheckerExtension.ExtensionId == SpellCheckSettings.CurrentSpellCheckerExtensionPointId)
                {
                    if (spellCheckerExtension.IsAvailable)
                    {
                        _currentSpellCheckerExtension = spellCheckerExtension;
                    }
                    else
                    {
                        SpellCheckSettings.CurrentSpellCheckerExtensionPointId = string.Empty;
                    }
                }
            }
            //if not loaded from setting file will load hunspell.
            if (_currentSpellCheckerExtension == null && SpellCheckerExtensions.Count > 0)
            {
                // As a fallback, the first extension with the Hunspell id becomes current and its
                // id is written back to the settings. If there is no such extension, none is
                // current and spell checking is unavailable.
                foreach (var spellCheckerExtension in SpellCheckerExtensions)
                {
                    if (spellCheckerExtension.ExtensionId.Equals("HunspellSpellCheckerExtension"))
                    {
                        _currentSpellCheckerExtension = spellCheckerExtension;
                        SpellCheckSettings.CurrentSpellCheckerExtensionPointId =
                            "HunspellSpellCheckerExtension";
                        return;
                    }
                }
            }
        }

        private void UpdateSpellCheckerTokenizerFromPreferences()
        {
            if (IsSpellCheckAvailable)
            {
                ITokenizer tokenizer;
                // The MS Word extension gets a fixed list of recognizers that ignores the user's
                // ignore options; every other extension gets a tokenizer built from those
                // preferences.
                if (_currentSpellCheckerExtension.ExtensionId.Equals("MsWordSpellCheckerExtension"))
                {
                    tokenizer = new MultiOptionsTokenizer(new List<IRecognizer>()
                {
                    new Garletor.SpellChecking.Api.Recognizers.UriRecognizer(true),
                    new Garletor.SpellChecking.Api.Recognizers.FileRecognizer(true),
                    new Garletor.SpellChecking.Api.Recognizers.EmailRecognizer(true),
                    new Garletor.SpellChecking.Api.Recognizers.DefaultWordRecogniser(false, false, false)
                });
                }
                else
                {
                    tokenizer = new MultiOptionsTokenizer(SpellCheckSettings.IgnoreInternetAndFileAddresses,
                                                      SpellCheckSettings.IgnoreWordsInUppercase,
                                                      SpellCheckSettings.IgnoreWordsWithNumbers,
                                                      true,
                                                      SpellCheckSettings.IgnoreEmailAddresses);
                }


                // This goes through the property getter, which can also re-sync the current
                // extension with the settings before the tokenizer is applied.
                if (CurrentSpellCheckerExtension.SpellCheckerManager != null)
                {
                    CurrentSpellCheckerExtension.SpellCheckerManager.SetTokenizer(tokenizer, true);
                }
            }
        }

        private void DisposeSpellCheckers()
        {
            // Every extension is disposed, not only the current one, and the settings handler is
            // detached so that later changes are no longer handled.
            foreach (var spellCheckerContainer in SpellCheckerExtensions)
            {
                spellCheckerContainer.Dispose();
            }

            SpellCheckSettings.SettingsChanged -= SpellCheckSettings_SettingsChanged;
        }

        private void SetCurrentSpellCheckExtensionPoint()
        {
            foreach (var spellCheckerContainer in SpellCheckerExtensions)
            {
                if (spellCheckerContainer.ExtensionId == SpellCheckSettings.CurrentSpellCheckerExtensionPointId)
                {
                    _currentSpellCheckerExtension = spellCheckerContainer;
                    return;
                }
            }
        }

        private void OnApplicationStop(OnApplicationStopEvent e)
        {
            DisposeSpellCheckers();
        }
    }
}
