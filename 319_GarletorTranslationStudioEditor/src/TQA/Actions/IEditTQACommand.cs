using System.Windows.Input;

namespace Garletor.TranslationStudio.Editor.TQA.Actions
{
	/// <summary>
	/// Edits the TQAs selected in the TQA window (their category, severity and comment) in the TQA dialog. Its
	/// parameter is not used.
	/// </summary>
	public interface IEditTQACommand : ICommand
	{
	}
}
