using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Tables
{
    /// <summary>
    /// Table row route
    /// </summary>
    internal class TableRowRoute : IRoute<Entity>
    {
        private readonly ContextInfoService _contextInfoService;

        #region Constructors

        public TableRowRoute(ContextInfoService contextInfoService)
        {
            _contextInfoService = contextInfoService;
        }

        #endregion

        #region IRoute<IEntity> Members 

        public bool CanHandle(Entity entity)
        {
            if (!entity.LocalNameIs("tr")) return false;

            return true;
        }

        /// <summary>
        /// Start and end tags must come in pairs: every row start enters a context that only the
        /// matching end tag leaves, or later content is attributed to the wrong context.
        /// </summary>
        public void Handle(Entity entity)
        {
            // Tags that are neither start nor end tags are ignored, so they neither enter nor
            // leave a context.
            if (entity.IsStartTag())
            {
                // XML structure 
                // note that we just use the style info with an empty XML tag because the structure information
                // is taken into account when writing the output file but not available in the parser for further
                // processing because we want to keep that as simple and clean as possible.
                _contextInfoService.EnterContextAndSetStructureInfo("garletor:table-row", null);
            }
            else if (entity.IsEndTag())
            {                
                // XML structure
                _contextInfoService.LeaveCurrentContextAndStructureInfo();
            }
        }

        #endregion
    }
}
