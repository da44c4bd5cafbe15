namespace Garletor.ProjectApi.Implementation.Server
{
    /// <summary>
    /// A server user planned for a phase of a project's language: the user's id (name) on the project server.
    /// </summary>
    public class Assignee
    {
        public string Id { get; set; }
    }
}
