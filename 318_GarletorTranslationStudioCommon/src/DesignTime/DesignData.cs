/*
 * Supplies the XAML designer with a sample path view model, built with null dependencies and fixed
 * label and path text. Each read of the property creates a new instance.
 */
using Garletor.TranslationStudio.Common.AutoSuggest.WizardPages;
using System.Diagnostics.CodeAnalysis;

namespace Garletor.TranslationStudio.Common.DesignTime
{
    [ExcludeFromCodeCoverage]
    public static class DesignData
    {
        public static DictionaryPathViewModel FakePathPageViewModel => new DictionaryPathViewModel(null, null, null, null, null, null)
        {
            FilePathLabel = @"_Custom path:",
            Path = @"C:\Misc\Fosesepticeecologice"
        };
    }
}
