/*
 * Opens the translation memory and language resource dialogs and wizards as modal children of the
 * studio's main window. Each wizard method sets a size and icon, adds its pages in the order they
 * appear, builds the wizard around the caller's data object, shows it and reports whether it
 * closed with Ok. The selection dialogs return what the user picked, or null when the dialog
 * closes without OK. Creating a language resource group chains a settings window, a save-file loop
 * that cleans up a doubled extension and an overwrite confirmation. The only state shared by all
 * methods is the studio window that owns every dialog.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Extensions;
using Garletor.Desktop.Platform.ServerConnectionPlugin;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Wizard;
using Garletor.Platform.UI;
using Garletor.TranslationStudio.Api.TranslationMemoryManager;
using Garletor.TranslationStudio.Common;
using Garletor.TranslationStudio.Common.TranslationMemory;
using Garletor.TranslationStudio.TranslationMemoryManager;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.TranslationStudio.TranslationMemoryManager.LanguageResources.Views;
using Garletor.TranslationStudio.TranslationMemoryManager.TranslationMemoryWizard;
using Garletor.TranslationStudio.TranslationMemoryManager.ServerBasedTranslationMemoryWizard;
using Garletor.TranslationStudio.TranslationMemoryManager.OpenTranslationMemoryWizard.ServerBased;

namespace Garletor.TranslationStudio.TranslationMemoryManager.Controls
{
    public class TMManagementServiceDialogLauncher: ITMManagementServiceDialogLauncher
    {
        /// <summary>
        /// Owner for every dialog this class opens; its NativeWindow is what each ShowDialog call
        /// and the interop owner handle use.
        /// </summary>
        private readonly IStudioWindow _studioWindow;

        /// <summary>
        /// The window is stored without a null check, so it must be supplied before any Show method
        /// runs, since each one reads NativeWindow.
        /// </summary>
        public TMManagementServiceDialogLauncher(IStudioWindow studioWindow)
        {
            _studioWindow = studioWindow;
        }

        /// <summary>
        /// One-page wizard with a minimum size equal to its initial size, so it cannot be shrunk
        /// below 900 by 650. Returns true only for WizardDialogResult.Ok; any other result gives
        /// false.
        /// </summary>
        public bool ShowOpenServerBasedTranslationMemory(OpenServerBasedTmWizardData data)
        {
            var wizardSettings = new WizardSettings
            {
                Width = 900,
                Height = 650,
                MinWidth = 900,
                MinHeight = 650,
                WizardIcon = Garletor.TranslationStudio.Common.ImageResources.ServerBasedTranslationMemory.ToImageSource()
            };

            var wizardBuilder = new WizardBuilder<OpenServerBasedTmWizardData>();

            // Uses the plain screen, not the progress-header screen that the create wizards use.
            // On this page the last page-reference argument repeats the page id, while the other
            // wizards pass a separate string there.
            wizardBuilder.BuildWizardScreen(wizardSettings)
                .AddPage(new WizardPageReference<OpenServerBasedTmWizardData, SelectTmWizardPage>(
                    "OpenServerBasedTmWizard_SelectTmPage",
                    StringResources.OpenServerBasedTmWizard_SelectTmPage_Name,
                    StringResources.OpenServerBasedTmWizard_SelectTmPage_Description,
                    Garletor.TranslationStudio.Common.ImageResources.ServerBasedTranslationMemory,
                    "OpenServerBasedTmWizard_SelectTmPage"));

            // The using block disposes the wizard once ShowDialog returns, even if it throws; the
            // result is compared before disposal.
            using (var wizard =
                wizardBuilder.BuildWizard("OpenServerBasedTmWizard", StringResources.OpenServerBasedTmWizard_Title, data,
                    Garletor.TranslationStudio.Common.ImageResources.ServerBasedTranslationMemory))
            {
                return wizard.ShowDialog(_studioWindow.NativeWindow) == WizardDialogResult.Ok;
            }
        }
        /// <summary>
        /// Shows the create translation memory.
        /// </summary>
        /// <param name="data">The data.</param>
        /// <returns></returns>
        public bool ShowCreateTranslationMemory(FileBasedTranslationMemoryWizardData data)
        {
            // MinWidth 650 is below the 900 width, so unlike the open wizard this one can be
            // narrowed by 250 pixels.
            var wizardSettings = new WizardSettings
            {
                Width = 900,
                Height = 650,
                MinWidth = 650,
                MinHeight = 650,
                WizardIcon = ImageResources.CreateTranslationMemoryWizard.ToImageSource()
            };

            var wizardBuilder = new WizardBuilder<FileBasedTranslationMemoryWizardData>();

            // Pages run in AddPage order, General, Fields, Language Resources, then Creating,
            // which is last.
            wizardBuilder.BuildWizardScreenWithProgressHeader(wizardSettings, false)
                .AddPage(new WizardPageReference<FileBasedTranslationMemoryWizardData, TranslationMemoryWizard.GeneralFileBased.GeneralWizardPage>(
                    "TranslationMemoryWizard_GeneralPage",
                    StringResources.TranslationMemoryWizard_GeneralPage_Name,
                    StringResources.TranslationMemoryWizard_GeneralPage_Description,
                    ImageResources.CreateTranslationMemoryWizard,
                    "New_Translation_Memory_Wizard_General"))
                .AddPage(new WizardPageReference<FileBasedTranslationMemoryWizardData, TranslationMemoryWizard.FieldsWizardPage>(
                    "TranslationMemoryWizard_FieldsPage",
                    StringResources.TranslationMemoryWizard_FieldsPage_Name,
                    StringResources.TranslationMemoryWizard_FieldsPage_Description,
                    ImageResources.CreateTranslationMemoryWizard,
                    "New_Translation_Memory_Wizard_Fields_and_Settings"))
                .AddPage(new WizardPageReference<FileBasedTranslationMemoryWizardData, TranslationMemoryWizard.LanguageResourceWizardPage>(
                    "TranslationMemoryWizard_LanguageResourcesPage",
                    StringResources.TranslationMemoryWizard_LanguageResourcePage_Name,
                    StringResources.TranslationMemoryWizard_LanguageResourcePage_Description,
                    ImageResources.CreateTranslationMemoryWizard,
                    "New_Translation_Memory_Wizard_Language_Resources"))
                .AddPage(new WizardPageReference<FileBasedTranslationMemoryWizardData, TranslationMemoryWizard.CreatingWizardPage>(
                    "TranslationMemoryWizard_CreatingPage",
                    StringResources.TranslationMemoryWizard_CreatingPage_Name,
                    StringResources.TranslationMemoryWizard_CreatingPage_Description,
                    ImageResources.CreateTranslationMemoryWizard,
                    "New_Translation_Memory_Wizard_Creating"));

            // Disposed after the dialog closes; true only when it closes with Ok.
            using (var wizard = wizardBuilder.BuildWizard("TranslationMemoryWizard",
                StringResources.TranslationMemoryWizard_Title, data, ImageResources.CreateTranslationMemoryWizard))
            {
                return wizard.ShowDialog(_studioWindow.NativeWindow) == WizardDialogResult.Ok;
            }
        }

        /// <summary>
        /// Shows the create server based translation memory.
        /// </summary>
        /// <param name="data">The data.</param>
        /// <returns></returns>
        public bool ShowCreateServerBasedTranslationMemory(ServerBasedTranslationMemoryWizardData data)
        {
            // Same 900 by 650 size and 650 by 650 minimum as the file-based create wizard, with
            // the server-based icon.
            var wizardSettings = new WizardSettings
            {
                Width = 900,
                Height = 650,
                MinWidth = 650,
                MinHeight = 650,
                WizardIcon = ImageResources.NewServerBasedTranslationMemory.ToImageSource()
            };

            var wizardBuilder = new WizardBuilder<ServerBasedTranslationMemoryWizardData>();

            // Five pages in AddPage order. The language directions page sits between General and
            // Fields and has no counterpart in the file-based wizard.
            wizardBuilder.BuildWizardScreenWithProgressHeader(wizardSettings, false)
                .AddPage(
                    new WizardPageReference<ServerBasedTranslationMemoryWizardData, ServerBasedTranslationMemoryWizard.GeneralWizardPage>(
                        "ServerBasedTranslationMemoryWizard_GeneralPage",
                        StringResources.ServerBasedTranslationMemoryWizard_GeneralPage_Name,
                        StringResources.ServerBasedTranslationMemoryWizard_GeneralPage_Description,
                        ImageResources.NewServerBasedTranslationMemory,
                        "NewServerBasedTranslationMemoryWizard_General"))
                .AddPage(new WizardPageReference<ServerBasedTranslationMemoryWizardData,
                    LanguageDirectionsWizardPage>(
                    "ServerBasedTranslationMemoryWizard_LanguageDirectionsPage",
                    StringResources.ServerBasedTranslationMemoryWizard_LanguageDirectionsPage_Name,
                    StringResources.ServerBasedTranslationMemoryWizard_LanguageDirectionsPage_Description,
                    ImageResources.NewServerBasedTranslationMemory,
                    "NewServerBasedTranslationMemoryWizard_LanguageDirections"))
                .AddPage(
                    new WizardPageReference<ServerBasedTranslationMemoryWizardData,
                        ServerBasedTranslationMemoryWizard.FieldsWizardPage>(
                        "ServerBasedTranslationMemoryWizard_FieldsPage",
                        StringResources.ServerBasedTranslationMemoryWizard_FieldsPage_Name,
                        StringResources.ServerBasedTranslationMemoryWizard_FieldsPage_Description,
                        ImageResources.NewServerBasedTranslationMemory,
                        "NewServerBasedTranslationMemoryWizard_FieldsandSettings"))
                .AddPage(new WizardPageReference<ServerBasedTranslationMemoryWizardData,
                    ServerBasedTranslationMemoryWizard.LanguageResourceWizardPage>(
                    "ServerBasedTranslationMemoryWizard_LanguageResourcesPage",
                    StringResources.ServerBasedTranslationMemoryWizard_LanguageResourcePage_Name,
                    StringResources.ServerBasedTranslationMemoryWizard_LanguageResourcePage_Description,
                    ImageResources.NewServerBasedTranslationMemory,
                    "NewServerBasedTranslationMemoryWizard_LanguageResources"))
                .AddPage(
                    new WizardPageReference<ServerBasedTranslationMemoryWizardData,
                        ServerBasedTranslationMemoryWizard.CreatingWizardPage>(
                        "ServerBasedTranslationMemoryWizard_CreatingPage",
                        StringResources.ServerBasedTranslationMemoryWizard_CreatingPage_Name,
                        StringResources.ServerBasedTranslationMemoryWizard_CreatingPage_Description,
                        ImageResources.NewServerBasedTranslationMemory,
                        "NewServerBasedTranslationMemoryWizard_Creating"));

            // Returns true only for Ok, and the wizard is disposed on every path out of the block.
            using (var wizard = wizardBuilder.BuildWizard("ServerBasedTranslationMemoryWizard",
                StringResources.ServerBasedTranslationMemoryWizard_Title, data,
                ImageResources.NewServerBasedTranslationMemory))
            {
                return wizard.ShowDialog(_studioWindow.NativeWindow) == WizardDialogResult.Ok;
            }
        }

        /// <summary>
        /// languagePairs is passed to the dialog unchanged and may be null, its default. The
        /// selection is read inside the using block, before the dialog is disposed. Cancel or any
        /// result other than OK falls through to null.
        /// </summary>
        public ITranslationMemory ShowSelectServerBasedTranslationMemory(IServerConnectionService serverConnectionService, LanguagePair[] languagePairs = null)
        {
            using (var dialog =
                new SelectServerBasedTranslationMemoryDialog(serverConnectionService, languagePairs))
            {
                if (dialog.ShowDialog(_studioWindow.NativeWindow) == System.Windows.Forms.DialogResult.OK)
                {
                    return dialog.SelectedTranslationMemory;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns null rather than an empty list when the dialog is not confirmed, so callers can
        /// tell a cancel from an empty selection. On OK the selection is cast element by element
        /// into a new list. An element that is not an ITranslationMemory would throw
        /// InvalidCastException.
        /// </summary>
        public List<ITranslationMemory> ShowSelectServerBasedTranslationMemoryList(IServerConnectionService serverConnectionService,
            LanguagePair[] languagePairs = null)
        {
            using (var dialog =
                new SelectServerBasedTranslationMemoryDialog(serverConnectionService, languagePairs))
            {
                if (dialog.ShowDialog(_studioWindow.NativeWindow) == System.Windows.Forms.DialogResult.OK)
                {
                    return dialog.SelectedTranslationMemoryList.Cast<ITranslationMemory>().ToList();
                }
            }
            return null;
        }

        /// <summary>
        /// The memory is assigned before ShowDialog so it is already set when the dialog opens.
        /// Returns the chosen direction on OK, otherwise null.
        /// </summary>
        public ITranslationMemoryLanguageDirection ShowSelectServerBasedTranslationMemoryLanguageDirection(
            ServerBasedTranslationMemory serverBasedTranslationMemory)
        {
            using (var dialog =
                new SelectServerBasedTmLanguageDirectionDialog())
            {
                dialog.TranslationMemory = serverBasedTranslationMemory;
                if (dialog.ShowDialog(_studioWindow.NativeWindow) == System.Windows.Forms.DialogResult.OK)
                {
                    return dialog.SelectedLanguageDirection;
                }
            }
            return null;
        }

        public ILanguageResourcesTemplate ShowCreateLanguageResourceGroup(IMessageService messageService)
        {
            // A WPF window seeded with a new file-based template, which the user edits and which
            // is returned later if every step succeeds.
            var lrSettingsDialog = new LanguageResourceSettingsWindow
            {
                LanguageResourceTemplate = new FileBasedLanguageResourcesTemplate()
            };

            // A WPF window cannot take a WinForms owner directly, so the interop helper links it
            // to the studio window's native handle.
            var windowInteropHelper = new WindowInteropHelper(lrSettingsDialog);

            // The owner must be set before ShowDialog for the window to stay modal above the
            // studio window.
            windowInteropHelper.Owner = _studioWindow.NativeWindow.Handle;

            // cancel if user cancelled out
            var showDialog = lrSettingsDialog.ShowDialog();
            // WPF ShowDialog returns a nullable bool; both false and null count as cancelled and
            // lead to null.
            if (showDialog == true)
            {
                var lrgTemplate = lrSettingsDialog.LanguageResourceTemplate;

                string filePath;

                // Asks for a path until it is accepted. A name that does not end in the extension
                // twice leaves at once, relying on the dialog's own OverwritePrompt. A doubled
                // name is cut to one extension. If that file exists the user is warned, and Ok
                // accepts it while Cancel reopens the save dialog. For example, with an extension
                // of .ext, "a.ext.ext" becomes "a.ext".
                do
                {
                    // get save filename path
                    using (var saveFileDialog = new System.Windows.Forms.SaveFileDialog())
                    {
                        saveFileDialog.Filter = CommonPaths.LanguageResourceGroupFileFilter;
                        saveFileDialog.Title = StringResources.LanguageResourceGroupDialogTitle;
                        saveFileDialog.InitialDirectory = CommonPaths.DefaultLanguageResourceGroupLocation;
                        saveFileDialog.CheckFileExists = false;
                        saveFileDialog.AddExtension = true;
                        saveFileDialog.DefaultExt = CommonPaths.LanguageResourceGroupFileExtension;
                        saveFileDialog.OverwritePrompt = true;
                        saveFileDialog.SupportMultiDottedExtensions = true;

                        // Cancelling the save dialog drops the whole operation, even though the
                        // settings window was accepted.
                        if (saveFileDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                        {
                            return null;
                        }

                        filePath = saveFileDialog.FileName;
                    }

                    // Guards against an empty name coming back from a confirmed dialog.
                    if (string.IsNullOrEmpty(filePath))
                    {
                        return null;
                    }

                    // The extension concatenated with itself, used to spot a name that ends in it
                    // twice.
                    var doubleExtension = CommonPaths.LanguageResourceGroupFileExtension +
                                          CommonPaths.LanguageResourceGroupFileExtension;
                    if (!filePath.EndsWith(doubleExtension))
                    {
                        break;
                    }

                    // Removes exactly one extension's length from the end, keeping a single
                    // extension.
                    filePath = filePath.Substring(0, filePath.Length - CommonPaths.LanguageResourceGroupFileExtension.Length);
                } while (File.Exists(filePath) && messageService.ShowOkCancelWarning(
                                                   string.Format(StringResources.CreateTemplateDialog_Question_Overwrite,
                                                       filePath)) != Garletor.Platform.Interfaces.UI.Buttons.Ok);

                // The template's Name holds the full chosen file path, not a bare display name.
                lrgTemplate.Name = filePath;
                return lrgTemplate;
            }
            return null;
        }

        public string[] ShowOpenLanguageResourceGroups()
        {
            // Delegates to CommonPaths with the studio window as owner and returns its array
            // unchanged.
            return CommonPaths.OpenLanguageResourceGroups(_studioWindow.NativeWindow);
        }

        public void ShowLanguageResourceTemplatePropertiesDialog(
            ILanguageResourceGroupTemplateManagementObject lrgTemplateManagementObject)
        {
            // The management object shows its own properties dialog; this method only supplies the
            // owner window.
            lrgTemplateManagementObject.ShowPropertiesDialog(_studioWindow.NativeWindow);
        }
    }
}
