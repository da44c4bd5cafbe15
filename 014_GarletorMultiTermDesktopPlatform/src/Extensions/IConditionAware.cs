/*
 * Receives each condition added to it together with a ConditionResult.
 */
namespace Garletor.MultiTerm.Desktop.Platform.Extensions
{
    public interface IConditionAware
    {
        void OnConditionAdded(ICondition condition, ConditionResult result);
    }
}
