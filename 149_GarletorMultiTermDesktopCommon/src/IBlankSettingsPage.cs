using Garletor.Core.Settings;

namespace Garletor.MultiTerm.Desktop.Common
{
    /// <summary>
    /// The settings page shown for a category that has no page of its own: it lists what the category holds.
    /// </summary>
    public interface IBlankSettingsPage : ISettingsPage
    {
    }
}
