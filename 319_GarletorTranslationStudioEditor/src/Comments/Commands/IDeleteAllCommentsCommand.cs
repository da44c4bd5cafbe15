using System.Windows.Input;

namespace Garletor.TranslationStudio.Editor.Comments.Commands
{
	/// <summary>
	/// Deletes every comment of the active document. Its parameter is not used.
	/// </summary>
	public interface IDeleteAllCommentsCommand : ICommand
	{
	}
}
