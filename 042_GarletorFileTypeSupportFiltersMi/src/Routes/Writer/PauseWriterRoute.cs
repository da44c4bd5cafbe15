using System;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Writer
{
    /// <summary>
    /// Stops reading the part after the last entity of the paragraph unit being written, so the
    /// next unit is taken before reading goes on.
    /// </summary>
    internal class PauseWriterRoute : IRoute<Entity>
    {
        private readonly ReplaceTargetContentService _replaceTargetContentService;
        private readonly Func<DocumentParser> _documentParser;

        public PauseWriterRoute(ReplaceTargetContentService replaceTargetContentService, Func<DocumentParser> documentParser)
        {
            _replaceTargetContentService = replaceTargetContentService;
            _documentParser = documentParser;
        }

        public bool CanHandle(Entity entity)
        {
            return _replaceTargetContentService.IsEndOfReplacedContent(entity);
        }

        public void Handle(Entity entity)
        {
            _documentParser().Pause();
        }
    }
}
