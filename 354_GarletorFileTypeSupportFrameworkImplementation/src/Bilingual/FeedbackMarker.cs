using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Framework.Bilingual
{
    /// <summary>
    /// Feedback on content (a comment, or content a reviewer added or deleted): a revision marker with feedback properties.
    /// </summary>
    public class FeedbackMarker : RevisionMarker
    {
        public FeedbackMarker(IRevisionProperties properties)
            : base(properties)
        {
        }

        protected override MarkupDataContainer CreateEmptyCopy() => new FeedbackMarker((IRevisionProperties)Properties?.Clone());
    }
}
