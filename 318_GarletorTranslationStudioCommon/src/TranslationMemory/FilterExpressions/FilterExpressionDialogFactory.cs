using Garletor.Platform.Interfaces.UI;

namespace Garletor.TranslationStudio.Common.TranslationMemory.FilterExpressions
{
	/// <summary>
	/// Makes the window that edits a filter expression over a memory's fields.
	/// </summary>
	public class FilterExpressionDialogFactory : IFilterExpressionDialogFactory
	{
		public IWindow<FilterExpressionData> CreateFilterExpressionDialog(FilterExpressionData data)
		{
			var window = new FilterExpressionWindow();
			window.SetData(data);
			return window;
		}
	}
}
