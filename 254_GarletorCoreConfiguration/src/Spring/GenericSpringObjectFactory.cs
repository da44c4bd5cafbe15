namespace Garletor.Core.Configuration.Spring
{
    /// <summary>
    /// Provides a generic handler for gettings objects using 
    /// the global spring framework handler 
    /// <see cref="AssemblySpringContextManager"/>
    /// for a typed object.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class GenericSpringObjectFactory<T>
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public GenericSpringObjectFactory()
        {
        }

        /// <summary>
        /// Gets the object.
        /// </summary>
        /// <returns></returns>
        public T GetObject()
        {
            // The object id is T's full name.
            return AssemblySpringContextManager.GetObject<T>();
        }

        /// <summary>
        /// Gets the object.
        /// </summary>
        /// <param name="objectId">The object id.</param>
        /// <returns></returns>
        public T GetObject(string objectId)
        {
            return AssemblySpringContextManager.GetObject<T>(objectId);
        }
    }
}
