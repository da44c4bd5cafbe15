namespace Garletor.Desktop.Platform.Extensions
{
    /// <summary>
    /// Interface for accepting already initialized conditions.
    /// </summary>
    public interface IConditionAware
    {
        /// <summary>
        /// The method is called for each initialized condition that has been bound to the action.
        /// This method allow the action object to store already initialized condition instances for future use.
        /// </summary>
        /// <param name="condition">The action condition.</param>
        /// <param name="result">The result of the condition initialization process.</param>
        void OnConditionAdded(ICondition condition, ConditionResult result);
    }
}
