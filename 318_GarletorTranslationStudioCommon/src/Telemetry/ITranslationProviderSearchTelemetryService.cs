/*
 * Declares telemetry for translation-provider searches. Concordance and interactive searches are
 * recorded with the segment and the document descriptor, plus the search cascade or the returned
 * results. A lookup TrackingEvent can also be built for a single cascade entry.
 */
using Garletor.LanguagePlatform.Core;
using Garletor.Platform.Interfaces.Telemetry;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Implementation;
using Garletor.ProjectApi.Translation.Api;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Common.Telemetry
{
    public interface ITranslationProviderSearchTelemetryService
    {
        void RecordConcordanceSearchTelemetry(Segment segment, ProjectCascade searchCascade, ITranslatableDocumentDescriptor descriptor);
        void RecordInteractiveSearchTelemetry(Segment segment, ITranslationResults translationResults, ITranslatableDocumentDescriptor descriptor);
        TrackingEvent GetTranslationLookupEvent(IProjectCascadeEntry cascadeEntry);
    }
}
