/*
 * Gives a short display name for an input translation memory: the file-name part of its URL, or
 * the setup name as a fallback.
 */
namespace Garletor.TranslationStudio.Common.TranslationMemory.FileBasedTmConverter.Helpers
{ 
  public static class InputTranslationMemoryHelper
  {
    public static System.String GetInputTranslationMemoryShortDisplayName(this Garletor.LanguagePlatform.TranslationMemoryApi.Upgrade.IInputTranslationMemory inputTranslationMemory)
    {
      System.String fileName = System.IO.Path.GetFileName(inputTranslationMemory.TranslationMemory.Url);
      // Path.GetFileName returns null only for a null URL, so an empty URL gives an empty name,
      // not the fallback.
      return fileName ?? inputTranslationMemory.Setup.Name;
    }
  }
}
