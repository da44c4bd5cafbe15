using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using Spring.Context;
using Spring.Objects.Factory;

namespace Garletor.Core.Configuration.Spring
{
    /// <summary>
    /// Provides capability to return the spring context for an assembly
    /// </summary>
    public static class AssemblySpringContextManager
    {
        #region Private Data

        /// <summary>
        /// One cached context per assembly name; the name is used as given, so the key is
        /// case-sensitive.
        /// </summary>
        private static Dictionary<string, IApplicationContext> _contexts=new Dictionary<string, IApplicationContext>();
        private static readonly object _mapLock = new object();
        #endregion

        #region Public Methods

        /// <summary>
        /// Gets the assembly context for the assembly specified.
        /// </summary>
        /// <param name="assembly">The assembly.</param>
        /// <returns></returns>
        public static IApplicationContext GetAssemblyContext(Assembly assembly)
        {
            if (assembly == null)
            {
                throw new ArgumentNullException("assembly");
            }
            string name = assembly.GetName().Name;
            return GetAssemblyContext(name);
        }

        /// <summary>
        /// Gets the assembly context.
        /// </summary>
        /// <param name="assemblyName">Name of the assembly.</param>
        /// <returns></returns>
        public static IApplicationContext GetAssemblyContext(string assemblyName)
        {
            // A null name makes TryGetValue throw ArgumentNullException.
            IApplicationContext context = null;
            // The lock is held while a context loads, so loads for different assemblies wait on
            // one another, and one assembly is never loaded twice at once.
            lock (_mapLock)
            {
                if (!_contexts.TryGetValue(assemblyName, out context))
                {
                    // not found so load it...
                    SpringApplicationContextLoader loader = new SpringApplicationContextLoader(assemblyName);
                    // If Load throws, nothing is cached and the next call retries the load.
                    context = loader.Load();
                    _contexts[assemblyName] = context;
                }
            }
            return context;
        }

        /// <summary>
        /// Gets the object for the object type specified using the spring framework.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public static T GetObject<T>()
        {
            Type type = typeof(T);
            Assembly assembly = type.Assembly;
            IApplicationContext context = GetAssemblyContext(assembly);
            if (context == null)
            {
                throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture,
                                                                  Strings.ErrorAssemblySpringContextNotFound,
                                                                  assembly.GetName()));
            }
            // The object id is the type's full name, so the definition must be named exactly like
            // T, e.g. "My.Ns.Foo".
            return (T) context.GetObject(type.FullName, type);
        }


        /// <summary>
        /// Gets the object.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="objectId">The object id.</param>
        /// <returns></returns>
        public static T GetObject<T>(string objectId)
        {
            if (string.IsNullOrEmpty(objectId))
            {
                throw new ArgumentNullException("objectId");
            }
            Type type = typeof(T);
            Assembly assembly = type.Assembly;
            IApplicationContext context = GetAssemblyContext(assembly);
            if (context == null)
            {
                throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture,
                                                                  Strings.ErrorAssemblySpringContextNotFound,
                                                                  assembly.GetName()));
            }
            // The context comes from T's assembly, not the caller's, so objectId must be defined
            // in that assembly's file.
            return (T) context.GetObject(objectId, type);
        }

        #endregion
    }
}
