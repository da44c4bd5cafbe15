/*
 * Reports which side, source or target, a found match lies on.
 */
using Garletor.DesktopEditor.EditorApi;

namespace Garletor.TranslationStudio.Api.Common
{
	public interface IMatchFoundEventArgs
	{
		FindTarget Target { get; }
	}
}
