namespace Garletor.ProjectApi.Implementation.Interfaces
{
    /// <summary>
    /// A task that collects data across its files and can drop what it collected.
    /// </summary>
    public interface IClearableDataCollector
    {
        void ClearDataCollectors();
    }
}
