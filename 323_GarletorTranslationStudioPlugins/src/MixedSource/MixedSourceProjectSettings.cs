/*
 * Declares a single constant string key for mixed-source project settings.
 */
namespace Garletor.TranslationStudio.Plugins.AnyTM.MixedSource
{
   internal class MixedSourceProjectSettings
   {
      public const string SettingsKey = "Plugin.AnyTM.SourceLanguages";
   }
}
