namespace MideLix.ProjectManagement.UI.Interfaces.Helpers.BatchCommand
{
    /// <summary>
    /// Makes the provider of the batch task commands, with its own batch processing wizard factory.
    /// </summary>
    public interface IBatchTaskCommandsProviderBuilder
    {
        IBatchTasksCommandsProvider BuildProvider();
    }
}
