namespace Garletor.MultiTerm.Desktop.Platform.Extensions
{
    /// <summary>
    /// Whether a condition governs an item's availability or its enabled state.
    /// </summary>
    public enum ConditionResult
    {
        Available,
        Enabled,
        // The names the terminology views use for a condition that enables or disables an item.
        Enable = Enabled,
        Disable = Enabled
    }
}
