/*
 * Creates a ribbon tab within the given command bars.
 */
using Garletor.Desktop.Platform.CommandBars;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Ribbons;

public interface IRibbonFactory
{
		IRibbonTab CreateRibbonTab(ICommandBars commandBars);
}
