/*
 * Fills the home ribbon tab of the start view with groups and commands. It first adds an action to
 * the existing configuration group, then creates new groups. These are translation memories (an
 * alignment menu and an auto-suggest dictionary action), retrofit, terminology management,
 * PasoloRibbonGroup and shortcuts. A TellMe data discovery group is added only when the
 * application setting enables it. Every command is referred to by a string action id.
 */
using Microsoft.Extensions.Logging;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.InternalUI;
using Garletor.Platform.Interfaces.CommandBars;
using System;

namespace Garletor.TranslationStudio.UI.Start.Splash
{
    internal class WelcomeHomeRibbon : IWelcomeHomeCommandBarBuilder
    {
        private readonly ILogger _log;
        private readonly IInternalUIFactory _internalUIFactory;
        private readonly IStudioWindow _studioWindow;
        public WelcomeHomeRibbon(ILogger<WelcomeHomeRibbon> log, IInternalUIFactory internalUIFactory, IStudioWindow studioWindow)
        {
            _log = log;
            _internalUIFactory = internalUIFactory;
            _studioWindow = studioWindow;
        }

        /// <summary>
        /// Groups are added to the tab in the order of these calls.
        /// </summary>
        public void FillCommandBars(IRibbonTab homeRibbonTab)
        {
            CreateConfigurationRibbonTab(homeRibbonTab);
            CreateTranslationMemoriesGroup(_studioWindow, homeRibbonTab);
            CreateRetrofitGroup(homeRibbonTab, _studioWindow);
            CreateTerminologyManagementGroup(homeRibbonTab, _studioWindow);
            CreatePasoloGroup(homeRibbonTab, _studioWindow);
            CreateShortcutsGroup(homeRibbonTab, _studioWindow);
            CreateTellMeDataGroup(homeRibbonTab, _studioWindow);
        }

        private void CreateConfigurationRibbonTab(IRibbonTab homeRibbonTab)
        {
            // Uses an existing group found by path rather than creating one, and adds only the
            // ProjectSettingsAction id to it.
            var configurationGroup = homeRibbonTab.FindRibbonGroupByPath("configurationRibbonGroup");
            configurationGroup.Add("ProjectSettingsAction");
        }

        private void CreateTranslationMemoriesGroup(IStudioWindow window, IRibbonTab homeRibbonTab)
        {
            var translationMemoriesGroup = _internalUIFactory.CreateRibbonGroup(window, "TranslationMemoryRibbonGroup", StringResources.TranslationMemoryRibbonGroup_Name);
            homeRibbonTab.Add(translationMemoriesGroup);

            // The alignment menu is a large item gated by the AllowAlignment license feature. It
            // gathers three alignment actions under one menu.
            var alignMenuProperties = new CommandBarMenuProperties()
            {
                Id = "WelcomeView_AlignmentMenu_Id",
                LicenseFeature = "AllowAlignment",
                Text = StringResources.AlignTranslatedDocumentsMenu_Name,
                TooTip = StringResources.AlignTranslatedDocumentsMenu_Description,
                Icon = ImageResources.AlignTranslatedDocumentsAction,
                 Size = ActionSize.large,
                  Actions = new[]
                                            {
                                                "AlignmentEditorView_AlignDocumentsAction",
                                                "AlignTranslatedDocumentsAction",
                                                "AlignmentEditorView_OpenAlignmentAction" }
            };

            var alignmentMenu = _internalUIFactory.CreateCommandBarMenu(window, alignMenuProperties);
            translationMemoriesGroup.Add(alignmentMenu);

            // The action is created through the group itself and then added to it, after the
            // alignment menu.
            translationMemoriesGroup.Add(translationMemoriesGroup.CreateCommandBarAction("GenerateAutoSuggestDictionaryAction"));
        }

        private void CreateRetrofitGroup(IRibbonTab homeRibbonTab, IStudioWindow studioWindow)
        {
            // A single space is passed as the caption, unlike the translation memories group,
            // which gets a localized name. The groups below do the same.
            var retrofitGroup = _internalUIFactory.CreateRibbonGroup(studioWindow, "RetrofitGroup", " ");
            homeRibbonTab.Add(retrofitGroup);

            retrofitGroup.Add(retrofitGroup.CreateCommandBarAction("AlignmentEditorView_OpenRetrofitAction"));
        }

        private void CreateTerminologyManagementGroup(IRibbonTab homeRibbonTab, IStudioWindow studioWindow)
        {
            // Despite the variable name, this is the terminology management group, and it holds
            // only LaunchMultiTermAction.
            var translationMemoriesGroup = _internalUIFactory.CreateRibbonGroup(studioWindow, "TerminologyManagementRibbonGroup", " ");
            homeRibbonTab.Add(translationMemoriesGroup);

            translationMemoriesGroup.Add((translationMemoriesGroup.CreateCommandBarAction("LaunchMultiTermAction")));
        }

        private void CreatePasoloGroup(IRibbonTab homeRibbonTab, IStudioWindow studioWindow)
        {
            var passoloGroup = _internalUIFactory.CreateRibbonGroup(studioWindow, "PasoloRibbonGroup", " ");
            homeRibbonTab.Add(passoloGroup);

            passoloGroup.Add((passoloGroup.CreateCommandBarAction("LaunchPassoloAction")));
        }

        private void CreateShortcutsGroup(IRibbonTab homeRibbonTab, IStudioWindow studioWindow)
        {
            var shortcutsGroup = _internalUIFactory.CreateRibbonGroup(studioWindow, "ShortcutsRibbonGroup", " ");
            homeRibbonTab.Add(shortcutsGroup);

            shortcutsGroup.Add((shortcutsGroup.CreateCommandBarAction("ShowShortCutsSystemAction")));
        }
        private void CreateTellMeDataGroup(IRibbonTab homeRibbonTab, IStudioWindow studioWindow)
        {
            
            // Any exception while reading or parsing the setting is logged and swallowed, so the
            // groups added before this one stay on the tab.
            try
            {
                var tellMeToolEnabled = System.Configuration.ConfigurationManager.AppSettings["TellMeToolEnabled"];
                // A missing or empty TellMeToolEnabled setting leaves the group out.
                if (!string.IsNullOrEmpty(tellMeToolEnabled))
                {
                    // Convert.ToBoolean accepts only "true" or "false", ignoring case and
                    // surrounding whitespace. A value such as "yes" throws FormatException and
                    // lands in the catch below.
                    var tellMeToolEnabledBoolean = Convert.ToBoolean(tellMeToolEnabled.ToLowerInvariant());
                    if (tellMeToolEnabledBoolean)
                    {
                        var TellMeDataDiscoveryShortcutsGroup = _internalUIFactory.CreateRibbonGroup(studioWindow, "TellMeDataDiscoveryRibbonGroup", " ");
                        homeRibbonTab.Add(TellMeDataDiscoveryShortcutsGroup);
                        TellMeDataDiscoveryShortcutsGroup.Add((TellMeDataDiscoveryShortcutsGroup.CreateCommandBarAction("TellMe Data Discovery")));
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception object is passed along, so the log keeps the cause while the
                // ribbon still appears without this group.
                _log.LogError(ex, "Error on getting TellMeTool setting from config file!");
            }
        }
    }
}
