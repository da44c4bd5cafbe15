using System.Collections.Generic;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.Comment
{
    /// <summary>
    /// The comments written for a comment marker inside a complex field, with the ids they got.
    /// </summary>
    internal class CommentsWithMarkerPair
    {
        public ICommentMarker Marker { get; set; }

        public List<CommentData> Comments { get; set; }
    }
}
