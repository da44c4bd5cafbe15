namespace Garletor.ProjectApi.AutomaticTasks.Tasks.Analysis
{
    /// <summary>
    /// A delegate to the task runner to update the shared TU cache when a cross file repetition needs to be updated
    /// </summary>
    /// <param name="tud">The TU data that needs to be updated</param>
    public delegate void UpdateCrossFileRepetitionsDelegate(TranslationUnitData tud);
}
