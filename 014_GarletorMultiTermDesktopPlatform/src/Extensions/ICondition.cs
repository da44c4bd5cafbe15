/*
 * A boolean condition whose ValueChanged handler receives the condition itself, so one handler can
 * serve many conditions and read Value from its argument.
 */
namespace Garletor.MultiTerm.Desktop.Platform.Extensions
{
    public delegate void ConditionValueChangedEventHandler(ICondition condition);

    public interface ICondition
    {
        event ConditionValueChangedEventHandler ValueChanged;

        bool Value { get; }
    }
}
