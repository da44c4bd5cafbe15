using System.Linq;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.MarkupBuilders
{
    internal partial class CommentBuilder
    {
        /// <summary>
        /// The comment marker takes what the target has read so far: the content of its first
        /// segment when it has segments, else the whole target.
        /// </summary>
        private void AddCommentMarker(IParagraph target, ICommentMarker commentMarker)
        {
            var container = target.AllSubItems.OfType<ISegment>().FirstOrDefault() ?? (IAbstractMarkupDataContainer)target;
            container.MoveAllItemsTo(commentMarker);
            container.Add(commentMarker);
        }
    }
}
