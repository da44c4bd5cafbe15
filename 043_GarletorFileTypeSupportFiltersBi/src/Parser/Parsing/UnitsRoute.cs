/*
 * Records the document's measurement units. It accepts any MifEntity named "Units", whatever its
 * entity type, and stores that entity's Value on the shared MifObjectModelContext.
 */
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing
{
    internal class UnitsRoute : FilterRoute<MifEntity>
    {
        private readonly MifObjectModelContext _mifObjectModelContext;

        public UnitsRoute(MifObjectModelContext mifObjectModelContext)
        {
            _mifObjectModelContext = mifObjectModelContext;
        }

        protected override bool CanHandle(MifEntity message)
        {
            return message.Name == "Units";
        }

        protected override void Handle(MifEntity message)
        {
            // Overwrites any earlier value, so when the entity appears more than once the last one
            // wins.
            _mifObjectModelContext.Units = message.Value;
        }
    }
}
