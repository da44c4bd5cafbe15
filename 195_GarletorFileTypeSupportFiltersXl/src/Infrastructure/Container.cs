using System;

namespace Garletor.FileTypeSupport.Filters.Xliff.Infrastructure
{
    /// <summary>
    /// Small service container keyed by service type and factory signature: every resolve runs the
    /// registered factory again unless the registration is a single instance. After Close every
    /// call throws ContainerClosedException.
    /// </summary>
    internal class Container
    {
        private ContainerRegistration _containerRegistration = new ContainerRegistration();

        /// <summary>
        /// Registering the same service again replaces the earlier factory.
        /// </summary>
        public virtual IContainerRegistration Register<TService>(Func<Container, TService> factory)
        {
            return Registration().Register<TService, Func<Container, TService>>(factory);
        }

        public virtual TService Resolve<TService>()
        {
            return Registration().ResolveImpl<TService, Func<Container, TService>>(factory => factory(this));
        }

        /// <summary>
        /// Disposes the cached single instances; later use fails with ContainerClosedException.
        /// </summary>
        public void Close()
        {
            _containerRegistration?.Dispose();
            _containerRegistration = null;
        }

        private ContainerRegistration Registration()
        {
            if (_containerRegistration == null)
            {
                throw new ContainerClosedException();
            }

            return _containerRegistration;
        }
    }
}
