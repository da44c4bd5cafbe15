/*
 * A progress bar item with a width and a Value measured against MaximumValue.
 */
namespace Garletor.MultiTerm.Desktop.Platform.CommandBars
{
    public interface IStatusProgressBar : ICommandBarItem, IRibbonCustomizationItem
    {
        int Width { get; set; }

        int Value { get; set; }

        int MaximumValue { get; set; }
    }
}
