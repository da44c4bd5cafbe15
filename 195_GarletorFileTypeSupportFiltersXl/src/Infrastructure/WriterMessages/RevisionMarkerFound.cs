/*
 * Message that carries a revision marker met during writing; the marker is set once in the
 * constructor and exposed read-only.
 */
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.WriterMessages
{
	internal class RevisionMarkerFound : IMessage
	{
		private readonly IRevisionMarker _revisionMarker;

		public IRevisionMarker RevisionMarker { get { return _revisionMarker;} }

		public RevisionMarkerFound(IRevisionMarker revisionMarker)
		{
			_revisionMarker = revisionMarker;
		}
	}
}
