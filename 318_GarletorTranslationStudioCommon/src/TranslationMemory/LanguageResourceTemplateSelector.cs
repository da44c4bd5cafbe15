using System;

using Garletor.Desktop.Platform.Services;

using Garletor.LanguagePlatform.TranslationMemoryApi;

using Garletor.TranslationStudio.Api.TranslationMemoryManager;

using IWin32Window = System.Windows.Forms.IWin32Window;

namespace Garletor.TranslationStudio.Common.TranslationMemory
{
  /// <summary>
  /// Language resource template selector
  /// </summary>
  public class LanguageResourceTemplateSelector : ILanguageResourceTemplateSelector
  {
    private readonly IWin32Window _window;

    /// <summary>
    /// Initializes a new instance of the <see cref="LanguageResourceTemplateSelector"/> class.
    /// </summary>
    /// <param name="window">The window.</param>
    public LanguageResourceTemplateSelector(IWin32Window window)
    {
      _window = window;
    }

    public string FilePath { get; set; }

    /// <summary>   
    /// Method for getting the selected TM template.
    /// </summary>   
    protected virtual void GetFilePath(IWin32Window window)
    {
      FilePath = CommonPaths.OpenLanguageResourceGroup(_window); 
    }

    /// <summary>   
    /// Returns an instance of the TM Template selected.
    /// </summary>   
    public ILanguageResourcesTemplate SelectTemplate(ITranslationMemoryManagementService service,
                                                     IMessageService messageService)
    {
      GetFilePath(_window);

      // A null path returns null without opening a group.
      if (FilePath != null)
      {
        ILanguageResourceGroupTemplateManagementObject lrTemplateMngObject = service.OpenLanguageResourceGroup(FilePath);

        try
        {
          // Reading the description checks that the opened file is a valid template; if it throws,
          // an error message is shown and null is returned.
          string des = lrTemplateMngObject?.LanguageResourcesTemplate.Description;
        }
        catch (Exception)
        {
          messageService.ShowError(StringResources.OpenLanguageResourceGroup_InvalidFile);
          return null;
        }

        // May be null when the service returned no group object.
        return lrTemplateMngObject?.LanguageResourcesTemplate;
      }

      return null;
    }
  }
}
