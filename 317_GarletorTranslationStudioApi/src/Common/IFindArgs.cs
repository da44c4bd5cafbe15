/*
 * Extends the find properties with a target side, a scope, the search text and the search
 * direction.
 */
using Garletor.DesktopEditor.EditorApi;

namespace Garletor.TranslationStudio.Api.Common
{
	public interface IFindArgs : IFindProperties
	{
		FindTarget Target { get; }

		FindScope Scope { get; }

		string Criterion { get; }

		bool SearchUp { get; }
	}
}
