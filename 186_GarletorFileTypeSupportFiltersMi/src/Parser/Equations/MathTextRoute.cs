using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Equations
{
    /// <summary>
    /// Route that turns an a14:m equation element into placeholder handling; it matches on the
    /// element name alone.
    /// </summary>
    internal class MathTextRoute : IRoute<Entity>
    {
        private readonly EquationPlaceholderService _equationPlaceholderService;

        public MathTextRoute(EquationPlaceholderService equationPlaceholderService)
        {
            _equationPlaceholderService = equationPlaceholderService;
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
            // The whole equation element goes to the placeholder service in one call.
            _equationPlaceholderService.HandleEquation(entity);
        }
    }
}
