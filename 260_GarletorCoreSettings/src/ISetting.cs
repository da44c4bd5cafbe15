namespace Garletor.Core.Settings
{
    /// <summary>
    /// A setting of type <typeparamref name="T"/>.
    /// </summary>
    public interface ISetting<T>
    {
        string Id { get; }

        T Value { get; set; }

        /// <summary>
        /// True when the value is not set in the setting's own group.
        /// </summary>
        bool Inherited { get; }

        /// <summary>
        /// Removes the value set in the setting's own group.
        /// </summary>
        void Reset();
    }
}
