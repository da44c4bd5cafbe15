using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.SlideContentLocation;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Fields
{
    /// <summary>
    ///     This route handles the dispatch of content to another route if the current entity is an field.
    ///     All the content that needs to be a part of the field that needs to be in the resulting xml needs to be dispatched.
    /// </summary>
    internal class FieldDispatchRoute : IRoute<Entity>
    {
        private readonly ActiveDispatchRoutesService _activeDispatchRoutesService;
        private readonly FieldDispatchConfiguration _fieldDispatchConfiguration;
        private readonly SlideContentLocator _slideContentLocator;

        public FieldDispatchRoute(ActiveDispatchRoutesService activeDispatchRoutesService,
            FieldDispatchConfiguration fieldDispatchConfiguration, SlideContentLocator slideContentLocator)
        {
            _activeDispatchRoutesService = activeDispatchRoutesService;
            _fieldDispatchConfiguration = fieldDispatchConfiguration;
            _slideContentLocator = slideContentLocator;
        }

        /// <summary>
        /// Fields inside a non-translatable master view are not dispatched, so they stay as
        /// ordinary markup instead of becoming placeholders.
        /// </summary>
        public bool CanHandle(Entity entity)
        {
            if (!entity.LocalNameIs("fld"))
                return false;

            if (_slideContentLocator.IsInsideNonTranslatableMasterView)
                return false;

            return true;
        }

        public void Handle(Entity entity)
        {
            // From here the field configuration is active, so the field's entities are collected
            // and its text captured.
            _activeDispatchRoutesService.Process(entity.EntityType, _fieldDispatchConfiguration);
        }
    }
}
