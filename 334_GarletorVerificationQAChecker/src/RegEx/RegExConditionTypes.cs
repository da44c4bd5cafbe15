/*
 * Eight named conditions for regular-expression checks. TargetAndSource is the default, with value
 * 0.
 */
namespace Garletor.Verification.QAChecker.RegEx
{
    public enum RegExConditionTypes
    {
        TargetAndSource,
        TargetNotSource,
        SourceNotTarget,
        SourceOnly,
        TargetOnly,
        DifferentCount,
        GroupedSourceNotTarget,
        GroupedTargetAndSource
    }
}
