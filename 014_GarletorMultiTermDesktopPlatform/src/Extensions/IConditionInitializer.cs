/*
 * Prepares a condition passed to it; IContextMenu exposes one of these.
 */
namespace Garletor.MultiTerm.Desktop.Platform.Extensions
{
    public interface IConditionInitializer
    {
        void InitializeCondition(ICondition condition);
    }
}
