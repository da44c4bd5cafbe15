/*
 * Small dependency container. Factories are registered per service type and delegate signature and
 * kept in a ContainerRegistration. Resolve finds the matching factory and calls it with this
 * container, plus the argument in the two-parameter form, so factories can resolve their own
 * dependencies from the container passed in. Register with a one-parameter factory returns the
 * registration so AsSingleInstance can be chained; the overload with an argument returns nothing.
 * After Close the registration is disposed and dropped, and every Register or Resolve then throws
 * ContainerClosedException.
 */
using System;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure
{
    internal class Container
    {
        private ContainerRegistration _containerRegistration = new ContainerRegistration();

        public virtual IContainerRegistration Register<TService>(Func<Container, TService> factory)
        {
            if (_containerRegistration == null)
            {
                throw new ContainerClosedException();
            }

            return RegisterImpl<TService, Func<Container, TService>>(factory);
        }

        public virtual void Register<TService, TArg>(Func<Container, TArg, TService> factory)
        {
            if (_containerRegistration == null)
            {
                throw new ContainerClosedException();
            }

            RegisterImpl<TService, Func<Container, TArg, TService>>(factory);
        }

        public virtual TService Resolve<TService>()
        {
            if (_containerRegistration == null)
            {
                throw new ContainerClosedException();
            }

            return ResolveImpl<TService, Func<Container, TService>>(factory => factory(this));
        }

        public virtual TService Resolve<TService, TArg>(TArg arg)
        {
            if (_containerRegistration == null)
            {
                throw new ContainerClosedException();
            }

            return ResolveImpl<TService, Func<Container, TArg, TService>>(factory => factory(this, arg));
        }

        private IContainerRegistration RegisterImpl<TService, TFunc>(TFunc factory)
        {
            return _containerRegistration.Register<TService, TFunc>(factory);
        }

        private TService ResolveImpl<TService, TFunc>(Func<TFunc, TService> invoker)
        {
            return _containerRegistration.ResolveImpl(invoker);
        }

        public void Close()
        {
            // Cached instances are disposed before the reference is cleared, so later calls see
            // null and throw.
            _containerRegistration.Dispose();
            _containerRegistration = null;
        }
    }
}
