using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.Illustrations
{
    /// <summary>
    /// Writes an illustration whose placeholder names where it lies in the part (its "StartsAt"
    /// and "EndsAt"): its markup is read there (or taken from the buffer it was collected in) and
    /// written through the writer routes, which put in the translations of its texts.
    /// </summary>
    internal class IllustrationPlaceholderProcessor
    {
        private readonly IllustrationWriterContext _illustrationWriterContext;
        private readonly IllustrationEntitiesPublishingService _illustrationEntitiesPublishingService;

        public IllustrationPlaceholderProcessor(IllustrationWriterContext illustrationWriterContext,
            IllustrationEntitiesPublishingService illustrationEntitiesPublishingService)
        {
            _illustrationWriterContext = illustrationWriterContext;
            _illustrationEntitiesPublishingService = illustrationEntitiesPublishingService;
        }

        public virtual void ProcessPlaceholder(IPlaceholderTag illustrationPlaceholder)
        {
            if (!int.TryParse(illustrationPlaceholder.Properties.GetMetaData("StartsAt"), out var startsAt) ||
                !int.TryParse(illustrationPlaceholder.Properties.GetMetaData("EndsAt"), out var endsAt))
            {
                return;
            }

            _illustrationWriterContext.IllustrationStartPosition = startsAt;
            _illustrationWriterContext.IllustrationEndPosition = endsAt;
            _illustrationEntitiesPublishingService.StartPublishingEntities();
        }
    }
}
