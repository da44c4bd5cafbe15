using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Equations
{
    /// <summary>
    /// Route for the a14:m equation element that hands the rest of that element to the math text
    /// dispatch configuration, so its child entities are matched by those routes instead of the
    /// current ones.
    /// </summary>
    internal class MathTextDispatchRoute : IRoute<Entity>
    {
        private readonly ActiveDispatchRoutesService _dispatch;
        private readonly MathTextDispatchConfiguration _configuration;

        public MathTextDispatchRoute(
            ActiveDispatchRoutesService activeDispatchRoutesService, 
            MathTextDispatchConfiguration configuration)
        {
            _dispatch = activeDispatchRoutesService;
            _configuration = configuration;
        }

        public bool CanHandle(Entity entity)
        {
            if (entity.Name != "a14:m")
            {
                return false;
            }

            // Keep the check for starting as separate then can handle when/if the need for start and end takes place
            // In this case a14:m will have the start & end tags on the same line so no need to check for it
            return true;
        }

        public void Handle(Entity entity)
        {
            // The entity's type is passed on so the dispatch service can tell where the element
            // ends.
            _dispatch.Process(entity.EntityType, _configuration);
        }
    }
}
