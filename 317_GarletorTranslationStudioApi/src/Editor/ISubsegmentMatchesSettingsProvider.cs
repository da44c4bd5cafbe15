/*
 * Exposes the subsegment matches window settings through one read-only property.
 */
namespace Garletor.TranslationStudio.Api.Editor
{
    public interface ISubsegmentMatchesSettingsProvider
    {
        ISubsegmentMatchesWindowSettings Settings { get; }
    }
}
