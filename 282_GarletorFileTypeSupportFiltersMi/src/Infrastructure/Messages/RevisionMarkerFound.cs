/*
 * Message wrapping one IRevisionMarker, set in the constructor and read-only from outside.
 */
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Messages
{
	internal class RevisionMarkerFound : IMessage
	{
		public RevisionMarkerFound(IRevisionMarker revisionMarker)
		{
			RevisionMarker = revisionMarker;
		}

		public IRevisionMarker RevisionMarker { get; private set; }
	}
}
