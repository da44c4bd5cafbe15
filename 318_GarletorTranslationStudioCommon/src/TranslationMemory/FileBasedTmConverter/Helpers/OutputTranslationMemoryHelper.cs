/*
 * Builds the file name of a converted output translation memory from its setup name, for example
 * "Legal" becomes "Legal.sdltm".
 */
namespace Garletor.TranslationStudio.Common.TranslationMemory.FileBasedTmConverter.Helpers
{ 
  public static class OutputTranslationMemoryHelper
  {
    public static System.String GetOutputTranslationMemoryShortDisplayName(this Garletor.TranslationStudio.Common.TranslationMemory.Upgrade.IOutputTranslationMemory outputTranslationMemory)
    {
      return outputTranslationMemory.Setup.Name + ".sdltm";
    }
  }
}
