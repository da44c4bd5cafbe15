namespace Garletor.LanguagePlatform.TranslationMemoryImpl.Storage.Pgsql.DataSource
{
    using System;

    /// <summary>
    /// Disposable object wrapper.
    /// </summary>
    internal class DisposableObject
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DisposableObject"/> class.
        /// </summary>
        /// <param name="disposableInstance">The disposable instance.</param>
        /// <param name="expiredAt">The expiredAt.</param>
        public DisposableObject(IDisposable disposableInstance, DateTimeOffset expiredAt)
        {
            // Pairs a disposable instance with the time it expires. Nothing here disposes the
            // instance.
            Instance = disposableInstance;
            ExpiredAt = expiredAt;
        }

        /// <summary>
        /// Gets the instance.
        /// </summary>
        public IDisposable Instance { get; }

        /// <summary>
        /// Gets the expired at.
        /// </summary>
        public DateTimeOffset ExpiredAt { get; }
    }
}
