/*
 * Builds a Windows Forms dialog in code each time ShowDialog runs. It first loads the account's
 * profiles and the machine translation engines for the language pairs, falling back to empty lists
 * after showing an error, then lays out a profile list and one combo box per language pair, keyed
 * by the settings' language pair key. ShowCurrentSettings preselects from the current Settings;
 * the OK handler builds new settings from whichever option is checked and closes the form only
 * when that succeeds. Settings is replaced only on a successful OK, so cancelling leaves the
 * settings passed to the constructor in place.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using Garletor.ApiClientSdk.StudioTranslationBFF;
using Garletor.ApiClientSdk.StudioTranslationBFF.ResponseModels;
using Garletor.BestMatchService.TranslationProvider.Settings.Model;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.Desktop.Platform.Services;
using Garletor.LanguagePlatform.Core;
using Microsoft.Extensions.Logging;

namespace Garletor.BestMatchService.TranslationProvider.Settings.View
{
    /// <summary>
    /// The dialog that chooses the cloud resource of a provider: a translation engine (profile) of the account for the
    /// project's language pairs, or machine translation with an engine for each language pair. Opened on the settings
    /// of the provider it edits, or on none for a new one; once confirmed, <see cref="Settings"/> holds the choice.
    /// </summary>
    public class ResourcesConfigurationManager
    {
        private const string NewProfileScheme = "languagecloud.translation.https";

        private readonly LanguagePair[] _languagePairs;
        private readonly ITranslationBFFService _translationBFFService;
        private readonly ITranslationResourcesServiceClient _resourcesServiceClient;
        private readonly IApiContext _apiContext;
        private readonly IMessageService _messageService;
        private readonly ILanguageCloudUriHelper _cloudUriHelper;
        private readonly ILogger _logger;

        public ResourcesConfigurationManager(BestMatchServiceProviderSettings settings,
            LanguagePair[] languagePairs,
            ITranslationBFFService translationBFFService,
            ITranslationResourcesServiceClient resourcesServiceClient,
            IApiContext apiContext,
            IMessageService messageService,
            ILanguageCloudUriHelper cloudUriHelper,
            ILoggerFactory loggerFactory)
        {
            Settings = settings;
            // A null list becomes empty, so the loops and queries need no null checks; with no
            // pairs no profile request is made, no machine translation request is made, and the
            // dialog shows an empty list and no engine rows.
            _languagePairs = languagePairs ?? new LanguagePair[0];
            _translationBFFService = translationBFFService;
            _resourcesServiceClient = resourcesServiceClient;
            _apiContext = apiContext;
            _messageService = messageService;
            _cloudUriHelper = cloudUriHelper;
            // loggerFactory is dereferenced here and must not be null.
            _logger = loggerFactory.CreateLogger<ResourcesConfigurationManager>();
        }

        public BestMatchServiceProviderSettings Settings { get; private set; }

        /// <summary>
        /// Shows the dialog; true when it is confirmed with a resource chosen.
        /// </summary>
        public bool ShowDialog(IWin32Window owner)
        {
            // Both loads block before the form is built, so the dialog only opens once the
            // services have answered or failed; a failure shows its error first and the dialog
            // opens with an empty list.
            var profiles = LoadProfiles();
            var machineTranslations = LoadMachineTranslations();
            using (var form = new Form
                   {
                       Text = StringResources.LC_GenericTranslationProvider_Name,
                       Name = "ResourcesConfiguration",
                       AutoSize = true,
                       AutoSizeMode = AutoSizeMode.GrowAndShrink,
                       FormBorderStyle = FormBorderStyle.FixedDialog,
                       StartPosition = FormStartPosition.CenterParent,
                       MinimizeBox = false,
                       MaximizeBox = false
                   })
            {
                var layout = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, AutoSize = true, Padding = new Padding(8) };
                var profilesOption = new RadioButton { Name = "profilesOption", Text = StringResources.TranslationResourceNameTranslationEngines, AutoSize = true };
                var profilesList = new ListBox { Name = "profiles", DisplayMember = nameof(TranslationEngineLiteResponseModel.Name), Width = 420, Height = 120 };
                // The items are the response models themselves: DisplayMember shows their Name,
                // and the OK handler and ShowCurrentSettings cast them back to read the Id.
                profilesList.Items.AddRange(profiles.Cast<object>().ToArray());
                var machineTranslationOption = new RadioButton { Name = "machineTranslationOption", Text = StringResources.TranslationResourcesNameMachineTranslation, AutoSize = true };
                var engines = new TableLayoutPanel { Name = "engines", ColumnCount = 2, AutoSize = true };
                var engineBoxes = new Dictionary<string, ComboBox>();
                foreach (var languagePair in _languagePairs)
                {
                    // The same key the settings' LanguagePairEngineMapping uses, so current
                    // choices can be looked up and new ones stored under it; a repeated pair
                    // overwrites the dictionary entry, so only the last box for that key is read.
                    var key = BestMatchServiceProviderSettings.GetLanguagePairKey(languagePair.SourceCultureName, languagePair.TargetCultureName);
                    var engineBox = new ComboBox { Name = key, DropDownStyle = ComboBoxStyle.DropDownList, Width = 280, DisplayMember = nameof(MachineTranslationResponseModel.Name) };
                    // The placeholder at index 0 is a string, not a
                    // MachineTranslationResponseModel, so a row left on it is skipped when
                    // settings are built; it is also the fallback selection in
                    // ShowCurrentSettings.
                    engineBox.Items.Add(StringResources.MachineTranslationEngine_NotSelected);
                    // Only engines that Matches accepts for this pair are offered, so a box never
                    // lists an engine for another pair.
                    engineBox.Items.AddRange(machineTranslations.Where(engine => Matches(engine, languagePair)).Cast<object>().ToArray());
                    engineBox.SelectedIndex = 0;
                    engineBoxes[key] = engineBox;
                    engines.Controls.Add(new Label { Text = languagePair.SourceCultureName + " > " + languagePair.TargetCultureName, AutoSize = true, Anchor = AnchorStyles.Left });
                    engines.Controls.Add(engineBox);
                }

                var accountLink = new LinkLabel { Text = StringResources.LC_VisitAccount, AutoSize = true };
                accountLink.LinkClicked += (sender, e) => OpenAccount();
                var buttons = new FlowLayoutPanel { FlowDirection = FlowDirection.RightToLeft, AutoSize = true, Width = 420 };
                // Cancel closes through its own DialogResult; OK has none, so the form stays open
                // until the click handler sets DialogResult after a successful build.
                var cancel = new Button { Name = "cancel", Text = "Cancel", DialogResult = DialogResult.Cancel };
                var ok = new Button { Name = "ok", Text = "OK" };
                buttons.Controls.AddRange(new Control[] { cancel, ok });
                layout.Controls.AddRange(new Control[] { profilesOption, profilesList, machineTranslationOption, engines, accountLink, buttons });
                form.Controls.Add(layout);
                form.AcceptButton = ok;
                form.CancelButton = cancel;

                // Radio buttons in the same parent panel form a group, so checking one unchecks
                // the other and these handlers switch which control is enabled.
                profilesOption.CheckedChanged += (sender, e) => profilesList.Enabled = profilesOption.Checked;
                machineTranslationOption.CheckedChanged += (sender, e) => engines.Enabled = machineTranslationOption.Checked;
                // Called after the handlers are attached, but it also sets Enabled directly, so
                // the controls are right even when Checked does not change and no event fires.
                ShowCurrentSettings(profilesOption, profilesList, machineTranslationOption, engines, engineBoxes);
                ok.Click += (sender, e) =>
                {
                    // The checked option decides the kind of settings; with the profile option
                    // checked and nothing selected, SelectedItem is null and CreateProfileSettings
                    // reports it.
                    var settings = machineTranslationOption.Checked
                        ? CreateMachineTranslationSettings(engineBoxes)
                        : CreateProfileSettings(profilesList.SelectedItem as TranslationEngineLiteResponseModel);
                    // Null means the input was rejected and an error was shown; the dialog stays
                    // open and Settings keeps its previous value.
                    if (settings != null)
                    {
                        Settings = settings;
                        form.DialogResult = DialogResult.OK;
                    }
                };

                // True only when the OK handler set DialogResult.OK; the Cancel button, Escape and
                // closing the window return false.
                return form.ShowDialog(owner) == DialogResult.OK;
            }
        }

        /// <summary>
        /// Opens on the resource the settings name: their profile, or the engine chosen for each language pair.
        /// </summary>
        private void ShowCurrentSettings(RadioButton profilesOption, ListBox profilesList, RadioButton machineTranslationOption,
            Control engines, Dictionary<string, ComboBox> engineBoxes)
        {
            // Null settings count as not machine translation, so a new provider opens on the
            // profile option.
            var machineTranslation = Settings?.SelectedResourceType == TranslationResourceType.MachineTranslation;
            machineTranslationOption.Checked = machineTranslation;
            profilesOption.Checked = !machineTranslation;
            profilesList.Enabled = !machineTranslation;
            engines.Enabled = machineTranslation;
            if (Settings == null)
            {
                return;
            }

            // Selection is by id; a profile no longer offered gives null and leaves nothing
            // selected. The cast holds because the list is filled only with profile models.
            profilesList.SelectedItem = profilesList.Items.Cast<TranslationEngineLiteResponseModel>().FirstOrDefault(p => p.Id == Settings.TranslationProfileId);
            foreach (var engineBox in engineBoxes)
            {
                // Pairs without a stored engine keep the placeholder chosen when the box was
                // built.
                if (Settings.LanguagePairEngineMapping.TryGetValue(engineBox.Key, out var engineId))
                {
                    // A stored engine that is no longer offered for the pair falls back to the
                    // placeholder at index 0.
                    engineBox.Value.SelectedItem = engineBox.Value.Items.OfType<MachineTranslationResponseModel>().FirstOrDefault(m => m.Id == engineId) ?? engineBox.Value.Items[0];
                }
            }
        }

        private BestMatchServiceProviderSettings CreateProfileSettings(TranslationEngineLiteResponseModel profile)
        {
            if (profile == null)
            {
                _messageService.ShowError(StringResources.TranslationSelectionEngine_SelectProfile);
                return null;
            }

            // Editing existing profile settings keeps their address, so the provider keeps its
            // identity when only the profile changes; a new provider, or one switching from
            // machine translation, gets an address built from the profile id.
            var uri = Settings != null && Settings.SelectedResourceType == TranslationResourceType.TranslationEngine
                ? Settings.Uri
                : new Uri(NewProfileScheme + "://" + profile.Id);
            return new BestMatchServiceProviderSettings(uri)
            {
                TranslationProfileId = profile.Id,
                TranslationProfileName = profile.Name,
                SelectedResourceType = TranslationResourceType.TranslationEngine
            };
        }

        private BestMatchServiceProviderSettings CreateMachineTranslationSettings(Dictionary<string, ComboBox> engineBoxes)
        {
            // Only rows set to a real engine are kept: with en-US > de-DE set to engine "e1" and
            // en-US > fr-FR left on the placeholder, the map has one entry, from the de-DE key to
            // "e1".
            var chosen = engineBoxes
                .Where(engineBox => engineBox.Value.SelectedItem is MachineTranslationResponseModel)
                .ToDictionary(engineBox => engineBox.Key, engineBox => ((MachineTranslationResponseModel)engineBox.Value.SelectedItem).Id);
            // Every row on the placeholder is rejected with an error, keeping the dialog open.
            if (chosen.Count == 0)
            {
                _messageService.ShowError(StringResources.MachineTranslationEngine_NotSelected);
                return null;
            }

            // Machine translation settings all share one fixed address and carry no profile id or
            // name; the per-pair engine ids are their content.
            var settings = new BestMatchServiceProviderSettings(new Uri(BestMatchServiceTranslationProvider.UriScheme + "://machinetranslation"))
            {
                SelectedResourceType = TranslationResourceType.MachineTranslation
            };
            foreach (var engine in chosen)
            {
                settings.LanguagePairEngineMapping[engine.Key] = engine.Value;
            }

            return settings;
        }

        /// <summary>
        /// The account's translation engines (profiles) for the language pairs, one request for each source language.
        /// </summary>
        private List<TranslationEngineLiteResponseModel> LoadProfiles()
        {
            try
            {
                // Pairs are grouped by source language, one blocking request each: en > de, en >
                // fr and de > en give two requests, ("en", [de, fr]) and ("de", [en]). A null
                // answer counts as empty, and a profile returned by several requests is kept once,
                // as its first copy.
                return _languagePairs.GroupBy(pair => pair.SourceCultureName)
                    .SelectMany(pairs => _translationBFFService.GetLiteTranslationEngines(pairs.Key, pairs.Select(pair => pair.TargetCultureName).ToList()).GetAwaiter().GetResult()
                                         ?? new List<TranslationEngineLiteResponseModel>())
                    .GroupBy(profile => profile.Id)
                    .Select(profile => profile.First())
                    .ToList();
            }
            catch (Exception e)
            {
                // An exception from any request discards the results of all of them, and the
                // dialog opens with no profiles.
                _logger.LogError(e, "The translation engines could not be read");
                _messageService.ShowError(e.Message, StringResources.LanguageCloudCaption);
                return new List<TranslationEngineLiteResponseModel>();
            }
        }

        private List<MachineTranslationResponseModel> LoadMachineTranslations()
        {
            try
            {
                // One request covers all pairs, each converted to the service's own language pair
                // type; with no pairs the service is not called.
                return _languagePairs.Length == 0
                    ? new List<MachineTranslationResponseModel>()
                    : _resourcesServiceClient.GetMachineTranslations(_languagePairs.Select(pair => new Garletor.BestMatchService.Common.Domain.LanguagePair(pair.SourceCultureName, pair.TargetCultureName)).ToList())
                      ?? new List<MachineTranslationResponseModel>();
            }
            catch (Exception e)
            {
                _logger.LogError(e, "The machine translation engines could not be read");
                _messageService.ShowError(e.Message, StringResources.LanguageCloudCaption);
                return new List<MachineTranslationResponseModel>();
            }
        }

        /// <summary>
        /// An engine fits a language pair when it translates from the pair's source into its target.
        /// </summary>
        private static bool Matches(MachineTranslationResponseModel engine, LanguagePair languagePair)
        {
            // The matching languages take precedence over the engine's own; a null or empty
            // matching target list falls back to the single engine target. Example: matching
            // source null, engine source "en-US", engine target "de-DE" matches the pair EN-US >
            // de-de, case ignored.
            var source = engine.MatchingSourceLanguage ?? engine.EngineSourceLanguage;
            var targets = engine.MatchingTargetLanguages?.Count > 0 ? engine.MatchingTargetLanguages : new[] { engine.EngineTargetLanguage };
            return string.Equals(source, languagePair.SourceCultureName, StringComparison.OrdinalIgnoreCase) &&
                   targets.Any(target => string.Equals(target, languagePair.TargetCultureName, StringComparison.OrdinalIgnoreCase));
        }

        private void OpenAccount()
        {
            try
            {
                // Any failure to start the page is logged as a warning and reported, not thrown
                // into the link's click event.
                Process.Start(_cloudUriHelper.GetLocalizedAccountWebpage(_apiContext.SelectedTenantId));
            }
            catch (Exception e)
            {
                _logger.LogWarning(e, "The account's web page could not be opened");
                _messageService.ShowError(StringResources.FailedToOpenWebPage);
            }
        }
    }
}
