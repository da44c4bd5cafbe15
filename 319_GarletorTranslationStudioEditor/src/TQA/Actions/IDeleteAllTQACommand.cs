using System.Windows.Input;

namespace Garletor.TranslationStudio.Editor.TQA.Actions
{
	/// <summary>
	/// Deletes every TQA of the open documents, once the user confirms. Its parameter is not used.
	/// </summary>
	public interface IDeleteAllTQACommand : ICommand
	{
	}
}
