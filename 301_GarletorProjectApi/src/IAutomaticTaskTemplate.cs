namespace Garletor.ProjectApi
{
    /// <summary>
    /// A task template whose tasks run without a user.
    /// </summary>
    public interface IAutomaticTaskTemplate : ITaskTemplate
    {
    }
}
