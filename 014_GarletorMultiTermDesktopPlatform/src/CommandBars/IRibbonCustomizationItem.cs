/*
 * Both properties are nullable, so each can also hold no value at all.
 */
namespace Garletor.MultiTerm.Desktop.Platform.CommandBars
{
    public interface IRibbonCustomizationItem
    {
        CustomizationType? CustomizationType { get; set; }

        bool? IsCustomItem { get; set; }
    }
}
