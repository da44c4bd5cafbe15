using System.Windows.Input;

namespace Garletor.TranslationStudio.Editor.TQA.Actions
{
	/// <summary>
	/// Deletes the TQAs selected in the TQA window. Its parameter is not used.
	/// </summary>
	public interface IDeleteTQACommand : ICommand
	{
	}
}
