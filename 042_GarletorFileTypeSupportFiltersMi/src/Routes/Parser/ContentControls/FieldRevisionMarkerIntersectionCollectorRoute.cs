/*
 * Tracks open w:del and w:ins revision elements in two queues on the complex-field parser context.
 * Each start tag is enqueued and each end tag of the same kind dequeues one entry, so each queue's
 * Count gives how many such revisions are open at the current point.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context.Field;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.ContentControls
{
    internal class FieldRevisionMarkerIntersectionCollectorRoute : IRoute<Entity>
    {
        private readonly ComplexFieldParserContext _context;

        public FieldRevisionMarkerIntersectionCollectorRoute(ComplexFieldParserContext context)
        {
            _context = context;
        }

        public bool CanHandle(Entity entity)
        {
            return entity.Name == "w:del" || entity.Name == "w:ins";
        }

        public void Handle(Entity entity)
        {
            if (entity.IsStartTag() && entity.Name == "w:del")
            {
                _context.CollectedDeletedRevisions.Enqueue(entity);
            }

            else if (entity.Name == "w:del" && _context.CollectedDeletedRevisions.Count > 0 && entity.IsEndTag())
            {
                // Dequeue removes the oldest entry, not the element this end tag closes, so the
                // queue is reliable for counting only. The Count check keeps an unmatched end tag
                // from throwing on an empty queue.
                _context.CollectedDeletedRevisions.Dequeue();
            }


            // This is the same logic as for w:del, written inverted: the else branch runs only for
            // a w:ins start tag.
            if (!entity.IsStartTag() || entity.Name != "w:ins")
            {
                if (entity.Name == "w:ins" && _context.CollectedInsertedRevisions.Count > 0 && entity.IsEndTag())
                {
                    _context.CollectedInsertedRevisions.Dequeue();
                }
            }
            else
            {
                _context.CollectedInsertedRevisions.Enqueue(entity);
            }
        }
    }
}
