/*
 * Matches elements whose full name is exactly dsp:drawing, start and end tags alike, and passes
 * their entity type with the drawing configuration to the active dispatch routes service. The
 * comparison includes the prefix, so the same element written with another prefix would not match.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Diagrams
{
    internal class DrawingDispatchRoute : Core.Routes.IRoute<Entity>
    {
        private readonly ActiveDispatchRoutesService _dispatch;
        private readonly DrawingDispatchConfiguration _configuration;

        public DrawingDispatchRoute(ActiveDispatchRoutesService dispatch, DrawingDispatchConfiguration configuration)
        {
            _dispatch = dispatch;
            _configuration = configuration;
        }

        public bool CanHandle(Entity entity)
        {
            if (entity.Name != "dsp:drawing")
            {
                return false;
            }

            return true;
        }

        public void Handle(Entity entity)
        {
            _dispatch.Process(entity.EntityType, _configuration);
        }
    }
}
