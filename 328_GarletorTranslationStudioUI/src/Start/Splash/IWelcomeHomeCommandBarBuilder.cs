/*
 * Contract for filling the given home ribbon tab with command-bar content.
 */
using Garletor.Desktop.Platform.CommandBars;

namespace Garletor.TranslationStudio.UI.Start.Splash
{
    interface IWelcomeHomeCommandBarBuilder
    {
        void FillCommandBars(IRibbonTab homeRibbonTab);
    }
}
