using System.Linq;
using Garletor.Core.Bcm.BcmModel;

namespace Garletor.Core.Bcm.Model.Extensions.Operations
{
    /// <summary>
    /// Operations on the tracked changes in markup.
    /// </summary>
    public static class RevisionOperations
    {
        /// <summary>
        /// Takes the tracked changes in the container as accepted: deleted content goes, inserted content stays
        /// without its revision marker, and the text left side by side is joined.
        /// </summary>
        public static void NormalizeRevisions(this MarkupDataContainer container)
        {
            for (var index = 0; index < container.Count; index++)
            {
                var item = container[index];
                if (item is RevisionContainer revision)
                {
                    container.RemoveAt(index);
                    if (revision.RevisionType != RevisionType.Deleted && revision.RevisionType != RevisionType.Delete)
                    {
                        var children = revision.Children.ToList();
                        revision.Clear();
                        for (var offset = 0; offset < children.Count; offset++)
                        {
                            container.Insert(index + offset, children[offset]);
                        }
                    }
                    index--;
                    continue;
                }
                if (item is MarkupDataContainer subContainer)
                {
                    subContainer.NormalizeRevisions();
                }
            }
            MergeText(container);
        }

        private static void MergeText(MarkupDataContainer container)
        {
            for (var index = container.Count - 1; index > 0; index--)
            {
                if (container[index] is TextMarkup text && container[index - 1] is TextMarkup previous)
                {
                    previous.Text += text.Text;
                    container.RemoveAt(index);
                }
            }
        }
    }
}
