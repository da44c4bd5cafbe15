namespace Garletor.ProjectApi
{
    /// <summary>
    /// represents a copyable object
    /// </summary>
    public interface ICopyable<T>
    {
        /// <summary>
        /// gets a copy of the object
        /// </summary>
        T Copy();
    }
}
