using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.Xml.Core.Writer
{
	public static class RevisionMarkerExtensions
	{
		/// <summary>
		/// True for a revision that deletes its content (a tracked deletion or a deletion feedback).
		/// </summary>
		public static bool IsDelete(this IRevisionMarker revisionMarker)
		{
			var type = revisionMarker.Properties?.RevisionType;
			return type == RevisionType.Delete || type == RevisionType.FeedbackDeleted;
		}
	}
}
