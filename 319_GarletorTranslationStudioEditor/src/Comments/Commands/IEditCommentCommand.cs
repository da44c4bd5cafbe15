using System.Windows.Input;

namespace Garletor.TranslationStudio.Editor.Comments.Commands
{
	/// <summary>
	/// Edits the comment selected in the comments window (a new version of it). Its parameter is not used.
	/// </summary>
	public interface IEditCommentCommand : ICommand
	{
	}
}
