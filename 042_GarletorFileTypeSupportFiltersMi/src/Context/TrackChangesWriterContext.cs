using Garletor.FileTypeSupport.Framework.BilingualApi;
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context
{
    /// <summary>
    /// Whether the writer is inside an inserted or a deleted revision of the target it writes.
    /// </summary>
    internal class TrackChangesWriterContext
    {
        public virtual bool IsInsideInsertedRevisionMarker { get; set; }

        public virtual bool IsInsideDeletedRevisionMarker { get; set; }

        public virtual bool IsInsideRevisionMarker => IsInsideInsertedRevisionMarker || IsInsideDeletedRevisionMarker;

        /// <summary>
        /// The properties (type, author, date) of the revision marker being written; null outside
        /// one.
        /// </summary>
        public virtual IRevisionProperties CurrentRevisionProperties { get; set; }
    }
}
