/*
 * Registers the three routes used inside a shared-strings container, resolving each from the
 * container at the moment Configure runs. They are added in a fixed order: the Core scope-context
 * route, then the shared-strings item dispatch route, then the general dispatch route.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.SharedStrings.Containers
{
    internal class SharedStringsContainerDispatcherConfiguration : IDispatcherConfiguration
    {
	    #region Fields

	    private readonly Container _container;

	    #endregion

		#region Constructors

		public SharedStringsContainerDispatcherConfiguration(Container container)
        {
            _container = container;
        }

        #endregion

        #region Interface Implementations

        #region IDispatcherConfiguration

        /// <summary>
        /// Takes no dispatcher state of its own, so the same configuration object can configure any
        /// dispatcher passed in.
        /// </summary>
        public void Configure(IDispatcher dispatcher)
        {
            dispatcher.RegisterRoute(_container.Resolve<Core.Routes.Common.ScopeContextRoute>());
            dispatcher.RegisterRoute(_container.Resolve<SharedStringsItemDispatchRoute>());
	        dispatcher.RegisterRoute(_container.Resolve<DispatchRoute>());
        }

        #endregion

        #endregion
    }
}
