using System;
using System.Collections.Generic;

namespace Garletor.Platform.Interfaces.API
{
    /// <summary>
    /// The container that add-on packages register their types into, kept apart from the application's own.
    /// </summary>
    public interface IPluginContainer : MideLix.API.IContainer
    {
        /// <summary>
        /// Returns every registered implementation, empty when none is registered.
        /// </summary>
        IEnumerable<TService> GetAllInstancesFor<TService>() where TService : class;

        object GetInstance(Type type);

        /// <summary>
        /// Checks registrations up front so configuration errors surface before resolution.
        /// </summary>
        void Verify();

        void Dispose();
    }
}
