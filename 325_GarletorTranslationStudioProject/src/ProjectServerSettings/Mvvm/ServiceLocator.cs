using System;
using System.Collections.Generic;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectServerSettings.Mvvm
{
    /// <summary>
    /// Process-wide registry of factory functions, keyed by the requested type.
    /// </summary>
    public sealed class ServiceLocator
    {
        #region Private Constructors

        private ServiceLocator()
        {
        }

        #endregion Private Constructors

        #region Public Properties

        // A class can have a static variable of its own type.
        // The value of that variable will be shared in all instances
        // of the class, no matter how many instances are created.
        public static ServiceLocator Default
        {
            get { return instance; }
        }

        #endregion Public Properties

        // Per-type resolvers; returns instance of a type.
        #region Private Fields

        private static readonly ServiceLocator instance = new ServiceLocator();
        /// <summary>
        /// Static and unsynchronised, so every caller shares one map and registrations should not
        /// race across threads.
        /// </summary>
        private static readonly Dictionary<Type, object> services = new Dictionary<Type, object>();

        #endregion Private Fields

        #region Public Methods

        // Register a new static service provider that returns an instance
        // of the type T each time it is invoked.
        public void Register<T>(Func<T> resolver)
        {
            // A second registration for the same type replaces the first.
            services[typeof(T)] = resolver;
        }

        // Resolve a service by its type T.
        // Returns default value if service doesn't exist.
        public T Resolve<T>()
        {
            Type type = typeof(T);
            // An unregistered type gives null or the type's default instead of throwing.
            if (!services.ContainsKey(type))
            {
                return (default(T));
            }

            // The resolver runs on every Resolve, so whether callers share an instance depends on
            // the registered function.
            var definition = (Func<T>)services[type];
            return definition.Invoke();
        }

        // Remove registered service by its type T
        public void Deregister<T>()
        {
            services.Remove(typeof(T));
        }

        #endregion Public Methods
    }
}
