namespace Garletor.Core.Settings
{
    /// <summary>
    /// The context of the setting.
    /// </summary>
    public interface ISettingsContext
    {
        /// <summary>
        /// The name of the context.
        /// </summary>
        string SettingsContextName { get; }
    }
}
