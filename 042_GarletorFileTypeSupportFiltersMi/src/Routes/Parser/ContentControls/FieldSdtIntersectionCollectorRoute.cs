/*
 * Collects the entities where a complex field overlaps a content control, queueing them in
 * CollectedTagsForIntersection on the complex-field parser context. It sees every entity.
 * Collection starts at a w:sdtContent end tag seen while ComplexFieldCompleteConfiguration is the
 * current dispatch. From then on, with IsFieldCollectionInProgress set, each later entity is
 * queued in arrival order.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context.Field;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration.Field;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.ContentControls
{
    internal class FieldSdtIntersectionCollectorRoute : IRoute<Entity>
    {
        private readonly ComplexFieldParserContext _context;
        private readonly ActiveDispatchRoutesService _activeDispatch;

        public FieldSdtIntersectionCollectorRoute(ComplexFieldParserContext context, ActiveDispatchRoutesService activeDispatch)
        {
            _context = context;
            _activeDispatch = activeDispatch;
        }

        public bool CanHandle(Entity entity)
        {
            return true;
        }

        public void Handle(Entity entity)
        {
            // Before collection starts, the latest paragraph end is held back and only queued if a
            // content control boundary follows, keeping the paragraph closed before that boundary.
            if (entity.Name == "w:p" && entity.IsEndTag() && !_context.IsFieldCollectionInProgress)
            {
                _context.ParagraphEnd = entity;
            }

            if (entity.Name == "w:sdt" || (entity.Name == "w:sdtContent" && entity.IsEndTag()))
            {
                // Outside the complete-field dispatch, content-control boundaries are skipped
                // entirely, and are not queued even during collection.
                if (!_activeDispatch.IsCurrentDispatchTypeOf(typeof(ComplexFieldCompleteConfiguration)))
                {
                    return;
                }

                // A w:sdt tag cannot start collection; only a w:sdtContent end tag can. Once
                // collection is running, w:sdt tags are queued like any boundary.
                if (!_context.IsFieldCollectionInProgress && entity.Name == "w:sdt")
                {
                    return;
                }

                // The held paragraph end is queued ahead of the boundary so the queue stays in
                // document order. Clearing it keeps it from being queued a second time.
                if (_context.ParagraphEnd != null)
                {
                    _context.CollectedTagsForIntersection.Enqueue(_context.ParagraphEnd);
                    _context.ParagraphEnd = null;
                }

                _context.CollectedTagsForIntersection.Enqueue(entity);
                _context.IsFieldCollectionInProgress = true;
                return;
            }

            if (_context.IsFieldCollectionInProgress)
            {
                if (entity.Name == "w:fldChar")
                {
                    // Each w:fldChar overwrites this value, so it holds the position of the last
                    // field character collected so far.
                    _context.PreventCopySourceToTargetPosition = entity.Position;
                }

                _context.CollectedTagsForIntersection.Enqueue(entity);
            }
        }
    }
}
