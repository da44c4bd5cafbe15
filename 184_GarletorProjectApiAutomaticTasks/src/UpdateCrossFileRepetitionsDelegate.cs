/*
 * Declares a callback that takes one TranslationUnitData and returns nothing.
 */
namespace Garletor.ProjectApi.AutomaticTasks.Analysis
{
    public delegate void UpdateCrossFileRepetitionsDelegate(TranslationUnitData tud);
}
