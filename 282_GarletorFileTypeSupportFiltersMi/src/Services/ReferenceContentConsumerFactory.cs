/*
 * Resolves reference content consumers from the injected container on demand, so each call returns
 * whatever the container's registration for that type supplies.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Consumers.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services
{
    internal class ReferenceContentConsumerFactory
    {
        #region Private members

        private readonly Container _container;

        #endregion

        #region Constructors

        public ReferenceContentConsumerFactory(Container container)
        {
            _container = container;
        }

        #endregion

        #region Public methods

        public virtual ReferenceContentConsumer GetReferenceContentConsumer()
        {
            return _container.Resolve<ReferenceContentConsumer>();
        }

        #endregion
    }
}
