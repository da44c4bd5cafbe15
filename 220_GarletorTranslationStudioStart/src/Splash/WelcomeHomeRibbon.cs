/*
 * Fills the start screen's Home ribbon tab through FillCommandBars, its only public method. It
 * first adds the project settings action to a configuration group that already exists on the tab.
 * It then creates new groups and appends them in a fixed order. Each group holds actions named by
 * string ids, and the translation memory group also holds an alignment drop-down menu. The last
 * group is added only when the TellMeToolEnabled app setting reads as true. Any error while
 * reading that setting is logged as a warning instead of stopping the ribbon build.
 */
using System;
using System.Configuration;
using Garletor.Desktop.Logger;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;

namespace Garletor.TranslationStudio.Start.Splash
{
    internal class WelcomeHomeRibbon
    {
        private readonly ILog _log;

        public WelcomeHomeRibbon(ILog log)
        {
            // The log is kept because CreateTellMeDataGroup uses it to report configuration
            // errors.
            Validation.NotNull(log, "log");
            _log = log;
        }

        public void FillCommandBars(IStudioWindow window, ICommandBarMenuFactory commandBarMenuFactory, IRibbonTab homeRibbonTab)
        {
            // Each Create method ends with homeRibbonTab.Add, so the order of these calls is the
            // left-to-right order of the new groups. The exception is the configuration step,
            // which adds no group.
            CreateConfigurationRibbonTab(homeRibbonTab);
            CreateTranslationMemoriesGroup(window, commandBarMenuFactory, homeRibbonTab);
            CreateRetrofitGroup(homeRibbonTab);
            CreateTerminologyManagementGroup(homeRibbonTab);
            CreatePasoloGroup(homeRibbonTab);
            CreateShortcutsGroup(homeRibbonTab);
            CreateUsefulTipsCollectionGroup(homeRibbonTab);
            CreateTellMeDataGroup(homeRibbonTab);
        }

        private void CreateConfigurationRibbonTab(IRibbonTab homeRibbonTab)
        {
            // The group is looked up, not created, so it is never added to the tab a second time.
            // The path must name a group already present.
            var group = homeRibbonTab.FindRibbonGroupByPath("configurationRibbonGroup");
            group.Add("ProjectSettingsAction");
        }

        private void CreateTranslationMemoriesGroup(IStudioWindow window, ICommandBarMenuFactory commandBarMenuFactory, IRibbonTab homeRibbonTab)
        {
            // Only this group has a localized caption. The groups below pass a single space.
            var group = homeRibbonTab.CreateRibbonGroup("TranslationMemoryRibbonGroup", StringResources.TranslationMemoryRibbonGroup_Name);
            // The menu is added first, so it sits ahead of the auto-suggest dictionary action.
            group.Add(CreateAlignmentMenu(window, commandBarMenuFactory));
            group.Add(group.CreateCommandBarAction("GenerateAutoSuggestDictionaryAction"));
            homeRibbonTab.Add(group);
        }

        private IMenu CreateAlignmentMenu(IStudioWindow window, ICommandBarMenuFactory commandBarMenuFactory)
        {
            // Three alignment actions are bundled behind one large button. LicenseFeature links
            // the menu to the "AllowAlignment" feature.
            var menuProperties = new CommandBarMenuProperties
            {
                Id = "WelcomeView_AlignmentMenu_Id",
                LicenseFeature = "AllowAlignment",
                Text = StringResources.AlignTranslatedDocumentsMenu_Name,
                TooTip = StringResources.AlignTranslatedDocumentsMenu_Description,
                Icon = ImageResources.AlignTranslatedDocumentsAction,
                Size = ActionSize.Large,
                Actions = new[]
                {
                    "AlignmentEditorView_AlignDocumentsAction",
                    "AlignTranslatedDocumentsAction",
                    "AlignmentEditorView_OpenAlignmentAction"
                }
            };

            return commandBarMenuFactory.CreateCommandBarMenu(window, menuProperties);
        }

        private void CreateRetrofitGroup(IRibbonTab homeRibbonTab)
        {
            // The single-space caption matches the other one-action groups below.
            var group = homeRibbonTab.CreateRibbonGroup("RetrofitGroup", " ");
            group.Add(group.CreateCommandBarAction("AlignmentEditorView_OpenRetrofitAction"));
            homeRibbonTab.Add(group);
        }

        private void CreateTerminologyManagementGroup(IRibbonTab homeRibbonTab)
        {
            var group = homeRibbonTab.CreateRibbonGroup("TerminologyManagementRibbonGroup", " ");
            group.Add(group.CreateCommandBarAction("LaunchMultiTermAction"));
            homeRibbonTab.Add(group);
        }

        private void CreatePasoloGroup(IRibbonTab homeRibbonTab)
        {
            var group = homeRibbonTab.CreateRibbonGroup("PasoloRibbonGroup", " ");
            group.Add(group.CreateCommandBarAction("LaunchPassoloAction"));
            homeRibbonTab.Add(group);
        }

        private void CreateShortcutsGroup(IRibbonTab homeRibbonTab)
        {
            var group = homeRibbonTab.CreateRibbonGroup("ShortcutsRibbonGroup", " ");
            group.Add(group.CreateCommandBarAction("ShowShortCutsSystemAction"));
            homeRibbonTab.Add(group);
        }

        private void CreateUsefulTipsCollectionGroup(IRibbonTab homeRibbonTab)
        {
            // The group id reuses the action's id string.
            var group = homeRibbonTab.CreateRibbonGroup("UsefulTipsCollectionAction", " ");
            group.Add(group.CreateCommandBarAction("UsefulTipsCollectionAction"));
            homeRibbonTab.Add(group);
        }

        private void CreateTellMeDataGroup(IRibbonTab homeRibbonTab)
        {
            try
            {
                // A missing key gives null, and an empty value is treated the same way: the group
                // is not shown.
                var isTellMeToolEnabled = ConfigurationManager.AppSettings["TellMeToolEnabled"];
                if (!string.IsNullOrEmpty(isTellMeToolEnabled))
                {
                    // Convert.ToBoolean accepts only true or false text. For example, "True"
                    // yields true, while "1" or "yes" throws a FormatException that is handled by
                    // the catch below.
                    var isTellMeTool = Convert.ToBoolean(isTellMeToolEnabled.ToLowerInvariant());
                    if (isTellMeTool)
                    {
                        var groupTellMe = homeRibbonTab.CreateRibbonGroup("TellMeDataDiscoveryRibbonGroup", " ");
                        // The action is found by this id, spaces included.
                        groupTellMe.Add(groupTellMe.CreateCommandBarAction("TellMe Data Discovery"));
                        homeRibbonTab.Add(groupTellMe);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure here is logged and swallowed, so the rest of the Home tab still
                // appears and only the TellMe group is absent.
                _log.Warn("Error on getting TellMeTool setting from config file!", ex);
            }
        }
    }
}
