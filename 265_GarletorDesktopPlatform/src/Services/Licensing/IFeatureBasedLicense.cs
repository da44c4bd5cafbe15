/*
 * Licence queried by feature name, with optional limits on target languages and translation units.
 */
namespace Garletor.Desktop.Platform.Services.Licensing
{
    public interface IFeatureBasedLicense
    {
        bool IsFeatureActive(string feature);
        int? MaxTargetLanguages { get; }
        int? MaxTranslationUnits { get; }
    }
}
