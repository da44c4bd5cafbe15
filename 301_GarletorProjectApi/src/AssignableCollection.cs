namespace Garletor.ProjectApi
{
    // ReSharper disable UnusedTypeParameter
    public interface AssignableCollection<T>
    {
        /// <summary>
        /// T is unused by the member, and other arrives as object, so implementations must check
        /// its runtime type.
        /// </summary>
        void Assign(object other);
    }
    // ReSharper restore UnusedTypeParameter
}
