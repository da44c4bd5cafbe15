/*
 * Limits the pre-read pass to the dataValidations block. The opening tag turns forwarding on and
 * the closing tag turns it off. Each entity in between goes to every accepting route from the
 * configuration, while the container tags themselves are consumed and never forwarded.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Entity = Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader.Entity;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Validation.PreRead
{
	internal class PreReadDispatchRoute : IRoute<Entity>
    {
        private readonly PreReadDispatchConfiguration _dispatchConfiguration;
		/// <summary>
		/// Per-instance flag that is true only between the opening and closing dataValidations
		/// tags.
		/// </summary>
		private bool _isInsideDataValidations;


		public PreReadDispatchRoute(PreReadDispatchConfiguration dispatchConfiguration)
        {
            _dispatchConfiguration = dispatchConfiguration;
        }
        public void Handle(Entity entity)
        {
			if (entity.Name == DataValidationConstants.DataValidationContainer && !entity.IsEndTag())
			{
				_isInsideDataValidations = true;
				return;
			}
			if(entity.Name == DataValidationConstants.DataValidationContainer)
			{
				_isInsideDataValidations = false;	
				return;
			}
			

			PublishEntity(entity);
        }

        public bool CanHandle(Entity entity)
        {
			// Container tags are always accepted so the flag can be switched on and off; other
			// entities are accepted only while inside the block.
			return entity.Name == DataValidationConstants.DataValidationContainer || _isInsideDataValidations;
        }

        private void PublishEntity(Entity entity)
        {
            // No route stops the loop, so one entity can be handled by several routes.
            var routes = _dispatchConfiguration.Routes();
            foreach (var iRoute in routes)
            {
                if (iRoute.CanHandle(entity))
                {
                    iRoute.Handle(entity);
                }
            }
        }
	}
}
