/*
 * Read-only settings: whether tracking is enabled and a user account filter string.
 */
using Garletor.Core.Settings;
using Garletor.Desktop.Platform.Controls;
using Garletor.TranslationStudio.LanguageCloud;

namespace Garletor.TranslationStudio.LanguageCloud.ProductivityTracking
{
    public interface IProductivityTrackingSettings 
    {
        bool IsEnabled { get; }
        string UserAccountFilter { get; }
    }
}
