/*
 * Offers two calls, one that hides TQA and one that shows it.
 */
namespace Garletor.TranslationStudio.Editor.TQA
{
	public interface ITqaVisibilityHelper
	{
		void HideTQA();
		void ShowTQA();
	}
}
