/*
 * Records in the shared charts context that a data label was seen, when a "dLbl" element turns up.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Charts
{
    internal class DataLabelFoundRoute : IRoute<Entity>
    {
        private readonly ChartsContext _chartContext;

        public DataLabelFoundRoute(ChartsContext chartContext)
        {
            _chartContext = chartContext;
        }

        public bool CanHandle(Entity entity)
        {
            return entity.LocalNameIs("dLbl");
        }

        /// <summary>
        /// The flag is set to true for any matching entity, start or end tag. Nothing in this route
        /// ever sets it back to false.
        /// </summary>
        public void Handle(Entity entity)
        {
            _chartContext.DataLabelIsPresent = true;
        }
    }
}
