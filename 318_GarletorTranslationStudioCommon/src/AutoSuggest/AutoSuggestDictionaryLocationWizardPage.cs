/*
 * Lets the user choose where a new auto-suggest dictionary file is written and checks that choice
 * before storing it in the shared wizard data. OnShow fills an empty path with a default built
 * from the translation memory file name and the two language codes. The Browse command replaces
 * the path with the save dialog's result, and SaveFilePath validates the final path.
 * GetFilePathWizardControl must run before OnShow or SaveFilePath, because both read the view
 * model it creates.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Windows.Forms;
using Garletor.Desktop.Platform.Implementation.SystemIO;
using Garletor.Desktop.Platform.Interfaces.SystemIO;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.UI.Command;

namespace Garletor.TranslationStudio.Common.AutoSuggest
{
  internal class AutoSuggestDictionaryLocationWizardPage : AbstractFilePathWizardPage<IGenerateAutoSuggestDictionaryWizardData>
  {
    /// <summary>
    /// Created in GetFilePathWizardControl. OnShow, SaveFilePath and the Browse command all
    /// dereference it, so it is null until the control has been requested.
    /// </summary>
    private FilePathWizardViewModel _viewModel;
    private readonly IMessageService _messageService;
    private readonly IAutoSuggestDictionaryLocation _dictionaryLocation;
    private readonly IFile _fileWrapper;
    private readonly IDirectory _folderWrapper;

    [ExcludeFromCodeCoverage]
    public AutoSuggestDictionaryLocationWizardPage()
      : this(GlobalServices.MessageService, AutoSuggestDictionaryLocation.Instance, new FileWrapper(), new DirectoryWrapper())
    {
    }

    /// <summary>
    /// Takes the message service, dictionary location and file and folder wrappers from the caller
    /// so they can be substituted; the parameterless constructor passes the global instances.
    /// </summary>
    internal AutoSuggestDictionaryLocationWizardPage(
      IMessageService messageService,
      IAutoSuggestDictionaryLocation dictionaryLocation,
      IFile fileWrapper,
      IDirectory folderWrapper)
    {
      _messageService = messageService;
      _dictionaryLocation = dictionaryLocation;
      _fileWrapper = fileWrapper;
      _folderWrapper = folderWrapper;
    }

    protected override FilePathWizardView GetFilePathWizardControl()
    {
      _viewModel = new FilePathWizardViewModel
      {
        FilePathLabel = StringResources.AutoSuggestDictionaryLocationWizardPage_FilePathLabelText,
        BrowseCommand = new RelayCommand(() =>
        {
          // A null result means no file was chosen, so the current path is left as it is.
          string filePath = _dictionaryLocation.SaveAutoSuggestDictionary(null);
          if (filePath != null)
          {
            _viewModel.Path = filePath;
          }
        })
      };
      return new FilePathWizardView
      {
        DataContext = _viewModel
      };
    }

    protected override bool SaveFilePath(string filePath)
    {
      var validator = new GenerateAutoSuggestDictionaryWizardDataValidator(_folderWrapper);
      // A wrong extension is corrected rather than rejected: the path is rewritten, shown back in
      // the view and reported with a warning, and the checks below then run on the corrected path.
      if (!string.IsNullOrEmpty(filePath) &&
          !validator.IsAutoSuggestDictionaryFileExtensionValid(filePath))
      {
        filePath = validator.MakeAutoSuggestDictionaryFileExtensionValid(filePath);
        _viewModel.Path = filePath;
        Site.Wizard.ShowMessageService.ShowWarning(StringResources.GenerateAutoSuggestDictionaryWizard_AutoSuggestDictionaryFileExtensionInvalid);
      }

      // When shared dictionaries are not allowed, a UNC path (one starting with two backslashes)
      // is refused before the general path check runs.
      if (!Site.Data.CanGenerateSharedAutoSuggestDictionaries && !IsLocal(filePath))
      {
        _messageService.ShowError(StringResources.GenerateAutoSuggestDictionaryWizard_SharedDictionaryError);
        return false;
      }

      if (!validator.IsAutoSuggestDictionaryFilePathValid(filePath, out string message))
      {
        Site.Wizard.ShowMessageService.ShowInformation(message);
        return false;
      }

      // Answering No keeps the user on this page, and the wizard data is only updated once
      // replacing the existing file has been accepted.
      if (_fileWrapper.Exists(filePath))
      {
        var confirmMessage = string.Format(StringResources.GenerateAutoSuggestDictionaryWizard_AutoSuggestDictionaryFilePath_Replace, filePath);
        var result = Site.Wizard.ShowMessageService.ShowMessageBox(StringResources.GenerateAutoSuggestDictionaryWizard_Title, confirmMessage, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
        if (result == DialogResult.No)
        {
          return false;
        }
      }

      Site.Data.AutoSuggestDictionaryFilePath = filePath;
      return true;
    }

    /// <summary>
    /// Only paths beginning with "\\" count as non-local, so a path on a mapped drive letter such
    /// as "Z:\" is treated as local.
    /// </summary>
    private bool IsLocal(string autoSuggestDictionaryPath)
    {
      return !autoSuggestDictionaryPath.StartsWith(@"\\");
    }

    public override void OnShow(bool first, bool back)
    {
      // Only a blank field gets the default, so a path typed or browsed earlier survives moving
      // back and forth between pages.
      if (string.IsNullOrWhiteSpace(_viewModel.Path))
      {
        _viewModel.Path = GenerateAutoSuggestDictionaryFilePath();
      }
    }

    private string GenerateAutoSuggestDictionaryFilePath()
    {
      // Example: for "C:\TMs\Legal.tm.gz", the first call gives "Legal.tm" and the .gz branch
      // strips again to "Legal". With language abbreviations "en" and "de", the result is
      // "Legal_en_de.bpm" in the recent dictionaries folder.
      string tmFilePath = Site.Data.TranslationMemoryFilePath;
      string autoSuggestDictionaryFileName = Path.GetFileNameWithoutExtension(tmFilePath);
      if (tmFilePath.EndsWith(".gz"))
      {
        autoSuggestDictionaryFileName = Path.GetFileNameWithoutExtension(autoSuggestDictionaryFileName);
      }
      string srcLanguage = Site.Data.SourceLanguage.IsoAbbreviation;
      string targetLanguage = Site.Data.TargetLanguage.IsoAbbreviation;
      string pathFormat = string.Format("{0}_{1}_{2}.bpm", autoSuggestDictionaryFileName, srcLanguage, targetLanguage);
      string filePath = Path.Combine(_dictionaryLocation.RecentAutoSuggestDictionariesLocation, pathFormat);
      return filePath;
    }
  }
}
