/*
 * Creates a window typed on FilterExpressionData from a given FilterExpressionData instance.
 */
using Garletor.Platform.Interfaces.UI;

namespace Garletor.TranslationStudio.Common.TranslationMemory.FilterExpressions
{
	public interface IFilterExpressionDialogFactory
	{
		IWindow<FilterExpressionData> CreateFilterExpressionDialog(FilterExpressionData data);
	}
}
