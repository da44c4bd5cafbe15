using System.Windows.Input;

namespace Garletor.TranslationStudio.Editor.Comments.Commands
{
	/// <summary>
	/// Deletes the comment selected in the comments window. Its parameter is not used.
	/// </summary>
	public interface IDeleteCommentCommand : ICommand
	{
	}
}
