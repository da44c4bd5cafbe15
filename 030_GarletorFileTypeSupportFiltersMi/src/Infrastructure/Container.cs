using System;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure
{
    /// <summary>
    /// Small service container keyed by service type and factory signature. After Close every call
    /// throws ContainerClosedException.
    /// </summary>
    internal class Container
    {
        private ContainerRegistration _containerRegistration = new ContainerRegistration();

        /// <summary>
        /// The returned registration can be marked AsSingleInstance; registering the same service
        /// again replaces the earlier factory.
        /// </summary>
        public virtual IContainerRegistration Register<TService>(Func<Container, TService> factory)
        {
            return Registration().Register<TService, Func<Container, TService>>(factory);
        }

        /// <summary>
        /// Factories that take an argument are kept apart from argument-less ones, because the
        /// delegate type is part of the key.
        /// </summary>
        public virtual IContainerRegistration Register<TService, TArg>(Func<Container, TArg, TService> factory)
        {
            return Registration().Register<TService, Func<Container, TArg, TService>>(factory);
        }

        public virtual TService Resolve<TService>()
        {
            return Registration().ResolveImpl<TService, Func<Container, TService>>(factory => factory(this));
        }

        /// <summary>
        /// Finds only factories registered with the same TArg.
        /// </summary>
        public virtual TService Resolve<TService, TArg>(TArg arg)
        {
            return Registration().ResolveImpl<TService, Func<Container, TArg, TService>>(factory => factory(this, arg));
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
