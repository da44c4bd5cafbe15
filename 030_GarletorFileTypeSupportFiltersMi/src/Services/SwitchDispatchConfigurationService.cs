/*
 * Moves dispatch processing from one route configuration to another in a fluent chain. A From or
 * FromCurrent call resolves the source configuration from the container. If it matches the active
 * dispatch type, an end tag is processed through it; otherwise the shared token is cancelled. A
 * following To or ToCurrent call processes a start tag through the target only if that token was
 * not cancelled, so From is meant to be called before To.
 */
using System.Threading;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration.Common;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services
{
    internal class SwitchDispatchConfigurationService
    {
        private readonly ActiveDispatchRoutesService _activeDispatch;
        private readonly Container _container;
        /// <summary>
        /// This token carries the result of the last From step to the next To step. It starts
        /// uncancelled, so a To call with no From before it still processes its start tag.
        /// </summary>
        private CancellationTokenSource _cancellationTokenSource = new CancellationTokenSource();

        public SwitchDispatchConfigurationService(ActiveDispatchRoutesService activeDispatch, Container container)
        {
            _activeDispatch = activeDispatch;
            _container = container;
        }

        public virtual SwitchDispatchConfigurationService From<T>() where T : IDispatchRoutesConfiguration
        {
            FromDispatch(_container.Resolve<T>());

            return this;
        }

        /// <summary>
        /// The factory's Current configuration is used, rather than resolving a configuration type
        /// directly.
        /// </summary>
        public virtual SwitchDispatchConfigurationService FromCurrent<T>() where T : IConfigurationFactory
        {
            FromDispatch(_container.Resolve<T>().Current);

            return this;
        }

        public virtual SwitchDispatchConfigurationService To<T>() where T : IDispatchRoutesConfiguration
        {
            ToDispatch(_container.Resolve<T>());

            return this;
        }

        public virtual SwitchDispatchConfigurationService ToCurrent<T>() where T : IConfigurationFactory
        {
            ToDispatch(_container.Resolve<T>().Current);

            return this;
        }

        private void FromDispatch(IDispatchRoutesConfiguration routesConfiguration)
        {
            // A fresh token is made on every From call, so a mismatch in an earlier chain does not
            // block a later one.
            _cancellationTokenSource = new CancellationTokenSource();

            if (!_activeDispatch.IsCurrentDispatchTypeOf(routesConfiguration.GetType()))
            {
                _cancellationTokenSource.Cancel();
                return;
            }

            _activeDispatch.Process(EntityType.EndTag, routesConfiguration);
        }

        private void ToDispatch(IDispatchRoutesConfiguration routesConfiguration)
        {
            // A cancelled token means the source did not match, so the target's start tag is
            // skipped.
            if (!_cancellationTokenSource.Token.IsCancellationRequested)
            {
                _activeDispatch.Process(EntityType.StartTag, routesConfiguration);
            }
        }
    }
}
